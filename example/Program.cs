using System;
using System.IO;
using System.Windows.Forms;
using WinHtmlEditor;

static class Program
{
    // Shows an HTMLEditor with the HTML file named on the command line, and saves it on closing.
    [STAThread]
    static void Main(string[] args)
    {
        var editor = new HTMLEditor { Dock = DockStyle.Fill };
        var form = new Form { Text = "HTMLEditor", Width = 800, Height = 600 };
        form.Controls.Add(editor);
        if (args.Length > 0)
        {
            editor.BodyHTML = File.ReadAllText(args[0]);
            SaveHtml save = () => File.WriteAllText(args[0], editor.BodyHTML);
            form.FormClosing += (sender, e) =>
            {
                if (editor.HasChanges)
                    save();
            };
        }
        Application.Run(form);
    }
}
