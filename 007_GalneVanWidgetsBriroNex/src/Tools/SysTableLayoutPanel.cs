using System.Windows.Forms;

namespace GalneVan.Tools.SysTableLayout
{
    /// <summary>The widget library's table layout; its rows and columns are set by the designer code.</summary>
    public class SysTableLayoutPanel : TableLayoutPanel
    {
    }
}
