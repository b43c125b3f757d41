// Stand-in for TidyNet, the HTML cleaner, which no registry serves: AngleSharp parses the page and
// prints it back cleaned as the options ask.
using System.IO;
using System.Linq;
using System.Text;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace TidyNet
{
    public enum DocType { Auto }

    public enum CharEncoding { UTF8 }

    public class TidyMessageCollection { }

    public class TidyOptions
    {
        public DocType DocType { get; set; }
        public bool DropFontTags { get; set; }
        public bool LogicalEmphasis { get; set; }
        public bool Xhtml { get; set; }
        public bool XmlOut { get; set; }
        public bool MakeClean { get; set; }
        public bool TidyMark { get; set; }
        public bool SmartIndent { get; set; }
        public CharEncoding CharEncoding { get; set; }
    }

    public class Tidy
    {
        public TidyOptions Options { get; } = new TidyOptions();

        /// <summary>
        /// Only LogicalEmphasis, TidyMark, Xhtml, XmlOut and SmartIndent change the output here;
        /// DropFontTags, MakeClean and DocType are kept but ignored, and messages gets no entries,
        /// while TidyNet applies these options and reports its warnings and errors into that
        /// collection.
        /// </summary>
        public void Parse(Stream input, Stream output, TidyMessageCollection messages)
        {
            // UTF8, the one encoding there is, without a byte order mark.
            var encoding = new UTF8Encoding(false);
            var document = new HtmlParser().ParseDocument(new StreamReader(input, encoding).ReadToEnd());
            if (Options.LogicalEmphasis)
            {
                Rename(document, "b", "strong");
                Rename(document, "i", "em");
            }
            if (document.QuerySelector("title") == null)
                document.Head.AppendChild(document.CreateElement("title"));
            if (Options.TidyMark && document.Head.QuerySelector("meta[name=generator]") == null)
            {
                var meta = document.CreateElement("meta");
                meta.SetAttribute("name", "generator");
                meta.SetAttribute("content", "TidyNet stand-in on AngleSharp");
                document.Head.AppendChild(meta);
            }
            if (Options.Xhtml)
            {
                document.Doctype?.Remove();
                document.InsertBefore(document.Implementation.CreateDocumentType("html", "-//W3C//DTD XHTML 1.0 Transitional//EN", "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"), document.FirstChild);
                document.DocumentElement.SetAttribute("xmlns", "http://www.w3.org/1999/xhtml");
            }
            var bytes = encoding.GetBytes(document.ToHtml(new Formatter(Options)));
            output.Write(bytes, 0, bytes.Length);
        }

        private static void Rename(IHtmlDocument document, string from, string to)
        {
            foreach (var element in document.QuerySelectorAll(from).ToList())
            {
                var renamed = document.CreateElement(to);
                foreach (var attribute in element.Attributes)
                    renamed.SetAttribute(attribute.Name, attribute.Value);
                renamed.Append(element.ChildNodes.ToArray());
                element.Replace(renamed);
            }
        }

        private class Formatter : PrettyMarkupFormatter
        {
            private readonly bool xmlOut;

            public Formatter(TidyOptions options)
            {
                xmlOut = options.XmlOut;
                Indentation = options.SmartIndent ? "  " : "";
            }

            public override string OpenTag(IElement element, bool selfClosing)
            {
                var tag = base.OpenTag(element, selfClosing);
                return xmlOut && selfClosing ? tag.Substring(0, tag.Length - 1) + " />" : tag;
            }
        }
    }
}
