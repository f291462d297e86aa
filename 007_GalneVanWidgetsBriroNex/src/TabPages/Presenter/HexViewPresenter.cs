/*
 * Passes its argument through as a string, so a path string given to InitViewDetails comes back
 * unchanged.
 */
using System;
using GalneVan.Widgets.BriroNex;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class HexViewPresenter : ViewPresenter
    {
        string CLASS_NAME = "HexViewPresenter";

        public HexViewPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excep);
            }
        }

        internal override object InitViewDetails(object p_objectToView)
        {
            string ByteArrayFilePath = string.Empty;
            try
            {
                // Convert.ToString turns null into an empty string and any other object into the
                // result of its ToString.
                ByteArrayFilePath = Convert.ToString(p_objectToView);
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excep);
            }
            finally
            {
                p_objectToView = null;
            }
            return ByteArrayFilePath;
        }
    }
}
