/*
 * Shows one folder's contacts in a read-only, virtual-mode grid that has a check box column and a
 * header check box. The header box checks or unchecks every row, and events hand contact IDs to
 * the host. Two tables are kept. m_objAllContactDT holds every contact. m_SelectedContactDT is a
 * filtered copy that SetContactOfSelectedFolder makes and binds to the grid, so each check box
 * change is written to both tables, matched by UniqueContactID. Init must build the columns before
 * it places the header check box and binds the grid. Methods that may run off the UI thread pass
 * themselves to the UI thread through Invoke before they touch controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;

using GalneVan.Tools.SysDataGridView;
using TORTEZA.SysMessagingItems;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


using SelriVel.UI.MailPreview;
namespace GalneVan.Widgets.BriroNex.Contacts
{
    public partial class ContactListView : UserControl
    {
        #region Attributes

        /// <summary>
        /// Passed as the class argument to every MainUserControl.LogError call in this class.
        /// </summary>
        private const string CLASS_NAME = "ContactListView";
        /// <summary>
        /// Fixed pixel width of grid column 0, which holds the 18-pixel header check box placed 5
        /// pixels in from the left edge.
        /// </summary>
        private int CheckBoxColumnWidth = 25 ;
        private int AttachImgColumnWidth =19;
        /// <summary>
        /// Set just before CheckUncheckOnlyTopCkBox changes m_chkBox.Checked in code. It tells
        /// m_chkBox_CheckedChanged that the change did not come from the user, so no mass update of
        /// all rows starts.
        /// </summary>
        private bool m_bCheckTopCkBoxIndirectly;
        /// <summary>
        /// Every contact across folders. Folder tables are made from it by filtering on
        /// FolderIDString, and check box state is mirrored into it so it survives a folder switch.
        /// </summary>
        private DataTable m_objAllContactDT;

        /// <summary>
        /// Table of the current folder that is bound to the grid. Because it is a copy, its rows
        /// are separate objects from those in m_objAllContactDT.
        /// </summary>
        private DataTable m_SelectedContactDT;
       
        /// <summary>
        /// Header check box laid over the column 0 header cell. It is disabled until UpdateGrid
        /// finds at least one row.
        /// </summary>
        private CheckBox m_chkBox;
        private ContextMenuStrip ObjContextMenu;
        
        /// <summary>
        /// Created at the end of Init and used by both AddContact overloads to fill a new row from
        /// a ContactItem.
        /// </summary>
        private ContactPresenter m_objPresent;

        #endregion

        #region Delegates
        /// <summary>
        /// Receives the ContactID cell value of a row, or null when the grid is empty. The
        /// double-click handler shows the returned object in a detail dialog.
        /// </summary>
        public delegate object  FetchContactObject(Object p_obj);

        public delegate void OnMouseRightCLick();
        public delegate void EnableOrDisableGridDelegate(bool Enable);
        /// <summary>
        /// Supplies highlight tokens that the double-click handler passes to the detail dialog
        /// along with the contact.
        /// </summary>
        public delegate Dictionary<string, HighlightTokens[]> OnGetHightlightTokenDelegate();

        public event FetchContactObject OnFetchingContact;
        public event OnGetHightlightTokenDelegate OnGetHightlightToken;
        public event OnMouseRightCLick e_OnMouseRightCLick;
        

        /// <summary>
        /// Delegate types used with Invoke so that a method can call itself again on the UI thread.
        /// </summary>
        internal delegate void UpdateUI();
        internal delegate void UpdateUIWithParam(Object p_obj);
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with an empty all-contacts table. Any failure during setup is logged and not
        /// rethrown, so the control can end up partly built.
        /// </summary>
        public ContactListView()
        {
            string strfunctionName = "ContactListView[default]";
            try
            {
                InitializeComponent();
                // Must be set before Init, because Init filters and clears tables through
                // SetContactOfSelectedFolder.
                m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();

                Init();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
        }
        /// <summary>
        /// Uses the caller's table as the all-contacts table, so later check box changes are
        /// written straight into that table.
        /// </summary>
        public ContactListView(DataTable p_objContactDT)
        {
            string strfunctionName = "ContactListView[Datatable]";
            try
            {
                InitializeComponent();
                m_objAllContactDT = p_objContactDT; ;
                Init();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
        }               


       
        #endregion
        #region Properties
        /// <summary>
        /// Gets the current folder table.
        /// </summary>
        public DataTable ContactDataTable
        {
            get { return m_SelectedContactDT; }
            set
            {
                // A new value is taken only when a folder table already exists. When there is
                // none, the incoming value is ignored and an empty contacts table is created.
                if (m_SelectedContactDT != null)
                    m_SelectedContactDT = value;
                else
                    m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();

            }

        }
        /// <summary>
        /// Same rule as ContactDataTable, applied to the all-contacts table.
        /// </summary>
        internal DataTable AllContactDataTable
        {
            get { return m_objAllContactDT; }
            set
            {
                if (m_objAllContactDT != null)
                    m_objAllContactDT = value;
                else
                    m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();

            }
        }

        /// <summary>
        /// Menu shown at the cursor on a right-click in the grid. When it is null, the right-click
        /// only selects the row and raises e_OnMouseRightCLick.
        /// </summary>
        public ContextMenuStrip Context_RightClick_Menu
        {
            get { return ObjContextMenu; }
            set { ObjContextMenu = value; }
        }
        #endregion
        #region Call back Functions

        /// <summary>
        /// Opens a modal detail dialog for the double-clicked row, using the object that the
        /// OnFetchingContact subscriber returns for the row's ContactID.
        /// </summary>
        private void sysDataGridContactView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string strFunctionName = "sysDataGridContactView_CellDoubleClick";
            Object p_objValue = null;
            Dictionary<string, SelriVel.UI.MailPreview.HighlightTokens[]> p_HighlightedKeys = null;
            try
            {
                #region Check Row Or Column Header Clicked

                // Column 0 is the check box column and a negative row index is the header row, so
                // neither opens the dialog.
                if ((e.ColumnIndex == 0) || (e.RowIndex < 0))
                    return;                               

                #endregion

                if (OnFetchingContact != null)
                    p_objValue = OnFetchingContact(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);

                // A null result, or no subscriber at all, means no dialog is shown.
                if (p_objValue!=null)
                {
                    var frmContact = new DetailContactControl();
                    // The tokens stay null when nobody supplies them, and AssignValues receives
                    // null.
                    if (OnGetHightlightToken != null)
                        p_HighlightedKeys = OnGetHightlightToken();                    
                    
                    frmContact.AssignValues(p_objValue, p_HighlightedKeys);
                    frmContact.ShowDialog();
                }


            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
            }
            finally
            {
                p_HighlightedKeys = null;
            }

        }

        /// <summary>
        /// Gives the grid input focus whenever the pointer enters it.
        /// </summary>
        private void sysDataGridContactView_MouseEnter(object sender, EventArgs e)
        {
            string strfunctionName = "sysDataGridContactView_MouseEnter";
            try
            {
                sysDataGridContactView.Focus();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
        }

        /// <summary>
        /// Handles a change of the header check box. Changes made by the user start a full check or
        /// uncheck of the folder's rows on a new thread. Changes made in code are only
        /// acknowledged.
        /// </summary>
        private void m_chkBox_CheckedChanged(object sender, EventArgs e)
        {
            string strfunctionName = "m_chkBox_CheckedChanged";
            Thread objThd = null;
            try
            {
                if (m_bCheckTopCkBoxIndirectly == false)
                {
                    // Disabled so the user cannot toggle it again while rows are still being
                    // updated. CheckAllCheckBox enables it again when it finishes.
                    EnableDisableTopCKBox(false);

                    // With no rows, no thread starts and the box stays disabled until UpdateGrid
                    // enables it again.
                    if ((m_SelectedContactDT != null) && (m_SelectedContactDT.Rows.Count > 0))
                    {
                        objThd = new Thread(CheckAllCheckBox);
                        objThd.Start();
                    }
                }
                else
                    m_bCheckTopCkBoxIndirectly = false;
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);

            }
        }

        /// <summary>
        /// Handles a click on a data cell. A check box cell writes its new value into the
        /// all-contacts table and syncs the header box. Any other cell raises OnFetchingContact
        /// with the row's ContactID and ignores the returned value.
        /// </summary>
        private void sysDataGridContactView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string strfunctionName = "sysDataGridContactView_CellClick";
            string strUniqueContactID = string.Empty;
            DataRow[] p_objDataRow = null;
            #region Check Row Or Column Header Clicked
            try
            {
                // Header clicks are ignored. The finally block still runs
                // EnableOrDisableGrid(true), which leaves the grid enabled.
                if (e.RowIndex < 0)
                    return;
                // Disables the grid while the click is processed. The finally block enables it
                // again, even after an error.
                EnableOrDisableGrid(false);
                if (e.ColumnIndex == 0)
                {
                    if (e.ColumnIndex == 0)
                    {
                        strUniqueContactID = Convert.ToString(sysDataGridContactView["UniqueContactID", e.RowIndex].Value);
                        // The folder table is a copy, so the matching row in the all-contacts
                        // table is found by UniqueContactID. EscapeFilterValue keeps quotes in the
                        // ID from breaking the filter string.
                        p_objDataRow = m_objAllContactDT.Select("UniqueContactID= '" + EscapeFilterValue(strUniqueContactID) + "'");
                        if (p_objDataRow.Length != 0)
                            p_objDataRow[0]["CheckBox"] = (bool)sysDataGridContactView["CheckBox", e.RowIndex].Value;

                        // Checks the header box if every row in the folder is now checked, and
                        // unchecks it otherwise.
                        CheckUncheckOnlyTopCkBox();

                    }
                }
                else
                {
                    if (OnFetchingContact != null)
                        OnFetchingContact(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
            finally
            {
                EnableOrDisableGrid(true);
            }
            #endregion

        }
        /// <summary>
        /// On a right-click, selects the clicked row and raises e_OnMouseRightCLick before showing
        /// the menu, so subscribers can act on that row first.
        /// </summary>
        private void sysDataGridContactView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string strFunctionName = "sysDataGridContactView_CellMouseClick";
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    sysDataGridContactView.Rows[e.RowIndex].Selected = true;
                    if (e_OnMouseRightCLick != null)
                        e_OnMouseRightCLick();
                    if (Context_RightClick_Menu != null)
                    {
                        Context_RightClick_Menu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                        Context_RightClick_Menu.Focus();
                    }

                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
            }
        }

        /// <summary>
        /// Re-applies the fixed widths of the two narrow columns after each resize of the grid.
        /// </summary>
        private void sysDataGridContactView_Resize(object sender, EventArgs e)
        {
            ResizeGridColumn();
        }
        #endregion
        #region Other Functions
        /// <summary>
        /// Builds the columns, adds the header check box, binds an empty folder table and creates
        /// the presenter, in that order. AddCheckBox needs the column 0 header to exist in order to
        /// find its rectangle.
        /// </summary>
        private void Init()
        {
            string strfunctionName = "Init";
            try
            {
                CreateColumnforGridView();
                m_chkBox = new CheckBox();
                m_chkBox.CheckedChanged += new EventHandler(m_chkBox_CheckedChanged);
                AddCheckBox();

                // An empty folder ID clears or creates the folder table and binds it to the grid.
                // OnFetchingContact is then raised with null if a handler is already attached.
                SetContactOfSelectedFolder("");               

                m_objPresent = new ContactPresenter();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
        }

        /// <summary>
        /// Doubles single quotes so that the value can sit inside a quoted literal of a DataTable
        /// filter. For example, O'Neil becomes O''Neil, and the filter reads UniqueContactID=
        /// 'O''Neil'. Null stays null.
        /// </summary>
        private static string EscapeFilterValue(string p_strValue)
        {
            return (p_strValue == null) ? null : p_strValue.Replace("'", "''");
        }

        /// <summary>
        /// Sets every folder row's check box to the header box's state and mirrors each change into
        /// the all-contacts table. Started on a worker thread, it immediately calls itself again on
        /// the UI thread through Invoke, so the loop itself runs on the UI thread.
        /// </summary>
        [STAThread]
        private void CheckAllCheckBox()
        {
            string strFunctionName = "CheckAllCheckBox";
            string strUniqueContactID = string.Empty;
            DataRow[] p_objDataRow = null;
            int i = 0;
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(CheckAllCheckBox));
                    return;
                }
                // The grid is refreshed after every 200 rows and once more at the end. With 450
                // rows, refreshes happen after rows 200 and 400 and then after the loop.
                for (int rowIndex = 0; rowIndex < m_SelectedContactDT.Rows.Count; rowIndex++)
                {
                    m_SelectedContactDT.Rows[rowIndex]["CheckBox"] = m_chkBox.Checked;
                    strUniqueContactID = Convert.ToString(m_SelectedContactDT.Rows[rowIndex]["UniqueContactID"]);
                    p_objDataRow = m_objAllContactDT.Select("UniqueContactID= '" + EscapeFilterValue(strUniqueContactID) + "'");
                    // Row 0 of the folder table was set to m_chkBox.Checked on the first pass, so
                    // the value copied here is the header box's state.
                    if (p_objDataRow.Length != 0)
                        p_objDataRow[0]["CheckBox"] = (bool)m_SelectedContactDT.Rows[0]["CheckBox"];

                    i++;
                    if (i == 200)
                    {
                        RefreshDataGridView();
                        i = 0;
                    }
                }
                EnableDisableTopCKBox(true);
                RefreshDataGridView();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
            }
            finally
            {
                // Also runs on the worker thread after the Invoke call returns, which leaves the
                // flag cleared on both paths.
                m_bCheckTopCkBoxIndirectly = false;
            }
        }

        /// <summary>
        /// Checks the header box only when the folder has rows and every row is checked. For
        /// example, 3 rows with 3 checked checks it, and 3 rows with 2 checked unchecks it. An
        /// empty folder always unchecks it.
        /// </summary>
        public void CheckUncheckOnlyTopCkBox()
        {
            string strfunctionName = "CheckUncheckOnlyTopCkBox";
            try
            {
                if ((m_SelectedContactDT.Rows.Count > 0) && (m_SelectedContactDT.Select("CheckBox= true").Length == m_SelectedContactDT.Rows.Count))
                {
                    // The flag is set only when Checked really changes, because CheckedChanged
                    // fires only then. A flag set without a change would swallow the user's next
                    // click.
                    if (m_chkBox.Checked == false)
                    {
                        m_bCheckTopCkBoxIndirectly = true;
                        m_chkBox.Checked = true;
                    }
                }
                else
                {
                    if (m_chkBox.Checked == true)
                    {
                        m_bCheckTopCkBoxIndirectly = true;
                        m_chkBox.Checked = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
        }
        /// <summary>
        /// Takes an object rather than a bool so that it matches UpdateUIWithParam and can be
        /// passed to Invoke from the worker thread.
        /// </summary>
        private void EnableDisableTopCKBox(object p_bVal)
        {
            string strFunctionName = "EnableDisableTopCKBox";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUIWithParam(EnableDisableTopCKBox), new Object[] { p_bVal });

                }
                else
                {
                    m_chkBox.Enabled = (bool)p_bVal;
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
            }

        }
        /// <summary>
        /// Creates the grid columns. Their order is relied on elsewhere: CheckBox must be column 0
        /// and IsAttachment must be column 1. The columns created with visibility false, among them
        /// HasAttachment, FolderIDString, UniqueContactID and ContactID, carry the keys used for
        /// lookups and events.
        /// </summary>
        [STAThread]
        private void CreateColumnforGridView()
        {
             string strfunctionName = "AddColumnToGridView";
            try
            {
                DataStore.AddColumnsToDataGridView("CheckBox", "", true, ColumnType.Checkbox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("IsAttachment", "", true, ColumnType.Image, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HasAttachment", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("FullName", ResourceFetcher.ContactGridColDispNames.FULLNAME, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Company",ResourceFetcher.ContactGridColDispNames.COMPANY, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Designation", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress1", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress2", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress3", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("BusinessPhone1", ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HomePhone1", ResourceFetcher.ContactGridColDispNames.HOMEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("MobilePhone1", ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("FolderIDString", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("UniqueContactID", "", false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("ContactID", "", false, ColumnType.TextBox, ref sysDataGridContactView);

              
                ResizeGridColumn();
                // Puts the attachment icon in the header of column 1, the IsAttachment image
                // column.
                DataStore.AddImageToDataGridViewColumnHeader(1, AttachmentImageList.Images["Attachment"], ref sysDataGridContactView);

                sysDataGridContactView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                

            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);
            }
        }


        /// <summary>
        /// Places m_chkBox over the header cell of column 0, where row index -1 stands for the
        /// header row, offset 5 pixels right and 2 pixels down. The box starts disabled.
        /// </summary>
        private void AddCheckBox()
        {                      

            try
            {
                Rectangle rect = sysDataGridContactView.GetCellDisplayRectangle(0, -1, true);
                m_chkBox.Size = new Size(18, 18);
                
                m_chkBox.BackColor = Color.Transparent;
                m_chkBox.Enabled = false;
                m_chkBox.Location = rect.Location;
                m_chkBox.Location = new Point(rect.Location.X + 5, rect.Location.Y + 2);
                sysDataGridContactView.Controls.Add(m_chkBox);

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "addCheckBox", e);
            }
        }
        /// <summary>
        /// Adds a contact to the end of the folder table only, not the all-contacts table. The
        /// presenter fills the row, including the attachment image taken from AttachmentImageList.
        /// Errors are logged, and the returned row is null if NewRow failed.
        /// </summary>
        public DataRow AddContact(ContactItem p_objContact)
        {
            string strfunctionName = "AddContact";
            DataRow p_objNewRow = null;
            try
            {
                p_objNewRow = this.ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref p_objNewRow, this.AttachmentImageList);
                this.ContactDataTable.Rows.Add(p_objNewRow);
                // Makes empty attachment cells show nothing instead of the image column's default
                // placeholder.
                SetDefaultCellStyle();

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
            return p_objNewRow;
        }

        /// <summary>
        /// Exposes the image list that holds the Attachment and Empty images used for the
        /// IsAttachment column.
        /// </summary>
        public ImageList GetAttachImageList()
        {
            string strfunctionName = "GetAttachImageList";
            ImageList p_objListOfImage = null;
            try
            {
                p_objListOfImage = this.AttachmentImageList;

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
            return p_objListOfImage;
        }

        /// <summary>
        /// Same as AddContact, but inserts at RowPosition. DataRowCollection.InsertAt appends when
        /// the position is greater than the row count.
        /// </summary>
        public DataRow AddContact(ContactItem p_objContact, int RowPosition)
        {
            string strfunctionName = "AddContact";
            DataRow p_objNewRow = null;
            try
            {
                p_objNewRow = this.ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref p_objNewRow, this.AttachmentImageList);
                this.ContactDataTable.Rows.InsertAt(p_objNewRow, RowPosition);
                SetDefaultCellStyle();

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
            return p_objNewRow;
        }
        /// <summary>
        /// Adds a grid column only if no column of that name exists, so repeated calls do nothing.
        /// The grid is then rebound to the folder table so that the new column is picked up.
        /// </summary>
        public void AddExtraColumn(string Name, string Text, bool Visibility, ColumnType Column_Type)
        {
            string strfunctionName = "AddExtraColumn";
            try
            {
                if (sysDataGridContactView != null && !sysDataGridContactView.Columns.Contains(Name))
                {
                    DataStore.AddColumnsToDataGridView(Name, Text, Visibility, Column_Type, ref sysDataGridContactView);
                    sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, Ex);

            }
        }
     
        /// <summary>
        /// Pins the CheckBox and IsAttachment columns to 25 and 19 pixels and stops users from
        /// resizing them. It runs after each refresh and resize.
        /// </summary>
        private void ResizeGridColumn()
        {

            string strfunctionName = "ResizeGridColumn";
            try
            {
                sysDataGridContactView.Columns["CheckBox"].Width = CheckBoxColumnWidth;
                sysDataGridContactView.Columns["IsAttachment"].Width = AttachImgColumnWidth;

                sysDataGridContactView.Columns["CheckBox"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;





            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }

        }
        /// <summary>
        /// Returns a new table holding only the checked rows, from the current folder when
        /// p_IsCurrentFolder is true and from all contacts otherwise. Returns null if the filter
        /// fails.
        /// </summary>
        [STAThread]
        public DataTable GetSelectedContactDT(bool p_IsCurrentFolder)
        {
            string strfunctionName = "GetSelectedContactList";
            DataTable p_objContactIDList = null;
            DataView dvSelectedList = null;
			
            try
            {
                if(p_IsCurrentFolder)
                    dvSelectedList = new DataView(m_SelectedContactDT);
                else
                    dvSelectedList = new DataView(m_objAllContactDT);
				
                dvSelectedList.RowFilter = "CheckBox= true";
                p_objContactIDList = dvSelectedList.ToTable();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);
            }
            return p_objContactIDList;
        }
        [STAThread]
        public ArrayList GetSelectedContactArrayList(bool p_IsCurrentFolder )
        {
            string strfunctionName = "GetSelectedContactList";
            ArrayList p_objSelectedContactIDs = null;
            DataRow[] drCollection = null;
			
            try
            {
                if (p_IsCurrentFolder)
                    drCollection = m_SelectedContactDT.Select("CheckBox= true");
                else
                    drCollection = m_objAllContactDT.Select("CheckBox= true");
				
                if (drCollection.Length != 0)
                {

                    p_objSelectedContactIDs = new ArrayList();
                    foreach (DataRow dr in drCollection)
                    {
                        try
                        {
                            // A row whose ContactID cell cannot be cast is logged and skipped, and
                            // the loop goes on with the next row.
                            p_objSelectedContactIDs.Add((ContactID)(dr["ContactID"]));
                        }
                        catch (Exception e)
                        {
                            MainUserControl.LogError(CLASS_NAME, strfunctionName + "[For Loop]", e);

                        }

                    }
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);
            }
            finally
            {
                drCollection = null;
            }
            return p_objSelectedContactIDs;
        }

        [STAThread]
        public ArrayList GetSelectedContactsFolderWise()
        {
            string strfunctionName = "GetSelectedContactsFolderWise";
            ArrayList p_objSelectedContactIDs = null;
            DataRow[] drCollection = null;
            try
            {
                drCollection = m_SelectedContactDT.Select("CheckBox= true");
                if (drCollection.Length != 0)
                {
                    p_objSelectedContactIDs = new ArrayList();
                    foreach (DataRow dr in drCollection)
                    {
                        try
                        {
                            p_objSelectedContactIDs.Add((ContactID)(dr["ContactID"]));
                        }
                        catch (Exception e)
                        {
                            MainUserControl.LogError(CLASS_NAME, strfunctionName + "[For Loop]", e);

                        }

                    }
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);
            }
            finally
            {
                drCollection = null;
            }
            return p_objSelectedContactIDs;
        }
        /// <summary>
        /// Writes a copy of the folder table to the stream, without the IsAttachment image column.
        /// DeSerializeDT rebuilds that column, so the two must stay paired.
        /// </summary>
        public void SerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter)
        {
            string strfunctionName = "SerializeDT";
            DataTable dtClone = null;
            try
            {
                if (p_objBinFormatter != null)
                {
                    dtClone = this.ContactDataTable.Copy();
                    dtClone.Columns.Remove("IsAttachment");
                    p_objBinFormatter.Serialize(p_objFileStrm, dtClone);
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);
            }

        }

        /// <summary>
        /// Reads a table written by SerializeDT, restores the IsAttachment image column at position
        /// 1 from the HasAttachment flag, and binds the result to the grid. Only the folder table
        /// is replaced.
        /// </summary>
        public void DeSerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter)
        {
            string strfunctionName = "DeSerializeDT";
            DataTable dtCloneDT = null;
            try
            {
                if (p_objBinFormatter != null)
                {

                    dtCloneDT = (DataTable)p_objBinFormatter.Deserialize(p_objFileStrm);
                    if (dtCloneDT != null)
                    {
                        //To add This Collumn to the New DataTable
                        dtCloneDT.Columns.Add("IsAttachment", typeof(System.Drawing.Image)).SetOrdinal(1);
                        for (int index = 0; index < dtCloneDT.Rows.Count; index++)
                        {
                            if (Convert.ToBoolean(dtCloneDT.Rows[index]["HasAttachment"]))
                            {
                                // A true HasAttachment value gets the Attachment image, and
                                // anything else gets the Empty image.
                                dtCloneDT.Rows[index]["IsAttachment"] = AttachmentImageList.Images["Attachment"];
                            }
                            else
                            {
                                dtCloneDT.Rows[index]["IsAttachment"] = AttachmentImageList.Images["Empty"];
                            }


                        }

                        //Actual deserialised datatable
                        this.ContactDataTable = dtCloneDT.Copy();
                        // Rebinds so that the grid reads from the newly assigned table.
                        sysDataGridContactView.SetVirtualDataSource(this.ContactDataTable);

                    }
                }

            }


            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
            finally
            {
                dtCloneDT = null;

            }

        }
      
      
        /// <summary>
        /// Runs on the UI thread. After the grid updates, the header check box is enabled only when
        /// the grid has rows.
        /// </summary>
        public void UpdateGrid()
        {
            string strfunctionName = "UpdateGrid";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(UpdateGrid));
                   
                }
                else
                {
                    sysDataGridContactView.UpdateSysGridView();
                    if (sysDataGridContactView.RowCount > 0)
                        m_chkBox.Enabled = true;
                    else
                        m_chkBox.Enabled = false;

                }

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
        }
        /// <summary>
        /// Runs on the UI thread, repaints the grid, and then re-applies the fixed widths of the
        /// two narrow columns.
        /// </summary>
        [STAThread]
        public void RefreshDataGridView()
        {
            string strfunctionName = "RefreshDataGridView";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(RefreshDataGridView));
                }
                else
                {
                    sysDataGridContactView.Refresh();
                    ResizeGridColumn();
                }

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
        }
        /// <summary>
        /// This function is called when user changes the language from the language option available in the status bar
        /// Changes the fixed colum headers to the current selected langauage
        /// </summary>
        /// <param name="p_strLanguage">Language selected by the user</param>
        public void ChangeLanguage(Object p_strLanguage)
        {
            // Sets the header text of the text columns, including those created with visibility
            // false, so they read correctly if they are shown later.
            string strFunctionName = "ChangeLanguage";
            try
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUIWithParam(ChangeLanguage), new Object[] { p_strLanguage });
                    return;
                }

                // Set before the header texts are read, since they are read from ResourceFetcher
                // right after.
                ResourceMapper.SelectedLanguage = Convert.ToString(p_strLanguage);

                this.sysDataGridContactView.Columns["FullName"].HeaderText = ResourceFetcher.ContactGridColDispNames.FULLNAME ;
                this.sysDataGridContactView.Columns["Designation"].HeaderText = ResourceFetcher.ContactGridColDispNames.DESIGNATION;
                this.sysDataGridContactView.Columns["EmailAddress1"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS1;
                this.sysDataGridContactView.Columns["EmailAddress2"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS2;
                this.sysDataGridContactView.Columns["EmailAddress3"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS3;
                this.sysDataGridContactView.Columns["HomePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.HOMEPHONE1;
                this.sysDataGridContactView.Columns["MobilePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1;
                this.sysDataGridContactView.Columns["BusinessPhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1;
                this.sysDataGridContactView.Columns["Company"].HeaderText = ResourceFetcher.ContactGridColDispNames.COMPANY;

            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
                return;
            }
        }
        /// <summary>
        /// A null folder ID changes nothing and returns 0. Otherwise this delegates to the string
        /// overload with the folder's unique ID.
        /// </summary>
        public int SetContactOfSelectedFolder(FolderID p_objFolderID)
        {
            string strfunctionName = "SetContactOfSelectedFolder";
            string strUniqFolderID = string.Empty;
            int iNoOfRows = 0;
            try
            {
                if (p_objFolderID != null)
                {
                    strUniqFolderID = p_objFolderID.GetUniqueFolderID();
                    iNoOfRows = SetContactOfSelectedFolder(strUniqFolderID);
                }

            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
            return iNoOfRows;
        }


        /// <summary>
        /// Makes a new folder table from the all-contacts rows whose FolderIDString matches, binds
        /// it, syncs the header box, selects the first row and reports it through
        /// OnFetchingContact. Returns the folder's row count.
        /// </summary>
        public int SetContactOfSelectedFolder(string p_StrUniqFolderID)
        {
            string strfunctionName = "SetContactOfSelectedFolder";
            DataView dvSelectedList = null;

            try
            {
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    // The filter is set on the all-contacts table's DefaultView and stays there
                    // after this call. ToTable then makes a separate copy of the matching rows.
                    dvSelectedList = m_objAllContactDT.DefaultView;
                    dvSelectedList.RowFilter = "FolderIDString= '" + EscapeFilterValue(p_StrUniqFolderID) + "'";
                    m_SelectedContactDT = dvSelectedList.ToTable();
                }
                else
                {
                    // An empty ID leaves an empty folder table: the existing table is cleared, or
                    // a new empty one is created if there is none.
                    if (m_SelectedContactDT != null)
                        m_SelectedContactDT.Rows.Clear();
                    else
                        m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                }

                sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);
                
                UpdateGrid();
                CheckUncheckOnlyTopCkBox();
                RefreshDataGridView();
                if (sysDataGridContactView.RowCount > 0)
                {
                    sysDataGridContactView.Rows[0].Selected = true;
                    if (OnFetchingContact != null)
                        OnFetchingContact(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                }
                else
                {
                    // With no rows, listeners receive null so they can clear any detail they show.
                    if (OnFetchingContact != null)
                        OnFetchingContact(null);
                }

            }

            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strfunctionName, e);

            }
            return m_SelectedContactDT.Rows.Count;
        }
        /// <summary>
        /// Returns the row in the grid's m_dtCacheSource whose UniqueContactID matches the first
        /// selected row. Returns null when nothing matches. When no row is selected, the error is
        /// logged and null is returned.
        /// </summary>
        public DataRow Get_Current_Selected_Row()
        {
            string strFunctionName = "Get_Current_Selected_Row";
            DataRow objrowFound = null;
            string UniqueContactID = null;
            DataRow[] objDrFound = null;
            try
            {
                UniqueContactID = (string)sysDataGridContactView.SelectedRows[0].Cells["UniqueContactID"].Value;
                objDrFound = sysDataGridContactView.m_dtCacheSource.Select("UniqueContactID= '" + EscapeFilterValue(UniqueContactID) + "'");
                if (objDrFound.Length != 0)
                {
                    objrowFound = objDrFound[0];
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, e);
            }
            return objrowFound;
        }

        /// <summary>
        /// Deletes each given contact from the all-contacts table and from the folder table, then
        /// updates and refreshes the grid. Each ID must exist in the all-contacts table, because a
        /// missing one throws and the catch ends the loop.
        /// </summary>
        [STAThread]
        public DataRow[] Remove_Selected_Rows_FromDT(ContactID[] p_objIDs)
        {
            string strFunctionName = "Remove_Selected_Rows_FromDT";
            string strUniqueID = string.Empty;
            DataRow[] objDataRowFound = null;
            try
            {
                foreach (ContactID p_objContactID in p_objIDs)
                {
                    strUniqueID = p_objContactID.GetUniqueID();
                    objDataRowFound = m_objAllContactDT.Select("UniqueContactID = '" + EscapeFilterValue(strUniqueID) + "'");
                    // Only the first match is deleted from the all-contacts table, but every match
                    // is deleted from the folder table.
                    objDataRowFound[0].Delete();
                    foreach (DataRow l_objShownRow in m_SelectedContactDT.Select("UniqueContactID = '" + EscapeFilterValue(strUniqueID) + "'"))
                        l_objShownRow.Delete();
                }
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
            }
            // Returns the lookup result for the last ID processed. Its row has already been
            // deleted.
            return objDataRowFound;
        }
        /// <summary>
        /// Empties both tables and then updates and refreshes the grid.
        /// </summary>
        [STAThread]
        public void Remove_All_Rows_FromDT()
        {
            String strFunctionName = "Remove_All_Rows_FromDT";
            try
            {
                m_objAllContactDT.Rows.Clear();
                m_SelectedContactDT.Rows.Clear();
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, strFunctionName, Ex);
            }
        }
        /// <summary>
        /// Raises OnFetchingContact again for the first selected row, or with null when the grid is
        /// empty, so listeners can reload the current contact.
        /// </summary>
        public void RaiseSelectedContact()
        {
            string functionName = "RaiseSelectedContact";
            try
            {
                if (this.sysDataGridContactView.RowCount > 0)
                {
                    if (OnFetchingContact != null)
                        OnFetchingContact(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                }
                else
                {
                    if (OnFetchingContact != null)
                        OnFetchingContact(null);
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, functionName, Ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. CellClick uses it to keep the grid disabled while a click is
        /// being processed.
        /// </summary>
        private void EnableOrDisableGrid(bool Enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new EnableOrDisableGridDelegate(EnableOrDisableGrid), new object[] { Enable });
                }
                else
                {
                    sysDataGridContactView.Enabled = Enable;

                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "EnableOrDisableGrid", Ex);

            }
        }


        delegate void SetCellStyle();
        /// <summary>
        /// Runs on the UI thread. It clears the image column's NullValue so that rows without an
        /// image show an empty cell. It is called after each added row and does nothing when
        /// IsAttachment is not an image column.
        /// </summary>
        private void SetDefaultCellStyle()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetCellStyle(SetDefaultCellStyle));
                }
                else
                {
                    if (this.sysDataGridContactView.Columns["IsAttachment"] as DataGridViewImageColumn != null)
                    {
                        (this.sysDataGridContactView.Columns["IsAttachment"] as DataGridViewImageColumn).DefaultCellStyle.NullValue = null;
                    }
                }
            
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SetDefaultCellStyle", Ex);

            }
        }
        #endregion

     

    }
}
