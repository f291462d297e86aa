/*
 * Renders tool strips in the system style but draws no border around them.
 */
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Journals
{
    public class MySystemRenderer : ToolStripSystemRenderer
    {
        public MySystemRenderer()
        {

        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
