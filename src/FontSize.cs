namespace WinHtmlEditor
{
    // The HTML font sizes, as in <font size="1"> to <font size="7">.
    public enum FontSize
    {
        One = 1,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven
    }
}
