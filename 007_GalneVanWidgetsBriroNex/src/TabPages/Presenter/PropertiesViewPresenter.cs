using System;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter to handle the properties
    /// </summary>
    internal class PropertiesViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Replaced by the runtime type name in the constructor; this literal is used only if that
        /// fails.
        /// </summary>
        string CLASS_NAME = "PropertiesViewPresenter";
        public PropertiesViewPresenter()
            : base()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Returns properties object
        /// </summary>
        /// <param name="p_objectToView">properties created by the caller</param>
        /// <returns>Properties view object to fill in the details box</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // Stays null, so the properties tab always receives null as its view details.
            ViewDetails viewDetails = null;
            try
            { 
                 
            }
            finally
            {
                // Assigning null here does not affect the caller.
                p_objectToView = null;
            }
            return viewDetails;
        }
    }
}
