/*
 * xUnit builds a new instance for each test, so every test gets its own form holding an HTMLEditor
 * and a second TextBox, and Dispose closes that form afterwards. The helpers reach the editor's
 * inner page view, pages and source control by name, searching all its child controls. Tests drive
 * the editor through its public members and through those inner controls, checking how content,
 * HasChanges, ReadOnly and focus carry between the design and source pages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using mshtml;
using Telerik.WinControls.UI;
using WinHtmlEditor;
using Xunit;

// One class, so that the tests run one after another on a shown form.
public class HTMLEditorTests : IDisposable
{
    private readonly Form form = new Form();
    private readonly TextBox other = new TextBox();
    private readonly HTMLEditor editor = new HTMLEditor { Dock = DockStyle.Fill };

    public HTMLEditorTests()
    {
        form.Controls.Add(other);
        form.Controls.Add(editor);
        form.Show();
        // DoEvents handles the messages queued by showing the form, so its controls are created
        // before a test starts.
        Application.DoEvents();
    }

    public void Dispose() => form.Close();

    /// <summary>
    /// Casting through object lets the generic cast compile; Single throws when the name is missing
    /// or found more than once.
    /// </summary>
    private T Find<T>(string name) => (T)(object)editor.Controls.Find(name, true).Single();

    private RadPageView View => Find<RadPageView>("HTMLPageView");

    private ScintillaTextControl Source => Find<ScintillaTextControl>("textEditor");

    /// <summary>
    /// Setting SelectedPage changes the selected tab, which raises SelectedPageChanged, the event
    /// the editor sees as a page switch.
    /// </summary>
    private void ShowPage(string name) => View.SelectedPage = Find<RadPageViewPage>(name);

    [Fact]
    public void ShowsDesignThenSourceTabsAtTheBottomWithTheEmptyPage()
    {
        Assert.Equal(new[] { "DesignPage", "SourcePage" }, View.TabPages.Cast<TabPage>().Select(p => p.Name));
        Assert.Equal("DesignPage", View.SelectedPage.Name);
        Assert.Equal(TabAlignment.Bottom, View.Alignment);
        Assert.Contains("<body>", editor.BodyHTML);
        Assert.Equal("", editor.BodyText.Trim());
        Assert.False(editor.HasChanges);
    }

    [Fact]
    public void BodyHTMLReadsAsTidiedIndentedXhtml()
    {
        editor.BodyHTML = "<p>a <b>b</b> <i>c</i> &lt;% d %&gt;<br></p>";
        var html = editor.BodyHTML;
        Assert.StartsWith("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"", html);
        Assert.Contains("<html xmlns=\"http://www.w3.org/1999/xhtml\">", html);
        // Four spaces place the p two levels in, under html and body.
        Assert.Contains("\n    <p>a", html);
        Assert.Contains("<strong>b</strong>", html);
        Assert.Contains("<em>c</em>", html);
        // The escaped server markers stay escaped, and br comes back self-closed as XHTML.
        Assert.Contains("&lt;% d %&gt;<br />", html);
    }

    [Fact]
    public void BodyHTMLSetInTheSourcePageReachesTheSourceText()
    {
        ShowPage("SourcePage");
        editor.BodyHTML = "<p>two</p>";
        Assert.Contains("<p>two</p>", Source.Text);
        Assert.Equal("two", editor.BodyText.Trim());
    }

    [Fact]
    public void BodyTextReadsAndSetsThePlainText()
    {
        editor.BodyText = "a < b";
        Assert.Equal("a < b", editor.BodyText);
        Assert.Contains("a &lt; b", editor.BodyHTML);
    }

    [Fact]
    public void HasChangesCountsEditsNotPageSwitchesAndResets()
    {
        ShowPage("SourcePage");
        ShowPage("DesignPage");
        // Switching pages back and forth counts as no edit.
        Assert.False(editor.HasChanges);
        editor.InsertHTML("<p>x</p>");
        Assert.True(editor.HasChanges);
        editor.HasChanges = false;
        Assert.False(editor.HasChanges);
    }

    [Fact]
    public void ReadOnlyHoldsOnBothViewsAndFocusMovesToTheDesignView()
    {
        editor.ReadOnly = true;
        ShowPage("SourcePage");
        Assert.True(editor.ReadOnly);
        Assert.True(Source.ReadOnly);
        editor.ReadOnly = false;
        Assert.False(editor.ReadOnly);

        ShowPage("DesignPage");
        other.Focus();
        // IsFocused is false while the other TextBox holds focus; FocusHTMLEditor must move focus
        // back inside the editor.
        Assert.False(editor.IsFocused);
        editor.FocusHTMLEditor();
        Assert.True(editor.IsFocused);
    }

    [Fact]
    public void ImageSourcesDropTheFileScheme()
    {
        editor.BodyHTML = "<p>one</p><img src=\"file:///tmp/a.png\"><img src='file://host/b.png'>";
        Assert.Equal(new[] { "tmp/a.png", "host/b.png" }, editor.GetAllImagesSRC());
        // Tag and attribute names in upper case, a line break before SRC, spaces around the equals
        // sign and single quotes must all still match.
        Assert.Equal(new[] { "c.png" }, editor.FetchImageSRCFromSource("<IMG alt=x\nSRC = 'c.png'>"));
    }

    [Fact]
    public void GetElementsByTagFindsTheDesignViewsElements()
    {
        editor.BodyHTML = "<p>one</p><img src=\"file:///tmp/a.png\">";
        var images = editor.GetElementsByTag<IHTMLElement>("img");
        Assert.Equal("<img src=\"file:///tmp/a.png\">", images.Single().outerHTML);
    }

    [Fact]
    public void InsertsLandInTheBodyAndMarkChanges()
    {
        editor.BodyHTML = "<p>one</p>";
        editor.InsertTextAtCurrentPosition("two");
        Assert.True(editor.HasChanges);
        editor.HasChanges = false;
        editor.InsertHTML("<b>three</b>");
        Assert.True(editor.HasChanges);
        editor.HasChanges = false;
        editor.SetImage("d.png");
        Assert.True(editor.HasChanges);
        // Each insert lands at the end of the body after one, so the text reads onetwothree; the
        // image adds no text.
        Assert.Equal("onetwothree", editor.BodyText);
        Assert.Contains("<strong>three</strong>", editor.BodyHTML);
        Assert.Equal(new[] { "d.png" }, editor.GetAllImagesSRC());
    }

    [Fact]
    public void PageSwitchShowsServerMarkersAndKeepsTheSource()
    {
        editor.BodyHTML = "<p>&lt;% x %&gt;</p>";
        var before = editor.BodyHTML;
        ShowPage("SourcePage");
        // The source page shows the markers unescaped, so &lt;% reads as <% and %&gt; as %>; the
        // switch back must restore the same BodyHTML.
        Assert.Equal(before.Replace("&lt;%", "<%").Replace("%&gt;", "%>"), Source.Text);
        ShowPage("DesignPage");
        Assert.Equal(before, editor.BodyHTML);
    }

    [Fact]
    public void SourceEditsReachTheDesignView()
    {
        ShowPage("SourcePage");
        Source.Text = Source.Text.Replace("<body>", "<body><p>typed</p>");
        // Editing the source text alone, without a page switch, must reach BodyText and set
        // HasChanges.
        Assert.Equal("typed", editor.BodyText.Trim());
        Assert.True(editor.HasChanges);
        ShowPage("DesignPage");
        Assert.Equal("typed", editor.BodyText.Trim());
    }

    [Fact]
    public void BraceMatchingSetsTheHighlightGuide()
    {
        ShowPage("SourcePage");
        Source.Text = "\t(a [b] c)\n(";
        Source.SelectionStart = 1;
        // The ( at position 1 follows one tab and matches the ) at position 9, so the guide goes
        // to that brace's column, which GetColumn gives as one tab width and the test expects to
        // be 8.
        Assert.Equal(8, Source.HighlightGuide);
        Source.SelectionStart = 11;
        // The lone ( at position 11 has no match, so the guide goes back to 0.
        Assert.Equal(0, Source.HighlightGuide);
    }

    [Fact]
    public void BlankBodyHTMLGivesAnEmptyBody()
    {
        editor.BodyHTML = "<p>x</p>";
        // A blank value still gives a page with an empty body, replacing the earlier paragraph.
        editor.BodyHTML = "  ";
        Assert.Equal("", editor.BodyText);
        Assert.Contains("<body>", editor.BodyHTML);
    }
}
