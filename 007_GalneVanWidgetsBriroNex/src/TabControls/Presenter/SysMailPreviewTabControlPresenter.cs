/*
 * Previews mail items and replaces only the comparison that SetObjectToView uses to decide whether
 * the viewed mail changed. Tab loading comes from the base class. Two mails match when both
 * m_objMail_ID values give equal GetUniqueID strings. If MessageClass.ShowTagListInContrl is set,
 * their tag lists must also hold the same tags.
 */
using System;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysMailPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        #region Member Variables
        /// <summary>
        /// Overwritten in the constructor with the runtime type name, which log entries use.
        /// </summary>
        private String CLASS_NAME = "SysMailPreviewTabControlPresenter";
        #endregion

        #region Costructor
        public SysMailPreviewTabControlPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// A non-Mail argument makes the cast throw. The exception is logged and false is returned,
        /// which the base treats as a new object and reloads.
        /// </summary>
        protected override Boolean CompareObjects(object p_currentObject, object p_newObject)
        {
            String l_strFunctionName = "CompareObjects";
            Boolean l_blnResult = false;
            TORTEZA.SysMessagingItems.Mail oMailCurrent = null;
            TORTEZA.SysMessagingItems.Mail oMailNew = null;
            String strCurrentId = null;
            String strNewId = null;
            try
            {
                oMailCurrent = (TORTEZA.SysMessagingItems.Mail)p_currentObject;
                oMailNew = (TORTEZA.SysMessagingItems.Mail)p_newObject;

                // Two nulls count as the same; the tag check then does not run because it needs
                // both mails.
                if (oMailCurrent == null && oMailNew == null)
                {
                    l_blnResult = true;
                }

                if (oMailCurrent != null && oMailNew != null)
                {
                    if (oMailCurrent.m_objMail_ID != null && oMailNew.m_objMail_ID != null)
                    {
                        strCurrentId = oMailCurrent.m_objMail_ID.GetUniqueID();
                        strNewId = oMailNew.m_objMail_ID.GetUniqueID();

                        if (String.Compare(strCurrentId, strNewId) == 0)
                        {
                            l_blnResult = true;
                        }
                    }
                }
                // Runs only once the IDs have matched. Example: current {Red, Blue} and new {Blue,
                // Red} stay equal, while new {Red} differs by count and gives false without
                // entering the loop.
                if (MessageClass.ShowTagListInContrl)
                {
                    if (l_blnResult && oMailCurrent != null && oMailNew != null)
                    {
                        if (oMailNew.m_TagList.Count == oMailCurrent.m_TagList.Count)
                        {
                            foreach(String tag in oMailCurrent.m_TagList)
                            {
                                if(oMailNew.m_TagList.Contains(tag))
                                    l_blnResult = true;
                                else
                                {
                                    l_blnResult = false;
                                    break;
                                }
                            }
                        }
                        else
                            l_blnResult = false;
                    }
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFunctionName, exception);
            }
            finally
            {
                // Nulling by-value parameters and locals here does not change the caller's
                // references.
                p_currentObject = null;
                p_newObject = null;
                oMailCurrent = null;
                oMailNew = null;
                strCurrentId = null;
                strNewId = null;
            }

            return l_blnResult;
        }
        #endregion
    }
}
