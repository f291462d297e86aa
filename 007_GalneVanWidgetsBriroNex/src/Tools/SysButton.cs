using System.Windows.Forms;

namespace GalneVan.Tools.SysButton
{
    /// <summary>The widget library's button; its look is set by the designer code of each control.</summary>
    public class SysButton : Button
    {
    }
}
