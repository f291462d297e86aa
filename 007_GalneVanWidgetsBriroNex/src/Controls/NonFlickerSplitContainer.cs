/*
 * Turns on double buffering for the split container and, through reflection, for both panels, so
 * splitter drags repaint without flicker.
 */
using System.Windows.Forms;

namespace GalneVan.Tools
{
    /// <summary>
    /// A SplitContainer whose panels paint double-buffered, so resizing does not flicker.
    /// </summary>
    public class NonFlickerSplitContainer : SplitContainer
    {
        public NonFlickerSplitContainer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // DoubleBuffered is protected on Control, so reflection sets it on each panel; the
            // SetStyle call above only affects the container.
            typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(Panel1, true, null);
            typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(Panel2, true, null);
        }
    }
}
