// Stand-in for the Telerik page view, which no registry serves: a TabControl of TabPages.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public class RadElement { }
}

namespace Telerik.WinControls.UI
{
    [Flags]
    public enum StripViewButtons { None = 0 }

    public enum StripViewAlignment { Top, Bottom }

    public class RadPageViewElement : RadElement
    {
        public bool ShowItemCloseButton { get; set; }
    }

    public class RadPageViewStripElement : RadPageViewElement
    {
        private readonly TabControl view;

        public RadPageViewStripElement(TabControl view) => this.view = view;

        public bool ShowItemPinButton { get; set; }
        public StripViewButtons StripButtons { get; set; }

        public StripViewAlignment StripAlignment
        {
            get => view.Alignment == TabAlignment.Bottom ? StripViewAlignment.Bottom : StripViewAlignment.Top;
            set => view.Alignment = value == StripViewAlignment.Bottom ? TabAlignment.Bottom : TabAlignment.Top;
        }
    }

    public class RadPageViewPage : TabPage
    {
        /// <summary>
        /// Image is only kept; no image shows on the tab, unlike Telerik.
        /// </summary>
        public Image Image { get; set; }
        public SizeF ItemSize { get; set; }
    }

    public class RadPageView : TabControl, ISupportInitialize
    {
        private readonly RadPageViewStripElement strip;

        public RadPageView() => strip = new RadPageViewStripElement(this);

        public event EventHandler SelectedPageChanged;

        public RadPageViewPage DefaultPage { get; set; }

        public RadPageViewPage SelectedPage
        {
            get => (RadPageViewPage)SelectedTab;
            set => SelectedTab = value;
        }

        /// <summary>
        /// The index is ignored and the strip element always comes back, while Telerik returns the
        /// child at that index.
        /// </summary>
        public RadElement GetChildAt(int index) => strip;

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, e);
        }
    }
}
