using System.Windows.Forms;

namespace GalneVan.Tools.SysMVPCommon
{
    /// <summary>
    /// Base of every view of the widget library: a UserControl that knows whether it is shown and
    /// which container and parent view host it.
    /// </summary>
    public class MVPUserControlView : UserControl
    {
        /// <summary>True while the view is shown by its host.</summary>
        public bool IsDisplayed { get; set; }

        /// <summary>The control that holds this view (a tab page, a panel...), null when none.</summary>
        public object ViewContainer { get; set; }

        /// <summary>The view this one belongs to, null for a top-level view.</summary>
        public object ViewParent { get; set; }
    }
}
