// Stand-in for mshtml, the browser engine's document, which no registry serves and which cannot run
// here: a plain DOM on AngleSharp. It has no caret: its selection range sits at the end of the body.
using System.Collections;
using System.Linq;
using System.Text;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace mshtml
{
    public interface IHTMLElement
    {
        string innerHTML { get; set; }
        string innerText { get; set; }
        string outerHTML { get; }
    }

    public interface IHTMLElementCollection : IEnumerable { }

    public interface IHTMLTxtRange
    {
        string text { get; set; }
        void pasteHTML(string html);
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        string designMode { get; set; }
        IHTMLSelectionObject selection { get; }
        object open(string url);
        void write(params object[] psarray);
        void close();
    }

    public interface IHTMLDocument3
    {
        IHTMLElementCollection getElementsByTagName(string tagName);
    }

    public class HTMLDocument : IHTMLDocument2, IHTMLDocument3
    {
        private IDocument document = new HtmlParser().ParseDocument("");
        private StringBuilder written = new StringBuilder();

        public IHTMLElement body => new HTMLElement(document.Body);
        /// <summary>
        /// designMode is only stored: "On" makes nothing editable in this stub, while in the
        /// browser it switches the document into editing.
        /// </summary>
        public string designMode { get; set; } = "Off";
        public IHTMLSelectionObject selection => new HTMLSelectionObject(document.Body);

        public object open(string url)
        {
            written.Clear();
            return this;
        }

        public void write(params object[] psarray)
        {
            foreach (var text in psarray)
                written.Append(text);
        }

        public void close() => document = new HtmlParser().ParseDocument(written.ToString());

        public IHTMLElementCollection getElementsByTagName(string tagName) => new HTMLElementCollection(document.GetElementsByTagName(tagName));
    }

    internal class HTMLElement : IHTMLElement
    {
        private readonly IElement element;

        public HTMLElement(IElement element) => this.element = element;

        public string innerHTML { get => element.InnerHtml; set => element.InnerHtml = value; }
        /// <summary>
        /// innerText reads and writes TextContent here, so a br gives no line break, unlike the
        /// browser, whose innerText follows the rendered layout.
        /// </summary>
        public string innerText { get => element.TextContent; set => element.TextContent = value; }
        public string outerHTML => element.OuterHtml;
    }

    internal class HTMLElementCollection : IHTMLElementCollection
    {
        private readonly IHtmlCollection<IElement> elements;

        public HTMLElementCollection(IHtmlCollection<IElement> elements) => this.elements = elements;

        public IEnumerator GetEnumerator() => elements.Select(element => new HTMLElement(element)).GetEnumerator();
    }

    internal class HTMLSelectionObject : IHTMLSelectionObject, IHTMLTxtRange
    {
        private readonly IElement body;

        public HTMLSelectionObject(IElement body) => this.body = body;

        public object createRange() => this;

        // The range is empty and collapsed at the end of the body.
        public string text { get => ""; set => body.AppendChild(body.Owner.CreateTextNode(value)); }

        public void pasteHTML(string html) => body.Insert(AdjacentPosition.BeforeEnd, html);
    }
}
