/*
 * Returns the HTML to show for a mail: the HTMLBody text when it has content, and otherwise the
 * HTML that the base class's GetHtmlBodyFromByteArr produces from the mail.
 */
using System;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.BriroNex;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class HTMLViewPresenter : MailViewPresenter
    {
        string CLASS_NAME = "HexViewPresenter";

        public HTMLViewPresenter()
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
            string html = string.Empty;
            Mail objItemToPreview = null;
            try
            {
                // An argument that is not a Mail throws InvalidCastException, which is logged, and
                // a null argument skips the lookup; both cases return an empty string.
                objItemToPreview = (Mail)p_objectToView;
                if (objItemToPreview != null)
                {
                    // An empty HTMLBody is treated like a missing one and falls through to the
                    // byte-array path.
                    if (!string.IsNullOrEmpty(objItemToPreview.HTMLBody))
                    {
                        html = objItemToPreview.HTMLBody;
                    }
                    else
                    {
                        html = GetHtmlBodyFromByteArr(objItemToPreview);
                    }

                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excep);
            }
            finally
            {
                p_objectToView = null;
                objItemToPreview = null;
            }
            return html;
        }
    }
}
