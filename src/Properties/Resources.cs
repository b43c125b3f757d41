/*
 * Each getter builds a new Bitmap from the embedded resource in this type's namespace, so every
 * read gives a fresh image.
 */
using System.Drawing;

namespace WinHtmlEditor.Properties
{
    // The tab images, embedded from this folder.
    internal static class Resources
    {
        internal static Bitmap design
        {
            get { return new Bitmap(typeof(Resources), "design.png"); }
        }

        internal static Bitmap source2
        {
            get { return new Bitmap(typeof(Resources), "source2.png"); }
        }
    }
}
