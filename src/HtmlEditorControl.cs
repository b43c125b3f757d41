/*
 * Keeps the edited page in an off-screen mshtml document and shows only a copy of its body in the
 * WebBrowser wb. Every content setter writes into document and then calls ShowBody, which replaces
 * wb's page with the body markup. The insert methods act on the document selection's text range
 * and go through Changed, which sets HasChanges before the same redisplay. Loads through the Body
 * setters leave HasChanges as it is, and nothing in this class sets it back to false, so callers
 * reset it. Design mode on document is the editing switch: the constructor turns it on and
 * ReadOnly toggles it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mshtml;

namespace WinHtmlEditor
{
    public partial class HtmlEditorControl : UserControl
    {
        // The document being edited; wb only shows its body.
        private readonly IHTMLDocument2 document = new HTMLDocument();

        public HtmlEditorControl()
        {
            InitializeComponent();
            document.designMode = "On";
        }

        public bool EnterToBR { get; set; }

        public FontSize FontSize { get; set; }

        public bool HasChanges { get; set; }

        // Focus given to the surface goes on to wb, where the editing happens.
        public new bool Focused
        {
            get { return ContainsFocus; }
        }

        public bool ShowToolBar
        {
            get { return topToolBar.Visible; }
            set { topToolBar.Visible = value; }
        }

        public bool ShowWb
        {
            get { return wb.Visible; }
            set { wb.Visible = value; }
        }

        public bool WebBrowserShortcutsEnabled
        {
            get { return wb.WebBrowserShortcutsEnabled; }
            set { wb.WebBrowserShortcutsEnabled = value; }
        }

        public bool ReadOnly
        {
            get { return document.designMode != "On"; }
            set { document.designMode = value ? "Off" : "On"; }
        }

        // A load, not an edit: a fragment becomes the body, a whole page gives its body.
        public string BodyHtml
        {
            get { return document.body.outerHTML; }
            set
            {
                // open, write and close must run in this order; together they replace the whole
                // document, head included, before the body is shown.
                document.open("text/html");
                document.write(value);
                document.close();
                ShowBody();
            }
        }

        public string BodyInnerHTML
        {
            get { return document.body.innerHTML; }
            set
            {
                document.body.innerHTML = value;
                ShowBody();
            }
        }

        public string BodyInnerText
        {
            get { return document.body.innerText; }
            set
            {
                document.body.innerText = value;
                ShowBody();
            }
        }

        public List<T> GetAllElements<T>(string tag)
        {
            // The search runs over document, not over wb's page, and Cast throws when an element
            // does not convert to T.
            return ((IHTMLDocument3)document).getElementsByTagName(tag).Cast<T>().ToList();
        }

        public void SetTextRange(string text)
        {
            ((IHTMLTxtRange)document.selection.createRange()).text = text;
            Changed();
        }

        public void InsertHTML(string html)
        {
            ((IHTMLTxtRange)document.selection.createRange()).pasteHTML(html);
            Changed();
        }

        public void SetImage(string link)
        {
            // Goes through InsertHTML, so the image lands at the selection and HasChanges is set
            // as for any other insert.
            InsertHTML("<img src=\"" + link + "\" />");
        }

        private void Changed()
        {
            HasChanges = true;
            ShowBody();
        }

        private void ShowBody()
        {
            // Each call gives wb a new page built from the body markup, and nothing in this class
            // copies wb's content back into document.
            wb.DocumentText = BodyHtml;
        }
    }
}
