/*
 * Returns the mail's raw RTF text as a plain string instead of a view-details object. A null
 * argument or a mail without RTF gives an empty string. A non-Mail argument makes the cast throw;
 * the error is logged and an empty string is returned.
 */
using System;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// RTF View presenter
    /// </summary>
    internal class RTFViewPresenter : MailViewPresenter
    {
        string CLASS_NAME = "RTFViewPresenter";
        public RTFViewPresenter()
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
        /// Returns RTF View details
        /// </summary>
        /// <param name="p_objectToView">Mail object which has to be viewd</param>
        /// <returns>Mail view details object</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // Starts as the empty string, so every path, including the catch, returns a non-null
            // string.
            string RTFBody = string.Empty;
            Mail mailToProcess = null;
            try
            {
                //Basic validations
                mailToProcess = (Mail)p_objectToView;
                //Validate
                if (mailToProcess != null && mailToProcess.RTFBody != null)
                {
                    RTFBody = mailToProcess.RTFBody;
                }

                // Returns the RTF text unchanged. Any parsing or display is left to whoever
                // receives the result.
                return RTFBody;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exc);
            }
            finally
            {
                p_objectToView = null;
                mailToProcess = null;
            }
            // Reached only after the catch has logged an exception. RTFBody still holds the empty
            // string here.
            return RTFBody;
        }
    }
}
