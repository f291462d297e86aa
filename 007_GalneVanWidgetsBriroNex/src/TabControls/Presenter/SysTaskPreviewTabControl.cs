/*
 * Inherits everything from SysPreviewTabControlPresenter and adds no behavior of its own.
 */
namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysTaskPreviewTabControl : SysPreviewTabControlPresenter
    {
        #region Constructor
        public SysTaskPreviewTabControl()
        {

        }
        #endregion
    }
}
