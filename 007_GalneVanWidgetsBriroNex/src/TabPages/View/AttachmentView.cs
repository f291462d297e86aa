/*
 * Shows a grid of attachments in the first panel of a split container and previews the selected
 * attachment in the embedded NormalAttachmentViewObj in the second panel. LoadViewDetails takes a
 * ready-made SysDataGridView, fixes its column sizes, hooks click and tooltip handlers, docks it
 * into Panel1 and previews row 0 at once. Each preview goes through GetAttachmentObjForPrev, which
 * reads the AttachmentID stored in the row, asks the AttachmentViewPresenter for the item and
 * passes it to CallLoadView, which moves to the UI thread before loading. Processing events from
 * the preview are relayed to the base class and lock the grid while they run.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using GalneVan.Tools;
using TORTEZA.SysMessagingItems;
using SelriVel.UI.MailPreview;

using GalneVan.Tools.SysDataGridView;
using PrinoVex.Gadgets;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class AttachmentView : ViewUserControl
    {
        #region Fields

        /// <summary>
        /// Name used as the source in error logs; the constructor replaces it with the runtime type
        /// name, so a derived class logs under its own name.
        /// </summary>
        String CLASS_NAME = "AttachmentView";
        /// <summary>
        /// Grid handed in by the caller through LoadViewDetails; null before the first load and
        /// after DisposeMembers, which is why OnLanguageChanged returns early while it is null.
        /// </summary>
        private SysDataGridView m_objAttachGridView = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Public Default Constructor
        /// </summary>
        public AttachmentView()
        {
            // Errors while building the control are logged rather than thrown, so a failed
            // InitializeComponent leaves a partly built control instead of stopping the caller.
            try
            {
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", objException);
            }
        }

        #endregion

        /// <summary>
        /// To create object of Presenter.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                // The presenter must be an AttachmentViewPresenter, because
                // GetAttachmentObjForPrev casts ObjViewPresenter to that type before asking it for
                // items.
                ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.AttachmentViewPresenter();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", objException);
            }
        }

        /// <summary>
        /// To reset the controls
        /// </summary>
        internal override void ResetControl()
        {
            String sMethodName = String.Empty;
            try
            {
                base.ResetControl();
                // Hiding the split container hides both the grid and the preview together;
                // LoadViewDetails makes it visible again once a grid arrives.
                m_nonFlickerSplitContainer.Visible = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// To load the view details,
        /// Return true if successfully loaded.
        /// </summary>
        /// <param name="p_viewDetails"></param>
        /// <returns></returns>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool bStatus = false;
            try
            {
                // Shows the no-preview image before the input is checked, so even a null input
                // leaves that image in place.
                SetNoPreviewImage();
                // With no grid to show, the whole container is hidden and the method returns
                // false.
                if (p_viewDetails == null)
                {
                    m_nonFlickerSplitContainer.Visible = false;
                    return bStatus;
                }

                // Any input other than a SysDataGridView throws an InvalidCastException here,
                // which the catch below logs, leaving the container as it was.
                m_objAttachGridView = (SysDataGridView)p_viewDetails;
                m_objAttachGridView.Dock = DockStyle.Fill;
                m_objAttachGridView.BorderStyle = BorderStyle.None;
                // The icon column is fixed at 15 pixels and the name column takes whatever width
                // is left, so only the name column grows with the control.
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Width = 15;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Each column is locked against user resizing so the widths set above hold.
                for (int iColIndex = 0; iColIndex < m_objAttachGridView.Columns.Count; iColIndex++)
                {
                    //Added to keep the column width same width
                    m_objAttachGridView.Columns[iColIndex].Resizable = DataGridViewTriState.False;
                }                
                // Every cell click on the supplied grid goes to GetAttachmentObjForPrev; clicks on
                // a header arrive with RowIndex -1 and are ignored there.
                m_objAttachGridView.CellClick += new DataGridViewCellEventHandler(m_objAttachGridView_CellClick);
                // Removes any grid placed by an earlier load so Panel1 only ever holds the grid
                // now being shown.
                m_nonFlickerSplitContainer.Panel1.Controls.Clear();
                m_nonFlickerSplitContainer.Panel1.Controls.Add(m_objAttachGridView);
                m_nonFlickerSplitContainer.Visible = true;
                // Pending window messages are processed so the newly added grid is laid out and
                // painted before the first preview is fetched.
                Application.DoEvents();               

                // A synthetic click on row 0, column 0 previews the first attachment at once;
                // sender is passed as null because GetAttachmentObjForPrev does not read it. If
                // the grid has no rows, the failure is caught and logged inside
                // GetAttachmentObjForPrev, so loading still goes on.
                GetAttachmentObjForPrev(null, new DataGridViewCellEventArgs(0, 0)); //Added to Load the First Attachment Automatically
                this.Enabled = true;
                m_objAttachGridView.ShowCellToolTips = true;
                m_objAttachGridView.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(m_objAttachGridView_CellToolTipTextNeeded);

            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", objException);
            }
            return bStatus;
        }

        /// <summary>
        /// Shows the full text of a cell as its tooltip, which helps for the fixed-width columns
        /// whose text may be cut off; Convert.ToString turns a null cell value into an empty
        /// string.
        /// </summary>
        private void m_objAttachGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Negative indexes belong to the column header row or the row header column, which
            // have no data cell to read.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                e.ToolTipText = Convert.ToString(m_objAttachGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
        }

        /// <summary>
        /// Refresh the Language of particular MainControl.
        /// </summary>
        internal override void OnLanguageChanged()
        {
            try
            {
                // Before any grid has been loaded there are no headers to translate.
                if (m_objAttachGridView == null) return;
                // Only these four column headers are re-read from the resources; the icon and ID
                // columns keep whatever header they already have.
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE;
             
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", objException);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Forwards an item request to the base class's m_OnRequestItem; on an exception it logs
        /// and returns null.
        /// </summary>
        private object AttachmentView_OnRequestItem(object p_itemID)
        {
            String sMethodName = "AttachmentView_OnRequestItem";
            object objAttachment = null;
            try
            {
                objAttachment = m_OnRequestItem(p_itemID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
            return objAttachment;
        }

        /// <summary>
        /// Clicks are routed through the same method LoadViewDetails uses for the first row, so a
        /// click and the automatic first preview behave alike.
        /// </summary>
        private void m_objAttachGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            String sMethodName = "m_objAttachGridView_CellClick";
            try
            {
                GetAttachmentObjForPrev(sender, e);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// To get the attachment object and initializing the attachment control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="p_e"></param>
        internal void GetAttachmentObjForPrev(object sender, DataGridViewCellEventArgs p_e)
        {
            AttachmentID objAttachmentID = null;
            GalneVan.Widgets.BriroNex.TabPages.Presenter.AttachmentViewPresenter objviewpresenter = null;
            object objAttachment = null;
            try
            {
                // A RowIndex of -1 comes from a header click, which selects no attachment.
                if (p_e.RowIndex == -1)
                {
                    //New data is about to comes up.
                    return;
                }

                // Each row keeps its AttachmentID object in the ID column, and that object is what
                // the presenter needs to fetch the attachment.
                objAttachmentID = (AttachmentID)m_objAttachGridView.Rows[p_e.RowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value;
                objviewpresenter = (GalneVan.Widgets.BriroNex.TabPages.Presenter.AttachmentViewPresenter)ObjViewPresenter;
                if (objAttachmentID != null)
                {
                    // objAttachment stays null when the row has no ID, and CallLoadView then
                    // resets the preview instead of loading one.
                    objAttachment = objviewpresenter.GetItems(objAttachmentID);
                }
                // The preview is loaded only when the attachment's item sits in the currently
                // selected folder; for example, if CommanMessageClasss.SelectedFolderID is "F1"
                // and the row's item folder ID is also "F1", the attachment is shown.
                if (objAttachmentID.m_objItemID != null && CommanMessageClasss.SelectedFolderID == objAttachmentID.m_objItemID.m_objFolderID.m_strFolderID)
                {
                    CallLoadView(objAttachment);
                }
                else if (objAttachmentID.m_objItemID == null && objAttachmentID.m_strAttachmentID.Contains("Attachment"))
                {
                    CallLoadView(objAttachment);
                }
                else
                {
                    // In every other case all grid rows are cleared, and DoEvents lets the now
                    // empty grid repaint at once.
                    m_objAttachGridView.Rows.Clear();
                    Application.DoEvents();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "m_objBgWorkerFilePreviewThread_DoWork", objException);
            }
            finally
            {
                objAttachmentID = null;
            }
        }

        /// <summary>
        /// Signature matches CallLoadView so that Invoke can call the same method again on the UI
        /// thread.
        /// </summary>
        internal delegate void OnLoadAttachPreview(object p_itemID);
        internal void CallLoadView(object p_objItem)
        {
            String sMethodName = "CallLoadView";
            Attachment objAttachment = null;
            try
            {
                // When the call comes from another thread, Invoke runs this method again on the UI
                // thread and waits for it; the first call then returns, so the work is done only
                // once.
                if (InvokeRequired)
                {
                    this.Invoke(new OnLoadAttachPreview(CallLoadView), new object[] { p_objItem });
                    return;
                }
                // A non-null item must be an Attachment, otherwise the cast throws and is logged;
                // a null item clears the preview.
                if (p_objItem != null)
                {
                    objAttachment = (Attachment)p_objItem;
                    NormalAttachmentViewObj.LoadView(objAttachment);
                }
                else
                {
                    NormalAttachmentViewObj.ResetControl();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
        }


        /// <summary>
        /// Ends the processing indicator through the base class, then allows the grid again so the
        /// user can pick another attachment.
        /// </summary>
        private void NormalAttachmentViewObj_OnHideProcessing()
        {
            String sMethodName = "NormalAttachmentViewObj_OnHideProcessing";
            try
            {
                m_HideProcessing();
                m_objAttachGridView.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// The grid is disabled while the preview is working, so no other attachment can be
        /// selected until the hide event enables it again.
        /// </summary>
        private void NormalAttachmentViewObj_OnShowProcessing()
        {
            String sMethodName = "NormalAttachmentViewObj_OnShowProcessing";
            try
            {
                m_ShowProcessing();
                m_objAttachGridView.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Passes the path of a file created by the preview on to the base class's
        /// ObjViewPresenter_OnFileCreated handler.
        /// </summary>
        private void NormalAttachmentViewObj_OnFileCreated(string p_filePath)
        {
            String sMethodName = "NormalAttachmentViewObj_OnFileCreated";
            try
            {
                ObjViewPresenter_OnFileCreated(p_filePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, sMethodName, ex);
            }
        }

        #region Dispose
        /// <summary>
        /// To Dispose the members.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // Each member is disposed and then set to null, so a second call finds nulls and
                // does nothing.
                if (m_objAttachGridView != null)
                {
                    m_objAttachGridView.Dispose();
                    m_objAttachGridView = null;
                }

                if (m_nonFlickerSplitContainer != null)
                {
                    m_nonFlickerSplitContainer.Dispose();
                    m_nonFlickerSplitContainer = null;
                }

                if (NormalAttachmentViewObj != null)
                {
                    NormalAttachmentViewObj.Dispose();
                    NormalAttachmentViewObj = null;
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", objException);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components go first, then this view's members, then the base class; an
            // error in DisposeMembers is logged so that base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", objException);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
