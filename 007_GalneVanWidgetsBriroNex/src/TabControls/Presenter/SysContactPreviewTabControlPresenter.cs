/*
 * Adds no behavior to SysPreviewTabControlPresenter, so comparison and tab loading follow the
 * base.
 */
namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysContactPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        #region Costructor
        public SysContactPreviewTabControlPresenter()
        {
            
        }
        #endregion
    }
}
