/*
 * Hosts a two-page HTML editor: a Design page with a visual HtmlEditorControl and a Source page
 * with a Scintilla text editor using the HTML lexer. Content moves between the pages through
 * BodyHTML. Reading it wraps the design body in an html/head skeleton, escapes <% and %> markers
 * and formats the result with one shared TidyNet instance. Switching pages copies text in one
 * direction, and each source edit is pushed back into the design control. The textEditorIsBusy
 * flag keeps the Source page from being rewritten while it is the one raising TextChanged. Change
 * tracking combines a local hasChanges flag with the design control's own flag.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TidyNet;
using ScintillaNET;
using System.Text.RegularExpressions;
using WinHtmlEditor.Properties;

namespace WinHtmlEditor
{
    public partial class HTMLEditor : UserControl
	{
        /// <summary>
        /// TidyOptions must run before the last line, because reading BodyHTML parses through tidy;
        /// the design control then receives the tidied full document built from its own current
        /// body.
        /// </summary>
        public HTMLEditor()
		{
            InitializeComponent();
            textEditor.WrapMode = WrapMode.Word;
            textEditor.IndentationGuides = IndentView.LookBoth;
            textEditor.IndentWidth = 8;
            textEditor.TabWidth = 8;
            textEditor.WrapIndentMode = WrapIndentMode.Indent;
            InitColors();
            textEditor.AutoCOrder = Order.PerformSort;
            htmlEditorControl1.Focus();
            TidyOptions();
            htmlEditorControl1.BodyHtml = BodyHTML;
        }

        /// <summary>
        /// Shared by every TidyParseHTML call and configured once by TidyOptions in the
        /// constructor.
        /// </summary>
        Tidy tidy = new Tidy();

        /// <summary>
        /// Tidy emits XHTML as XML with smart indentation and keeps font tags; UTF-8 matches the
        /// bytes TidyParseHTML writes and decodes.
        /// </summary>
        private void TidyOptions()
        {
            tidy.Options.DocType = DocType.Auto;
            tidy.Options.DropFontTags = false;
            tidy.Options.LogicalEmphasis = true;
            tidy.Options.Xhtml = true;
            tidy.Options.XmlOut = true;
            tidy.Options.MakeClean = false;
            tidy.Options.TidyMark = true;
            tidy.Options.SmartIndent = true;
            tidy.Options.CharEncoding = CharEncoding.UTF8;
        }

        /// <summary>
        /// Encodes the text as UTF-8 into an input stream and rewinds it so Tidy reads from the
        /// start. It then decodes the output stream as UTF-8; the BodyHTML getter treats blank
        /// output as a failed parse.
        /// </summary>
        private string TidyParseHTML(string HTML)
        {
            TidyMessageCollection tidyMessages = new TidyMessageCollection();

            using (MemoryStream inputStream = new MemoryStream())
            using (MemoryStream outputStream = new MemoryStream())
            {
                byte[] inputBytes = UTF8Encoding.UTF8.GetBytes(HTML);
                inputStream.Write(inputBytes, 0, inputBytes.Length);

                inputStream.Position = 0; // Reset the memory stream prior to passing it.
                tidy.Parse(inputStream, outputStream, tidyMessages);

                // ToArray copies the whole buffer whatever the stream position, so the output
                // stream needs no rewind.
                return UTF8Encoding.UTF8.GetString(outputStream.ToArray());
            }
        }

        /// <summary>
        /// Set by source edits and ControlAdded, cleared on Load and restored after a page switch;
        /// HasChanges ORs it with the design control's flag.
        /// </summary>
        private bool hasChanges = false;
        public string BodyHTML
        {
            get
            {
                // Escaping lets Tidy keep server-side markers as text, for example "<p><%=x%></p>"
                // becomes "<p>&lt;%=x%&gt;</p>"; the Source page reverses this when it shows the
                // text.
                string newHTML = ("<!DOCTYPE html PUBLIC>" + Environment.NewLine + "<html>" + Environment.NewLine + "<head>" + Environment.NewLine + "</head>" + Environment.NewLine + htmlEditorControl1.BodyHtml + Environment.NewLine + "</html>").Replace("<%", "&lt;%").Replace("%>", "%&gt;");
                var newTidyHTML = TidyParseHTML(newHTML);

                // Null or whitespace output from Tidy falls back to the untidied wrapped document.
                string retVal = string.IsNullOrWhiteSpace(newTidyHTML) ? newHTML : newTidyHTML;

                FetchImageSRCFromSource(retVal);
                return retVal;
            }
            set
            {
                // Null or blank input becomes an empty string, so the design control never
                // receives null.
                if (string.IsNullOrWhiteSpace(value))
                    value = string.Empty;
                htmlEditorControl1.BodyHtml = value;
                // Assigning textEditor.Text raises TextChanged, which re-enters this setter with
                // textEditorIsBusy set and stops there. When the source editor itself is the
                // caller, the flag keeps the text being typed from being replaced.
                if (HTMLPageView.SelectedPage == SourcePage && !textEditorIsBusy)
                    textEditor.Text = TidyParseHTML(htmlEditorControl1.BodyHtml);

                FetchImageSRCFromSource(htmlEditorControl1.BodyHtml);
            }
        }

        public string BodyText
        {
            get { return htmlEditorControl1.BodyInnerText; }
            set { htmlEditorControl1.BodyInnerText = value; }
        }

        public bool HasChanges
        {
            // Setting writes both flags, so assigning false also clears the design control's flag.
            get { return hasChanges || htmlEditorControl1.HasChanges; }
            set
            {
                hasChanges = value;
                htmlEditorControl1.HasChanges = value;
            }
        }

        public bool IsFocused
        {
            get { return htmlEditorControl1.Focused || textEditor.Focused; }
        }

        public bool ReadOnly
        {
            // Reports read-only if either editor is; the setter keeps the two in step.
            get { return htmlEditorControl1.ReadOnly || textEditor.ReadOnly; }
            set
            {
                htmlEditorControl1.ReadOnly = value;
                textEditor.ReadOnly = value;
            }
        }

        /// <summary>
        /// Reading BodyHTML runs Tidy on every call, so the addresses come from the full formatted
        /// document.
        /// </summary>
        public List<string> GetAllImagesSRC()
        {
            return FetchImageSRCFromSource(BodyHTML);
        }

        public List<string> FetchImageSRCFromSource(string htmlSource)
        {
            List<string> links = new List<string>();
            // IgnoreCase matches IMG and SRC; Singleline lets a tag span lines; the captured value
            // cannot begin with a quote or > and ends at the first following quote.
            const string regex = "<img[^>]*?src\\s*=\\s*[\"']?([^'\">].+?)['\"][^>]*?>";

            MatchCollection matches = Regex.Matches(htmlSource, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match match in matches)
            {
                string value = match.Groups[1].Value.Replace("file:///", "").Replace("file://", "");
                links.Add(value);
                htmlSource = htmlSource.Replace(match.Groups[1].Value, value);
            }

            return links;
        }

        public List<T> GetElementsByTag<T>(string Tag)
        {
            return htmlEditorControl1.GetAllElements<T>(Tag);
        }

        /// <summary>
        /// Inserts at the design control's current selection, then returns focus to it.
        /// </summary>
        public void InsertTextAtCurrentPosition(string Value)
        {
            htmlEditorControl1.SetTextRange(Value);
            FocusHTMLEditor();
        }

        public void InsertHTML(string HTMLCode)
        {
            htmlEditorControl1.InsertHTML(HTMLCode);
            FocusHTMLEditor();
        }

        /// <summary>
        /// Sets up the line margin, HTML folding, the fold margin and its marker symbols, then
        /// resets styles a second time so the colors below start from the default style.
        /// </summary>
        private void InitColors()
        {
            textEditor.StyleResetDefault();
            textEditor.StyleClearAll();
            textEditor.Lexer = Lexer.Html;

            textEditor.Margins[0].Width = 20;
            // Instruct the lexer to calculate folding
            textEditor.SetProperty("fold", "1");
            textEditor.SetProperty("fold.compact", "1");
            // fold.html lets the HTML lexer fold on tag nesting, in addition to the generic fold
            // properties above.
            textEditor.SetProperty("fold.html", "1");

            // Configure a margin to display folding symbols
            textEditor.Margins[2].Type = MarginType.Symbol;
            // Margin 2 shows only folder markers, and Sensitive passes clicks on it to
            // AutomaticFold.Click.
            textEditor.Margins[2].Mask = Marker.MaskFolders;
            textEditor.Margins[2].Sensitive = true;
            textEditor.Margins[2].Width = 20;

            // Set colors for all folding markers
            for (int i = Marker.FolderEnd; i <= Marker.FolderOpen; i++)
            {
                // The loop covers the contiguous block of fold marker numbers from FolderEnd to
                // FolderOpen, so each fold marker gets these colors before single ones are
                // overridden below.
                textEditor.Markers[i].SetForeColor(SystemColors.ControlLightLight);
                textEditor.Markers[i].SetBackColor(SystemColors.ControlDark);
            }

            // Configure folding markers with respective symbols
            textEditor.Markers[Marker.Folder].Symbol = MarkerSymbol.BoxPlus;
            // Folder and FolderEnd get ControlText backgrounds, overriding the ControlDark set in
            // the loop.
            textEditor.Markers[Marker.Folder].SetBackColor(SystemColors.ControlText);
            textEditor.Markers[Marker.FolderOpen].Symbol = MarkerSymbol.BoxMinus;
            textEditor.Markers[Marker.FolderEnd].Symbol = MarkerSymbol.BoxPlusConnected;
            textEditor.Markers[Marker.FolderEnd].SetBackColor(SystemColors.ControlText);
            textEditor.Markers[Marker.FolderMidTail].Symbol = MarkerSymbol.TCorner;
            textEditor.Markers[Marker.FolderOpenMid].Symbol = MarkerSymbol.BoxMinusConnected;
            textEditor.Markers[Marker.FolderSub].Symbol = MarkerSymbol.VLine;
            textEditor.Markers[Marker.FolderTail].Symbol = MarkerSymbol.LCorner;

            // Enable automatic folding
            textEditor.AutomaticFold = AutomaticFold.Show | AutomaticFold.Click | AutomaticFold.Change;

            // Set the styles

            textEditor.StyleResetDefault();
            textEditor.StyleClearAll();

            textEditor.SetSelectionBackColor(true, Color.FromArgb(230, 229, 254));
            // Numbered entries are HTML lexer style indices; colors apply only because the second
            // StyleClearAll ran first.
            textEditor.Styles[10].ForeColor = Color.Red;
            textEditor.Styles[9].ForeColor = Color.Green;
            textEditor.Styles[11].ForeColor = Color.Blue;
            textEditor.Styles[1].ForeColor = Color.FromArgb(255, 34, 20, 250);
            textEditor.Styles[3].ForeColor = Color.FromArgb(255, 238, 0, 20);
            textEditor.Styles[6].ForeColor = Color.FromArgb(255, 115, 11, 251);
            textEditor.Styles[7].ForeColor = Color.FromArgb(255, 115, 11, 251);
            textEditor.Styles[15].BackColor = Color.Yellow;
            textEditor.Styles[20].ForeColor = Color.FromArgb(255, 64, 191, 87);
            textEditor.Styles[14].ForeColor = Color.Blue;
            // BraceLight and BraceBad are the styles drawn by BraceHighlight and BraceBadLight in
            // TextEditor_UpdateUI.
            textEditor.Styles[Style.BraceLight].BackColor = Color.LightGray;
            textEditor.Styles[Style.BraceLight].ForeColor = Color.BlueViolet;
            textEditor.Styles[Style.BraceBad].ForeColor = Color.Red;

            // Keyword set 0 gives the HTML lexer the tag names it recognises.
            textEditor.SetKeywords(0, "ins input img iframe i html hr hgroup header head h1 h2 h3 h4 h5 h6 form footer figure figcaption fieldset embed em dt dl div dfn details del dd datalist command colgroup col code cite caption canvas button br body blockquote bdo bdi base b audio aside article area address abbr a !DOCTYPE kbd keygen label legend li link map mark menu meta meter nav noscript object ol optgroup option output p param pre progress q rp rt ruby s samp script section select small source span strong style sub summary sup table tbody td textarea tfoot th thead time title tr track u ul var video wbr");

        }

        /// <summary>
        /// Takes an int because GetCharAt returns one; &lt; and &gt; are included so tag brackets
        /// are matched like parentheses.
        /// </summary>
        private static bool IsBrace(int c)
        {
            switch (c)
            {
                case '(':
                case ')':
                case '[':
                case ']':
                case '{':
                case '}':
                case '<':
                case '>':
                    return true;
            }

            return false;
        }

        private void textEditor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // While set, the BodyHTML setter leaves textEditor.Text alone, so no reformat
                // replaces the user's typing.
                textEditorIsBusy = true;
                BodyHTML = TextEditorText;
            }
            finally
            {
                textEditorIsBusy = false;
                // Runs even if the setter throws, so the flag never stays stuck and the edit still
                // counts as a change.
                hasChanges = true;
            }
        }

        public void SetImage(string ImageLink)
        {
            htmlEditorControl1.SetImage(ImageLink);
        }

        /// <summary>
        /// UpdateUI recomputes brace highlighting only when the caret moves from this value; it
        /// starts at 0, so a caret at position 0 must move first.
        /// </summary>
        private int lastCaretPos = 0;
        private bool textEditorIsBusy = false;
        public void FocusHTMLEditor()
        {
            // The user control is focused before the inner editor so focus lands inside this
            // control.
            this.Focus();
            htmlEditorControl1.Focus();
        }

        private string TextEditorText
        {
            // Applies the same <% and %> escaping as the BodyHTML getter.
            get { return textEditor.Text.Replace("<%", "&lt;%").Replace("%>", "%&gt;"); }
        }

        private void HTMLPageView_SelectedPageChanged(object sender, EventArgs e)
        {
            // Writing textEditor.Text raises TextChanged, which sets hasChanges; restoring the
            // saved value means viewing the other page does not count as an edit.
            bool oldValue = hasChanges;
            // Matches the Name strings assigned in InitializeComponent, so renaming a page breaks
            // this switch.
            switch (HTMLPageView.SelectedPage.Name)
            {
                case "DesignPage":
                    // The design control receives the source text without a Tidy pass.
                    htmlEditorControl1.BodyHtml = this.TextEditorText;
                    htmlEditorControl1.Focus();
                    break;
                case "SourcePage":
                    // Shows literal markers again, for example "&lt;%=x%&gt;" appears as "<%=x%>";
                    // the TextChanged this raises pushes the text back to the design control
                    // through BodyHTML.
                    textEditor.Text = BodyHTML.Replace("&lt;%", "<%").Replace("%&gt;", "%>");
                    textEditor.Focus();
                    break;
            }

            hasChanges = oldValue;
        }

        private void TextEditor_UpdateUI(object sender, UpdateUIEventArgs e)
        {
            // Has the caret changed position?
            var caretPos = textEditor.CurrentPosition;
            if (lastCaretPos != caretPos)
            {
                lastCaretPos = caretPos;
                var bracePos1 = -1;
                var bracePos2 = -1;

                // Is there a brace to the left or right?
                if (caretPos > 0 && IsBrace(textEditor.GetCharAt(caretPos - 1)))
                    bracePos1 = (caretPos - 1);
                else if (IsBrace(textEditor.GetCharAt(caretPos)))
                    bracePos1 = caretPos;

                // A brace left of the caret wins over one right of it. With "(a)" and the caret at
                // 3, the char at 2 is ')', so bracePos1 = 2, BraceMatch returns 0 and the guide is
                // set to column 0.
                if (bracePos1 >= 0)
                {
                    // Find the matching brace
                    bracePos2 = textEditor.BraceMatch(bracePos1);
                    if (bracePos2 == Scintilla.InvalidPosition)
                    {
                        // An unmatched brace gets the BraceBad style and no indentation guide is
                        // highlighted.
                        textEditor.BraceBadLight(bracePos1);
                        textEditor.HighlightGuide = 0;
                    }
                    else
                    {
                        textEditor.BraceHighlight(bracePos1, bracePos2);
                        textEditor.HighlightGuide = textEditor.GetColumn(bracePos1);
                    }
                }
                else
                {
                    // Turn off brace matching
                    textEditor.BraceHighlight(Scintilla.InvalidPosition, Scintilla.InvalidPosition);
                    textEditor.HighlightGuide = 0;
                }
            }
        }

        private void htmlEditorControl1_Load(object sender, EventArgs e)
        {
            // Content loaded into the design control does not count as a user change.
            hasChanges = false;
        }

        private void htmlEditorControl1_ControlAdded(object sender, ControlEventArgs e)
        {
            // Any child control added to the design control marks the content as changed.
            hasChanges = true;
        }
    }
}
