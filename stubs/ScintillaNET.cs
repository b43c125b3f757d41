// Stand-in for ScintillaNET, the source editor component, which no registry serves and whose native
// core cannot load under Mono: a RichTextBox. Text, caret and brace logic are real; styles, margins,
// markers and lexing, the renderer's part, are only kept as values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public enum WrapMode { Word }

    public enum IndentView { LookBoth }

    public enum WrapIndentMode { Indent }

    public enum Order { PerformSort }

    public enum Lexer { Html }

    public enum MarginType { Symbol, Number }

    public enum MarkerSymbol { BoxPlus, BoxMinus, BoxPlusConnected, TCorner, BoxMinusConnected, VLine, LCorner }

    [Flags]
    public enum AutomaticFold { Show = 1, Click = 2, Change = 4 }

    public class UpdateUIEventArgs : EventArgs { }

    public class IndexedCollection<T> where T : new()
    {
        private readonly Dictionary<int, T> items = new Dictionary<int, T>();

        public T this[int index] => items.TryGetValue(index, out var item) ? item : items[index] = new T();
    }

    public class Style
    {
        public const int BraceLight = 34;
        public const int BraceBad = 35;

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class Margin
    {
        public int Width { get; set; }
        public MarginType Type { get; set; }
        public uint Mask { get; set; }
        public bool Sensitive { get; set; }
    }

    public class Marker
    {
        public const int FolderEnd = 25;
        public const int FolderOpenMid = 26;
        public const int FolderMidTail = 27;
        public const int FolderTail = 28;
        public const int FolderSub = 29;
        public const int Folder = 30;
        public const int FolderOpen = 31;
        public const uint MaskFolders = 0xFE000000;

        public MarkerSymbol Symbol { get; set; }

        /// <summary>
        /// The colour is dropped here, while Scintilla draws the marker in it.
        /// </summary>
        public void SetForeColor(Color color) { }

        public void SetBackColor(Color color) { }
    }

    public class Scintilla : RichTextBox
    {
        public const int InvalidPosition = -1;
        private const string Braces = "()[]{}<>";

        /// <summary>
        /// Raised only from OnSelectionChanged in this stub, while Scintilla also raises it after
        /// content, style and scroll updates.
        /// </summary>
        public event EventHandler<UpdateUIEventArgs> UpdateUI;

        public IndexedCollection<Style> Styles { get; } = new IndexedCollection<Style>();
        public IndexedCollection<Margin> Margins { get; } = new IndexedCollection<Margin>();
        public IndexedCollection<Marker> Markers { get; } = new IndexedCollection<Marker>();
        public WrapMode WrapMode { get; set; }
        public IndentView IndentationGuides { get; set; }
        public int IndentWidth { get; set; }
        public int TabWidth { get; set; }
        public WrapIndentMode WrapIndentMode { get; set; }
        public Order AutoCOrder { get; set; }
        public Lexer Lexer { get; set; }
        public bool MultipleSelection { get; set; }
        public AutomaticFold AutomaticFold { get; set; }
        public int HighlightGuide { get; set; }
        /// <summary>
        /// Gives the selection's start, while Scintilla's CurrentPosition is the caret, which can
        /// sit at either end of a selection.
        /// </summary>
        public int CurrentPosition => SelectionStart;

        public int GetCharAt(int position) => position >= 0 && position < Text.Length ? Text[position] : 0;

        // Forward from an opening brace, backward from a closing one, counting nested pairs.
        public int BraceMatch(int position)
        {
            var text = Text;
            var index = Braces.IndexOf((char)GetCharAt(position));
            if (index < 0)
                return InvalidPosition;
            var step = index % 2 == 0 ? 1 : -1;
            char brace = Braces[index], match = Braces[index + step];
            for (int i = position, depth = 0; i >= 0 && i < text.Length; i += step)
            {
                if (text[i] == brace)
                    depth++;
                else if (text[i] == match && --depth == 0)
                    return i;
            }
            return InvalidPosition;
        }

        public int GetColumn(int position)
        {
            var before = Text.Substring(0, position);
            var column = 0;
            foreach (var c in before.Substring(before.LastIndexOf('\n') + 1))
                column = c == '\t' ? (column / TabWidth + 1) * TabWidth : column + 1;
            return column;
        }

        /// <summary>
        /// These calls have empty bodies, so properties, keywords, styles and brace highlights
        /// change nothing on screen, unlike Scintilla, which applies them to its lexer and display.
        /// </summary>
        public void SetProperty(string name, string value) { }

        public void SetKeywords(int set, string keywords) { }

        public void SetSelectionBackColor(bool use, Color color) { }

        public void StyleResetDefault() { }

        public void StyleClearAll() { }

        public void BraceHighlight(int position1, int position2) { }

        public void BraceBadLight(int position) { }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateUI?.Invoke(this, new UpdateUIEventArgs());
        }
    }
}
