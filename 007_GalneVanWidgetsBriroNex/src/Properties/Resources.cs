/*
 * Reads the library's images by name from the embedded Resources resource set through one
 * ResourceManager, which is created on first use.
 */
using System.Drawing;
using System.Resources;

namespace GalneVan.Widgets.BriroNex.Properties
{
    /// <summary>The library's images, from Resources.resx.</summary>
    internal static class Resources
    {
        private static ResourceManager m_resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on the first read and reused afterwards.
                if (m_resourceMan == null)
                    m_resourceMan = new ResourceManager("GalneVan.Widgets.BriroNex.Properties.Resources", typeof(Resources).Assembly);
                return m_resourceMan;
            }
        }

        /// <summary>
        /// Each property looks up its image by name on every read. The cast throws if the entry is
        /// not a Bitmap.
        /// </summary>
        internal static Bitmap calendar => (Bitmap)ResourceManager.GetObject("calendar");
        internal static Bitmap mail => (Bitmap)ResourceManager.GetObject("mail");
        internal static Bitmap file_convert => (Bitmap)ResourceManager.GetObject("file_convert");
        internal static Bitmap _checked => (Bitmap)ResourceManager.GetObject("_checked");
        internal static Bitmap _unchecked => (Bitmap)ResourceManager.GetObject("_unchecked");
    }
}
