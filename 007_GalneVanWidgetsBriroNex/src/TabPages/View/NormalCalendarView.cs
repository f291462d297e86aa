/*
 * Displays a calendar item in a hosted detail calendar control, which it clears and refills on
 * each load together with the view's current highlight tokens. It also answers the control's
 * requests for attachment bytes by fetching the item through the base view's request callback.
 * Failures are logged through MainUserControl and show up as a false result or as null data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using SysPreviewControls.UserControls.Task;
using SelriVel.UI.MailPreview;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class NormalCalendarView : ViewUserControl
    {
        private const string CLASS_NAME = "NormalCalendarView";
        public NormalCalendarView()
        {
            InitializeComponent();
            // Whether the tag list shows is read from MessageClass.ShowTagListInContrl once, at
            // construction.
            calendarsViewUserControl1.IsTagListShow = MessageClass.ShowTagListInContrl;
        }

        protected override void createPresenter()
        {
            ObjViewPresenter = new NormalCalendarViewPresenter();
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool blnResults = false;
            Dictionary<string, HighlightTokens[]> dicHighlightToken = null;
            try
            {
                SetNoPreviewImage();
                // If the calendar control is no longer among Controls, it is added back so the
                // load has a visible control to fill.
                if (!Controls.Contains(calendarsViewUserControl1))
                {
                    Controls.Add(calendarsViewUserControl1);
                }
                calendarsViewUserControl1.ClearValues();
                dicHighlightToken = GetHighlightToken();
                calendarsViewUserControl1.AssignValues(p_viewDetails, dicHighlightToken);
                // Success means AssignValues returned without throwing; any exception leaves the
                // result false.
                blnResults = true;
                return blnResults;
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", Ex);
                return blnResults;
            }
            finally
            {
                p_viewDetails = null;
            }
        }

        /// <summary>
        /// Clears the calendar before the base reset and, unlike the contact and task views, does
        /// not marshal to the UI thread.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                calendarsViewUserControl1.ClearValues();
                base.ResetControl();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", Ex);
            }
        }

        /// <summary>
        /// Serves the calendar control's request for attachment bytes: m_OnRequestItem fetches the
        /// item for the ID, and it must be an Attachment; a wrong type or a null result is logged
        /// and null is returned.
        /// </summary>
        private byte[] calendarsViewUserControl1_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            try
            {
                return ((Attachment)m_OnRequestItem(SelectedAttachmentID)).AsArray;
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "calendarsViewUserControl1_EventGetSelectedAttachmentData", Ex);
            }
            return null;
        }

        #region DISPOSE
        protected void DisposeMembers()
        {
            try
            {
                if (calendarsViewUserControl1 != null) { calendarsViewUserControl1.Dispose(); }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }
        /// <summary>
        /// Disposes the designer components, then the calendar control, then the base control,
        /// logging a failure in the middle step.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
