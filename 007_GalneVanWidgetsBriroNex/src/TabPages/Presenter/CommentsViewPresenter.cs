/*
 * Supplies the comments HTML by asking a subscriber of OnGetComments for it. The object passed to
 * InitViewDetails is not used.
 */
using System;
using GalneVan.Widgets.BriroNex;
using static GalneVan.MessageClass;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class CommentsViewPresenter : ViewPresenter
    {
        string CLASS_NAME = "CommentsViewPresenter";
        /// <summary>
        /// Handlers return the HTML to show. With several subscribers, invoking the delegate yields
        /// only the last handler's result.
        /// </summary>
        public delegate string GetComments();
        public event GetComments OnGetComments;

        public CommentsViewPresenter()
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
            try
            {
                // When there is no subscriber, or a handler throws, the result stays an empty
                // string.
                if (OnGetComments != null)
                {
                    html = OnGetComments();
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excep);
            }
            finally
            {
                p_objectToView = null;
            }
            return html;
        }
    }
}
