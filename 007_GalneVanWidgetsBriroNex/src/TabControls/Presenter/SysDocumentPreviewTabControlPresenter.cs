/*
 * Previews either a DocumentItem or an Attachment and loads whatever the object refers to into the
 * selected tab. For mail-style view presenters, an attachment resolves through GetItem to a mail
 * or an appointment, while a DocumentItem is loaded directly. The calendar view presenter only
 * receives an appointment resolved from an attachment, or null. CompareObjects casts both objects
 * to DocumentItem, so change detection in SetObjectToView works on document IDs.
 */
using TORTEZA.SysMessagingItems;
using System;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysDocumentPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        #region Member Variables
        /// <summary>
        /// Replaced in the constructor by the runtime type name so that logged errors name the
        /// actual class.
        /// </summary>
        private String CLASS_NAME = "SysDocumentPreviewTabControlPresenter";
        #endregion

        #region constructor

        public SysDocumentPreviewTabControlPresenter()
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
        /// Dispatch is on the runtime type of the view's presenter, checked by exact type equality.
        /// A subclass of a listed presenter therefore falls through to the base behavior.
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

                        // An attachment is resolved by its item type. An Attachment whose ID is
                        // null goes on to the DocumentItem test below.
                        if (ObjectToView is Attachment && (ObjectToView as Attachment).Attachment_ID != null)
                        {
                            switch ((ObjectToView as Attachment).Attachment_ID.m_objItemType)
                            {
                                case IPMClassType.mail:

                                    oMailItem = (Mail)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                                    p_argument.LoadView(oMailItem);
                                    break;

                                case IPMClassType.calendar:

                                    oCalItem = (AppointmentItem)GetItem((ObjectToView as Attachment).Attachment_ID.m_objItemID);
                                    p_argument.LoadView(oCalItem);
                                    break;
                            }
                        }
                        else if (ObjectToView is DocumentItem)
                        {
                            // A document is passed to the view as it is, with no lookup through
                            // GetItem.
                            DocumentItem oDocItem = (DocumentItem)ObjectToView;
                            p_argument.LoadView(oDocItem);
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
                        // For a DocumentItem, currentItem stays null, and LoadView is still called
                        // with null.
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
        /// An argument that is not a DocumentItem makes the cast throw; the exception is logged and
        /// false is returned, which SetObjectToView treats as a change. Two documents match when
        /// both Doc_ID values give equal strings from GetUniqueDocumentId.
        /// </summary>
        protected override Boolean CompareObjects(object p_currentObject, object p_newObject)
        {
            String l_strFunctionName = "CompareObjects";
            Boolean l_blnResult = false;
            DocumentItem oDocCurrent = null;
            DocumentItem oDocNew = null;
            String strCurrentId = null;
            String strNewId = null;
            try
            {
                oDocCurrent = (DocumentItem)p_currentObject;
                oDocNew = (DocumentItem)p_newObject;

                // Two nulls count as no change.
                if (oDocCurrent == null && oDocNew == null)
                {
                    l_blnResult = true;
                }

                if (oDocCurrent != null && oDocNew != null)
                {
                    if (oDocCurrent.Doc_ID != null && oDocNew.Doc_ID != null)
                    {
                        strCurrentId = oDocCurrent.Doc_ID.GetUniqueDocumentId();
                        strNewId = oDocNew.Doc_ID.GetUniqueDocumentId();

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
                // Clearing by-value parameters and locals leaves the caller's variables untouched.
                p_currentObject = null;
                p_newObject = null;
                oDocCurrent = null;
                oDocNew = null;
                strCurrentId = null;
                strNewId = null;
            }

            return l_blnResult;
        }

        #endregion
    }
}
