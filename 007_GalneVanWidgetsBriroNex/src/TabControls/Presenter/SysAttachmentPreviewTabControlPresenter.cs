/*
 * Drives preview tabs when the viewed object is an Attachment. It resolves the item the attachment
 * refers to through GetItem, which raises the base class's OnRequestItem event, and passes that
 * item to the selected tab's view. OnTabSelected picks what to load from the runtime type of the
 * tab's view presenter. CompareObjects lets the base SetObjectToView skip the reload and file
 * cleanup when the same attachment is set again. Errors at each level are logged through
 * MainUserControl.LogError instead of being thrown.
 */
using TORTEZA.SysMessagingItems;
using System;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysAttachmentPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        #region Member Variables
        /// <summary>
        /// Replaced in the constructor by the runtime type name, so log entries name the actual
        /// class.
        /// </summary>
        private String CLASS_NAME = "SysAttachmentPreviewTabControlPresenter";
        #endregion

        #region constructor

        public SysAttachmentPreviewTabControlPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch(Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Mail-style presenters get the mail or appointment the attachment points to, and the
        /// calendar presenter gets an appointment or null. Any other presenter falls back to the
        /// base, which loads ObjectToView itself.
        /// </summary>
        public override void OnTabSelected(ViewUserControl p_argument)
        {
            try
            {
                Type oType = p_argument.ObjViewPresenter.GetType();
                if (oType == typeof(MailPropertyViewPresenter) ||
                    oType == typeof(NormalMailViewPresenter) ||
                    oType == typeof(MailHexViewPresenter) ||
                    oType == typeof(HierarchicalViewPresenter))
                {
                    try
                    {
                        Mail oMailItem = null;
                        AppointmentItem oCalItem = null;

                        // Anything other than an Attachment with a non-null ID loads nothing in
                        // this branch, and LoadView is not called.
                        if (ObjectToView is Attachment && (ObjectToView as Attachment).Attachment_ID != null)
                        {
                            // Only the mail and calendar item types are handled, and other types
                            // load nothing. When no handler is subscribed, GetItem returns null,
                            // and that null is passed to LoadView.
                            switch ((ObjectToView as Attachment).Attachment_ID.m_objItemType)
                            {
                                case IPMClassType.mail:

                                    // The cast throws if the handler returns something other than
                                    // a Mail; the catch below logs it.
                                    oMailItem = (Mail)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                                    p_argument.LoadView(oMailItem);
                                    break;

                                case IPMClassType.calendar:

                                    oCalItem = (AppointmentItem)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                                    p_argument.LoadView(oCalItem);
                                    break;
                            }
                        }

                    }
                    catch(Exception Exception)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnTabSelected", Exception);
                    }
                }
                else if (oType == typeof(NormalCalendarViewPresenter))
                {
                    AppointmentItem currentItem = null;
                    try
                    {
                        // Unlike the branch above, LoadView is still called here, with null, when
                        // the object is not an attachment with an ID.
                        if (ObjectToView is Attachment && (ObjectToView as Attachment).Attachment_ID != null)
                        {
                            currentItem = (AppointmentItem)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                        }
                        p_argument.LoadView(currentItem);
                    }
                    catch (Exception exception)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exception);
                    }
                }
                else
                    base.OnTabSelected(p_argument);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exception);
            }
        }



        /// <summary>
        /// Two nulls match, and two attachments match when both have IDs whose GetUniqueID strings
        /// are equal under String.Compare. One null, a missing ID, or a non-Attachment argument
        /// whose cast throws yields false, which SetObjectToView treats as a change.
        /// </summary>
        protected override Boolean CompareObjects(object p_currentObject, object p_newObject)
        {
            String l_strFunctionName = "CompareObjects";
            Boolean l_blnResult = false;
            Attachment currentObj = null;
            Attachment newObj = null;
            String strCurrentId = null;
            String strNewId = null;

            try
            {
                currentObj = (Attachment)p_currentObject;
                newObj = (Attachment)p_newObject;

                if (currentObj == null && newObj == null)
                {
                    l_blnResult = true;
                }

                if (currentObj != null && newObj != null)
                {
                    if (currentObj.Attachment_ID != null && newObj.Attachment_ID != null)
                    {
                        strCurrentId = currentObj.Attachment_ID.GetUniqueID();
                        strNewId = newObj.Attachment_ID.GetUniqueID();

                        if (String.Compare(strCurrentId, strNewId) == 0)
                        {
                            l_blnResult = true;
                        }
                    }
                }
            }
            catch (Exception Exception)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFunctionName, Exception);
            }
            finally
            {
                // Nulling these locals and by-value parameters does not affect the caller's
                // references.
                p_currentObject = null;
                p_newObject = null;
                currentObj = null;
                newObj = null;
                strCurrentId = null;
                strNewId = null;
            }

            return l_blnResult;
        }

        #endregion
    }
}
