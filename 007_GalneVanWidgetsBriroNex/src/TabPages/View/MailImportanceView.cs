/*
 * Shows a read-only, virtual-mode grid listing reviewer names and vote images for one mail item.
 * The constructor builds the two columns through a presenter, and OnLanguageChanged later finds
 * them again under the same names. The view fetches no data itself: LoadViewDetails raises
 * GetMailImportanceDTEvent with the mail's unique ID and gives the returned DataTable to the grid
 * as its virtual data source, so nothing loads until the owner subscribes. Methods that touch the
 * grid from another thread re-invoke themselves on the control's thread first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using Logger;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class MailImportanceView : ViewUserControl
    {

        #region "Constants"

        /// <summary>
        /// Grid column names used as keys: the constructor creates the columns under these names
        /// and OnLanguageChanged looks them up by the same strings, so both stay in step when one
        /// changes here.
        /// </summary>
        private class ColumnNames
        {
            internal const string ReviewerName = "ReviewerName";
            internal const string Votes = "Votes";
        }
        #endregion

        #region "Private Variables"
        private const string CLASS_NAME = "MailImportance";

        readonly ExceptionLogger m_objLogFile = new ExceptionLogger(CLASS_NAME);

        /// <summary>
        /// Used only to build the grid columns; it is a separate instance from the presenter that
        /// createPresenter assigns to ObjViewPresenter.
        /// </summary>
        private MailImportancePresenter m_objMailImportancePresenter;
        
        #endregion
        #region "Constructor"

        public MailImportanceView()
        {
            try
            {
                InitializeComponent();
                m_objMailImportancePresenter = new MailImportancePresenter();
                // Columns can only be added once InitializeComponent has created the grid; a
                // failure here is logged with the class label standing in as the method name.
                AddColumnsToDataGridView(ref sysDataGridView_MailImportance);
            }
            catch (Exception ex) { m_objLogFile.LogError(CLASS_NAME, CLASS_NAME, ex); }
        }

        #endregion
        #region "Overridden Methods"
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new MailImportancePresenter();
            }
            catch (Exception ex) { m_objLogFile.LogError(CLASS_NAME, "createPresenter", ex); }
        }

        /// <summary>
        /// Returns true only when details are given and an owner has subscribed to
        /// GetMailImportanceDTEvent; with no subscriber it returns false without logging, and an
        /// argument that is not a Mail fails the cast and is logged.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool result = false;
            try
            {
                if (p_viewDetails != null)
                {
                    if (GetMailImportanceDTEvent != null)
                    {
                        Mail objMailMessage = (Mail)p_viewDetails;
                        // The owner supplies the table for this mail's unique ID; if several
                        // handlers are subscribed, the delegate call returns the last handler's
                        // table.
                        DataTable dtMailImportance = GetMailImportanceDTEvent(objMailMessage.m_objMail_ID.GetUniqueID());
                        sysDataGridView_MailImportance.SetVirtualDataSource(dtMailImportance);
                        result = true;
                    }
                }
                else
                {
                    m_objLogFile.LogError(CLASS_NAME, "LoadViewDetails", "p_viewDetails is null.");
                }
            }
            catch(Exception ex)
            { 
                m_objLogFile.LogError(CLASS_NAME, "LoadViewDetails", ex); }
            return result;
        }

        #endregion
        #region "Private Methods"
        private void AddColumnsToDataGridView(ref SysDataGridView p_SysDataGridView)
        {

            try
            {
                // Reviewer name becomes a text column and votes an image column; the image type is
                // what the RowsAdded handler checks before clearing the column's null value.
                m_objMailImportancePresenter.AddColumnsToDataGridView(ColumnNames.ReviewerName, ResourceFetcher.MailImportanceGridColDispNames.REVIEWER_NAME, true,
                                                                  MailImportancePresenter.ColumnType.TextBox, ref sysDataGridView_MailImportance);
                m_objMailImportancePresenter.AddColumnsToDataGridView(ColumnNames.Votes, ResourceFetcher.MailImportanceGridColDispNames.VOTES, true,
                                                                  MailImportancePresenter.ColumnType.Image, ref sysDataGridView_MailImportance);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddColumnsToDataGridView", ex);
            }
        }

        #region LANGUAGE CHANGE
        internal override void OnLanguageChanged()
        {
            try
            {
                // When called off the UI thread, the method re-invokes itself synchronously on the
                // control's thread and returns.
                if (InvokeRequired)
                {
                    Invoke(new NoParamDelegate(OnLanguageChanged));
                    return;
                }
                // A missing column makes the name lookup return null, and the resulting exception
                // is logged through MainUserControl rather than m_objLogFile.
                sysDataGridView_MailImportance.Columns[ColumnNames.ReviewerName].HeaderText = ResourceFetcher.MailImportanceGridColDispNames.REVIEWER_NAME;
                sysDataGridView_MailImportance.Columns[ColumnNames.Votes].HeaderText = ResourceFetcher.MailImportanceGridColDispNames.VOTES;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
        }
        #endregion
        #region RESET PREVIEW
        internal override void ResetControl()
        {
            try
            { 
                 if (InvokeRequired)
                {
                     Invoke(new NoParamDelegate(ResetControl));
                     return;
                }
                 // Only rows are removed; the columns built in the constructor remain for the next
                 // load.
                 sysDataGridView_MailImportance.Rows.Clear(); 
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        #endregion
        #endregion

        private delegate void NoParamDelegate();

        /// <summary>
        /// The owner subscribes to this to supply the importance table for a mail ID;
        /// LoadViewDetails is the only place that raises it.
        /// </summary>
        internal delegate DataTable GetMailImportanceDTDelegate(object p_MailID); // event handler declaration
        internal event GetMailImportanceDTDelegate GetMailImportanceDTEvent;

        private delegate void DataGridViewRowAddedDelegate( object sender, DataGridViewRowsAddedEventArgs e);

        /// <summary>
        /// Runs after each batch of added rows and sets the Votes column's NullValue to null, so a
        /// row without a vote image shows an empty cell instead of the grid's default placeholder
        /// image.
        /// </summary>
        private void sysDataGridView_MailImportance_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DataGridViewRowAddedDelegate(sysDataGridView_MailImportance_RowsAdded), new object[] { sender, e });
                return;
            }
            if (sysDataGridView_MailImportance.Columns[ColumnNames.Votes] != null && sysDataGridView_MailImportance.Columns[ColumnNames.Votes] is DataGridViewImageColumn)
            {
                (sysDataGridView_MailImportance.Columns[ColumnNames.Votes] as DataGridViewImageColumn).DefaultCellStyle.NullValue = null;
            }  
        }

        #region DISPOSE
        protected void DisposeMembers()
        {
            try
            {
                if (sysDataGridView_MailImportance != null) { sysDataGridView_MailImportance.Dispose(); }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);

            }
        }
        /// <summary>
        /// Disposes the designer components, then the grid through DisposeMembers, then the base
        /// control; a failure in the grid step is logged so base.Dispose still runs.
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
