/*
 * Adds ShowLineMargin to Scintilla: setting it always makes margin 0 a number margin, 20 wide when
 * shown and 0 wide when hidden.
 */
using ScintillaNET;

namespace WinHtmlEditor
{
    public class ScintillaTextControl : Scintilla
    {
        // Line numbers in margin 0.
        public bool ShowLineMargin
        {
            get { return Margins[0].Type == MarginType.Number && Margins[0].Width > 0; }
            set
            {
                Margins[0].Type = MarginType.Number;
                Margins[0].Width = value ? 20 : 0;
            }
        }
    }
}
