using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace WinHtmlEditor
{
    partial class HTMLEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SourcePage = new Telerik.WinControls.UI.RadPageViewPage();
            this.textEditor = new WinHtmlEditor.ScintillaTextControl();
            this.HTMLPageView = new Telerik.WinControls.UI.RadPageView();
            this.DesignPage = new Telerik.WinControls.UI.RadPageViewPage();
            this.htmlEditorControl1 = new WinHtmlEditor.HtmlEditorControl();
            this.SourcePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HTMLPageView)).BeginInit();
            this.HTMLPageView.SuspendLayout();
            this.DesignPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // SourcePage
            // 
            this.SourcePage.Controls.Add(this.textEditor);
            this.SourcePage.Image = global::WinHtmlEditor.Properties.Resources.source2;
            this.SourcePage.ItemSize = new System.Drawing.SizeF(66F, 28F);
            this.SourcePage.Location = new System.Drawing.Point(10, 10);
            this.SourcePage.Name = "SourcePage";
            this.SourcePage.Size = new System.Drawing.Size(618, 351);
            this.SourcePage.Text = "Source";
            // 
            // textEditor
            // 
            this.textEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditor.Lexer = ScintillaNET.Lexer.Html;
            this.textEditor.Location = new System.Drawing.Point(0, 0);
            this.textEditor.MultipleSelection = true;
            this.textEditor.Name = "textEditor";
            this.textEditor.ShowLineMargin = true;
            this.textEditor.Size = new System.Drawing.Size(618, 351);
            this.textEditor.TabIndex = 0;
            this.textEditor.UpdateUI += new System.EventHandler<ScintillaNET.UpdateUIEventArgs>(this.TextEditor_UpdateUI);
            this.textEditor.TextChanged += new System.EventHandler(this.textEditor_TextChanged);
            // 
            // HTMLPageView
            // 
            this.HTMLPageView.Controls.Add(this.DesignPage);
            this.HTMLPageView.Controls.Add(this.SourcePage);
            this.HTMLPageView.DefaultPage = this.DesignPage;
            this.HTMLPageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTMLPageView.Location = new System.Drawing.Point(0, 0);
            this.HTMLPageView.Name = "HTMLPageView";
            this.HTMLPageView.SelectedPage = this.DesignPage;
            this.HTMLPageView.Size = new System.Drawing.Size(639, 395);
            this.HTMLPageView.TabIndex = 1;
            this.HTMLPageView.Text = "radPageView1";
            this.HTMLPageView.SelectedPageChanged += new System.EventHandler(this.HTMLPageView_SelectedPageChanged);
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.HTMLPageView.GetChildAt(0))).ShowItemPinButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.HTMLPageView.GetChildAt(0))).StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.HTMLPageView.GetChildAt(0))).StripAlignment = Telerik.WinControls.UI.StripViewAlignment.Bottom;
            ((Telerik.WinControls.UI.RadPageViewElement)(((Telerik.WinControls.UI.RadPageViewStripElement)(this.HTMLPageView.GetChildAt(0))))).ShowItemCloseButton = false;
            // 
            // DesignPage
            // 
            this.DesignPage.Controls.Add(this.htmlEditorControl1);
            this.DesignPage.Image = global::WinHtmlEditor.Properties.Resources.design;
            this.DesignPage.ItemSize = new System.Drawing.SizeF(67F, 28F);
            this.DesignPage.Location = new System.Drawing.Point(10, 10);
            this.DesignPage.Name = "DesignPage";
            this.DesignPage.Size = new System.Drawing.Size(618, 347);
            this.DesignPage.Text = "Design";
            // 
            // htmlEditorControl1
            // 
            this.htmlEditorControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.htmlEditorControl1.BodyInnerHTML = null;
            this.htmlEditorControl1.BodyInnerText = null;
            this.htmlEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlEditorControl1.EnterToBR = false;
            this.htmlEditorControl1.FontSize = WinHtmlEditor.FontSize.Three;
            this.htmlEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.htmlEditorControl1.Name = "htmlEditorControl1";
            this.htmlEditorControl1.ShowToolBar = true;
            this.htmlEditorControl1.ShowWb = true;
            this.htmlEditorControl1.Size = new System.Drawing.Size(618, 347);
            this.htmlEditorControl1.TabIndex = 0;
            this.htmlEditorControl1.WebBrowserShortcutsEnabled = true;
            this.htmlEditorControl1.Load += new System.EventHandler(this.htmlEditorControl1_Load);
            this.htmlEditorControl1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.htmlEditorControl1_ControlAdded);
            // 
            // HTMLEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HTMLPageView);
            this.Name = "HTMLEditor";
            this.Size = new System.Drawing.Size(639, 395);
            this.SourcePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HTMLPageView)).EndInit();
            this.HTMLPageView.ResumeLayout(false);
            this.DesignPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadPageViewPage SourcePage;
        private ScintillaTextControl textEditor;
        private RadPageView HTMLPageView;
        private Telerik.WinControls.UI.RadPageViewPage DesignPage;
        private HtmlEditorControl htmlEditorControl1;
    }
}
