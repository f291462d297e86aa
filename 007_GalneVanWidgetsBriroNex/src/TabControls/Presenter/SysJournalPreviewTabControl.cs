/*
 * Adds no behavior to SysPreviewTabControlPresenter; comparison and tab loading are inherited
 * unchanged.
 */
namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysJournalPreviewTabControl : SysPreviewTabControlPresenter
    {
        #region Constructor
        public SysJournalPreviewTabControl()
        {
            
        }
        #endregion
    }
}
