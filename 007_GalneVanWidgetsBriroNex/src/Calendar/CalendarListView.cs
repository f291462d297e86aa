/*
 * Shows calendar entries in a read-only grid, with a header checkbox that ticks or clears every
 * listed row. A full DataTable holds the entries of all folders. SetCalendarOfSelectedFolder
 * filters it by folder ID into a separate copy, binds that copy to the grid, selects the first row
 * and raises OnFetchingCalendar with that row's CalendarID, or with null. Ticks go into both
 * tables, because the copy shares no rows with the full table. A flag tells the checkbox handler
 * whether a change came from the user or from code, and grid updates are moved onto the control's
 * thread through Invoke. Init must create the columns before placing the checkbox, and must create
 * the checkbox before the first folder load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using TORTEZA;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    public class CalendarListView : UserControl
    {
        #region EVENTS&DELEGATES

        public delegate void EnableOrDisableGridDelegate(bool Enable);

        /// <summary>
        /// Raised by SetCalendarOfSelectedFolder with the CalendarID cell of the first grid row, or
        /// with null when the grid is empty; the returned object is ignored here.
        /// </summary>
        public event FetchCalendarObject OnFetchingCalendar;
        public delegate object FetchCalendarObject(object p_obj);
        public event OnGetHightlightTokenDelegate OnGetHightlightToken;
        public delegate Dictionary<string, SelriVel.UI.MailPreview.HighlightTokens[]> OnGetHightlightTokenDelegate();

        public event OnMouseRightCLick e_OnMouseRightCLick;
        public delegate void OnMouseRightCLick();

        #endregion

        #region PROPERTY

        /// <summary>
        /// The getter returns the folder-filtered copy that is bound to the grid, not the full
        /// table; AddCalendar adds its rows to this copy.
        /// </summary>
        public DataTable CalendarDataTable
        {
            get
            {
                return m_SelectedCalendarDT;
            }
            set
            {
                if (m_SelectedCalendarDT != null)
                    m_SelectedCalendarDT = value;
                else
                    m_SelectedCalendarDT = DataStore.GetEmptyCalendarFieldsDT();

            }
        }
        /// <summary>
        /// A null value is replaced by an empty table with the calendar columns, so the field holds
        /// a table after any assignment through this property; assigning does not refilter or
        /// refresh the grid, which takes a call to SetCalendarOfSelectedFolder.
        /// </summary>
        internal DataTable AllCalendarDataTable
        {
            get
            {
                return m_objAllCalendarDT;
            }
            set
            {
                if (value != null)
                    m_objAllCalendarDT = value;
                else
                    m_objAllCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
            }
        }
        public ContextMenuStrip Context_RightClick_Menu
        {
            get
            {
                return ObjContextMenu;
            }
            set
            {
                ObjContextMenu = value;
            }
        }

        #endregion

        #region DATA MEMBERS

        private const string CLASS_NAME = "CalendarListView";
        #region INT
        /// <summary>
        /// Fixed pixel widths that ResizeGridColumn applies to the checkbox and attachment-icon
        /// columns on every refresh.
        /// </summary>
        int CheckBoxColumnWidth = 25;
        int AttachImgColumnWidth = 19;
        #endregion

        #region BOOL
        /// <summary>
        /// Set to true just before code changes the header checkbox, so m_chkBox_CheckedChanged
        /// treats the next change as programmatic and clears the flag instead of ticking all rows.
        /// </summary>
        private bool m_bCheckTopCkBoxIndirectly = false;
        #endregion

        #region DATATABLE
        /// <summary>
        /// Entries of all folders; the DataTable constructor stores the caller's table itself, so
        /// changes made here are seen through the caller's reference.
        /// </summary>
        private DataTable m_objAllCalendarDT = null;
        /// <summary>
        /// Rows of the current folder, made by DataView.ToTable and bound to the grid; it shares no
        /// DataRow objects with m_objAllCalendarDT.
        /// </summary>
        private DataTable m_SelectedCalendarDT = null;
        #endregion

        #region OTHERS

        /// <summary>
        /// Header select-all checkbox placed over the header cell of the CheckItem column; it is
        /// disabled while the grid has no rows and while a tick-all run is in progress.
        /// </summary>
        CheckBox m_chkBox = null;

        /// <summary>
        /// rightclick menustrip object for calendar body
        /// </summary>
        ContextMenuStrip ObjContextMenu = null;

        /// <summary>
        /// Fills new rows for AddCalendar; it is created last in Init, so AddCalendar ends in a
        /// logged error if Init did not get that far.
        /// </summary>
        CalendarPresenter m_objPresent = null;
        #endregion

        #region DESIGNER
        private IContainer components = null;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridCalendarView;
        private TableLayoutPanel tblCalendarList;
        private ImageList AttachmentImageList;
        #endregion
        #endregion

        #region CTOR and CTOR HELPERS

        /// <summary>
        /// Starts with an empty full table; errors are logged and not rethrown, so a failed
        /// constructor leaves a partly built control.
        /// </summary>
        public CalendarListView()
        {
            string Scope = CLASS_NAME + "[default]";
            try
            {
                InitializeComponent();

                m_objAllCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
                Init();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }

        /// <summary>
        /// Uses the given table itself as the full table; the grid starts empty until
        /// SetCalendarOfSelectedFolder is called with a folder ID.
        /// </summary>
        public CalendarListView(DataTable p_objCalendarDT)
        {
            string Scope = CLASS_NAME + "[Datatable]";
            try
            {
                InitializeComponent();
                m_objAllCalendarDT = p_objCalendarDT;
                Init();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }

        /// <summary>
        /// Do Initialization here
        /// </summary>
        private void Init()
        {
            string Scope = "Init";
            try
            {
                // Columns come first because AddCheckBox reads the header cell of column 0, which
                // is CheckItem.
                CreateColumnforGridView();

                // The checkbox must exist before SetCalendarOfSelectedFolder runs, because its
                // calls to UpdateGrid and CheckUncheckOnlyTopCkBox read m_chkBox.
                m_chkBox = new CheckBox();
                m_chkBox.CheckedChanged += new EventHandler(m_chkBox_CheckedChanged);

                AddCheckBox();
                // An empty folder ID gives an empty selected table, so the grid starts with no
                // rows and the header checkbox stays disabled.
                SetCalendarOfSelectedFolder("");

                m_objPresent = new CalendarPresenter();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }

        #endregion

        #region PUBLIC MEMBER FUNCTIONS

        public DataRow AddCalendar(TORTEZA.SysMessagingItems.AppointmentItem p_objCalendar)
        {
            string Scope = "AddCalendar";
            DataRow calendarRow = null;
            try
            {
                // The row is created from, and added to, the folder copy only; m_objAllCalendarDT
                // does not receive it. If NewRow fails the result is null, and an error after
                // NewRow returns a row that is not attached to any table.
                calendarRow = CalendarDataTable.NewRow();

                m_objPresent.GetCalendarRow(p_objCalendar, ref calendarRow, AttachmentImageList);
                CalendarDataTable.Rows.Add(calendarRow);

                // Applied again after every add, so rows whose attachment image is null show an
                // empty icon cell.
                SetDefaultCellStyle();
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
            return calendarRow;
        }

        private delegate void SetCellStyle();
        private void SetDefaultCellStyle()
        {
            try
            {
                // The check lets callers on any thread use this method; Invoke runs it again on
                // the control's thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetCellStyle(SetDefaultCellStyle), null);
                }
                else
                {
                    // Columns[name] gives null for a missing column, so the guard skips it. A null
                    // NullValue shows an empty cell instead of the image column's default
                    // placeholder image.
                    if ((((DataGridViewImageColumn)sysDataGridCalendarView.Columns["IsAttachment"]) != null))
                        ((DataGridViewImageColumn)sysDataGridCalendarView.Columns["IsAttachment"]).DefaultCellStyle.NullValue = null;
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "SetDefaultCellStyle", e);
            }
        }

        /// <summary>
        /// Sets the Calendar list based on the selected folder. If the parameter passed is null or empty
        /// or garbage, then it sets an empty calendar list.
        /// </summary>
        public int SetCalendarOfSelectedFolder(string p_StrUniqFolderID)
        {
            string Scope = "SetCalendarOfSelectedFolder";
            DataView dataView = null;
            try
            {
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    dataView = m_objAllCalendarDT.DefaultView;
                    // Single quotes are doubled for the filter expression, so ID a'b becomes
                    // FolderIDString= 'a''b'. The filter stays set on the full table's DefaultView
                    // after this call.
                    dataView.RowFilter = "FolderIDString= '" + p_StrUniqFolderID.Replace("'", "''") + "'";
                    // Because this is a copy, edits to grid rows do not reach m_objAllCalendarDT;
                    // CheckAllCheckBox writes ticks back by CalendarID.
                    m_SelectedCalendarDT = dataView.ToTable();//Making a fresh copy
                }
                else
                {
                    // An empty or null ID clears the current copy in place without reading the
                    // full table, so the grid becomes empty.
                    if (m_SelectedCalendarDT != null)
                        m_SelectedCalendarDT.Rows.Clear();
                    else
                        m_SelectedCalendarDT = DataStore.GetEmptyCalendarFieldsDT();
                }

                // The copy is bound again on each call. UpdateGrid then enables the header
                // checkbox only if rows exist, and CheckUncheckOnlyTopCkBox matches its tick to
                // the new rows.
                sysDataGridCalendarView.SetVirtualDataSource(m_SelectedCalendarDT);
                UpdateGrid();

                CheckUncheckOnlyTopCkBox();
                RefreshDataGridView();

                // The first row is selected and its CalendarID is passed to the subscriber; with
                // no rows the subscriber gets null.
                if (sysDataGridCalendarView.RowCount > 0)
                {
                    sysDataGridCalendarView.Rows[0].Selected = true;
                    if (OnFetchingCalendar != null)
                        OnFetchingCalendar(sysDataGridCalendarView.SelectedRows[0].Cells["CalendarID"].Value);
                }
                else
                {
                    if (OnFetchingCalendar != null)
                        OnFetchingCalendar(null);
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
            // Returns the grid's row count even when an error was logged above.
            return sysDataGridCalendarView.Rows.Count;
        }

        /// <summary>
        /// This function checkes the top check box checkd or uncheked depending upon their are any rows in the dv checked or not
        /// </summary>
        public void CheckUncheckOnlyTopCkBox()
        {
            string Scope = "CheckUncheckOnlyTopCkBox";
            try
            {
                // Checked only when there is at least one row and every row's CheckItem is true.
                // With 3 rows and 3 ticks the box is checked; with 3 rows and 2 ticks, or an empty
                // table, it is unchecked.
                if (m_SelectedCalendarDT.Rows.Count > 0 && m_SelectedCalendarDT.Select("CheckItem= true").Length == m_SelectedCalendarDT.Rows.Count)
                {
                    // The flag is set only when Checked will actually change, because
                    // CheckedChanged fires only on a change; a flag left true would make the
                    // handler ignore the user's next click.
                    if (!m_chkBox.Checked)
                    {
                        m_bCheckTopCkBoxIndirectly = true;
                        m_chkBox.Checked = true;
                    }
                }
                else
                {
                    if (m_chkBox.Checked)
                    {
                        m_bCheckTopCkBoxIndirectly = true;
                        m_chkBox.Checked = false;
                    }
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }

        /// <summary>
        /// Publish the table to be used
        /// </summary>
        internal delegate void UpdateUI();
        public void UpdateGrid()
        {
            string Scope = "UpdateGrid";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(UpdateGrid), null);
                }
                else
                {
                    // The header checkbox is usable only while the grid has rows; for example, it
                    // is disabled after an empty folder load.
                    sysDataGridCalendarView.UpdateSysGridView();
                    if (sysDataGridCalendarView.RowCount > 0)
                        m_chkBox.Enabled = true;
                    else
                        m_chkBox.Enabled = false;
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }
        #endregion
        #region PRIVATE MEMBER FUNCTIONS
        private void AddCheckBox()
        {
            try
            {
                // Column 0 with row -1 is the header cell of CheckItem; passing true gives only
                // the visible part when the cell is partly scrolled out.
                Rectangle headerCellLocation = sysDataGridCalendarView.GetCellDisplayRectangle(0, -1, true);

                // Place the Header CheckBox in the Location of the Header Cell.
                m_chkBox.Size = new System.Drawing.Size(18, 18);
                m_chkBox.BackColor = Color.Transparent;
                // Stays disabled until UpdateGrid finds rows.
                m_chkBox.Enabled = false;
                m_chkBox.Location = headerCellLocation.Location;
                m_chkBox.Location = new Point(headerCellLocation.Location.X + 5, headerCellLocation.Location.Y + 2);

                // Added to the grid's own controls, so its location is measured from the grid's
                // corner.
                sysDataGridCalendarView.Controls.Add(m_chkBox);
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, "addCheckBox", e);
            }
        }

        void m_chkBox_CheckedChanged(object sender, EventArgs e)
        {
            string Scope = "m_chkBox_CheckedChanged";
            try
            {
                if (m_bCheckTopCkBoxIndirectly == false)
                {
                    // Disabled for the whole tick-all run so a second click cannot start another
                    // run, and CheckAllCheckBox enables it again at the end. With an empty table
                    // no run starts and the checkbox stays disabled.
                    EnableDisableTopCKBox(false);

                    if (m_SelectedCalendarDT != null && m_SelectedCalendarDT.Rows.Count > 0)
                    {
                        // Ticking is started from a separate thread, and the table updates are
                        // marshalled back to the UI thread through Invoke.
                        Thread objthread = new Thread(CheckAllCheckBox);
                        objthread.Start();
                    }
                }
                else
                {
                    //Indirectly means its changed by the functionality and not user interaction
                    m_bCheckTopCkBoxIndirectly = false;
                }
            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, excp);
            }
        }

        [STAThread]
        private void CheckAllCheckBox()
        {
            string Scope = "CheckAllCheckBox";
            string CalendarID = string.Empty;
            DataRow[] Rows = null;
            int Counter = 0;
            // When started on the worker thread, this method runs itself again on the UI thread,
            // and the worker then ends.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateUI(CheckAllCheckBox), null);
                return;
            }
            try
            {
                //Update the underlying datatable, but do not try do effect the changes on the datagrid UI by using datagridview methods
                for (int iCounter = 0; iCounter < m_SelectedCalendarDT.Rows.Count; iCounter++)
                {
                    // Runs on the UI thread. The selected table is a copy made by ToTable, so
                    // each tick is also written back to the row with the same CalendarID in the
                    // full table.
                    m_SelectedCalendarDT.Rows[iCounter]["CheckItem"] = m_chkBox.Checked;
                    CalendarID = Convert.ToString(m_SelectedCalendarDT.Rows[iCounter]["CalendarID"]);
                    // Ticks are written back by CalendarID with single quotes doubled; only the
                    // first matching row of the full table is updated, and an ID with no match is
                    // skipped.
                    Rows = m_objAllCalendarDT.Select("CalendarID= '" + CalendarID.Replace("'", "''") + "'");
                    if (Rows.Length > 0)
                        Rows[0]["CheckItem"] = (bool)m_SelectedCalendarDT.Rows[0]["CheckItem"];

                    Counter++;
                    // Repaints every 200 rows so a long run shows progress: with 450 rows the grid
                    // refreshes after rows 200 and 400, then once more after the loop.
                    if (Counter == 200)
                    {
                        RefreshDataGridView();
                        Counter = 0;
                    }
                }

                EnableDisableTopCKBox(true);
                RefreshDataGridView();
            }
            catch (Exception excp)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, excp);
            }
            finally
            {
                // Cleared after success and after an error, so the next click on the header is
                // handled as a user click.
                m_bCheckTopCkBoxIndirectly = false;
            }
        }

        [STAThread]
        public void RefreshDataGridView()
        {
            string Scope = "RefreshDataGridView";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(RefreshDataGridView), null);
                }
                else
                {
                    // Column widths are applied again after each repaint, which keeps the two
                    // narrow columns at their fixed size.
                    sysDataGridCalendarView.Refresh();
                    ResizeGridColumn();
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }

        private void ResizeGridColumn()
        {
            string Scope = "ResizeGridColumn";
            try
            {
                // The checkbox and icon columns get 25 and 19 pixels and are made non-resizable,
                // so the user cannot drag them wider.
                sysDataGridCalendarView.Columns["CheckItem"].Width = CheckBoxColumnWidth;
                sysDataGridCalendarView.Columns["IsAttachment"].Width = AttachImgColumnWidth;
                sysDataGridCalendarView.Columns["CheckItem"].Resizable = DataGridViewTriState.False;
                sysDataGridCalendarView.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;
                sysDataGridCalendarView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }

        [STAThread]
        private void CreateColumnforGridView()
        {
            string Scope = "CreateColumnforGridView";
            try
            {
                // Order sets the column indices: CheckItem is 0, where AddCheckBox places the
                // header checkbox, and IsAttachment is 1, which gets the header image below. The
                // names are the keys that the rest of this class looks up.
                DataStore.AddColumnsToDataGridView("CheckItem", string.Empty, true, ColumnType.Checkbox, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("IsAttachment", string.Empty, true, ColumnType.Image, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("Has Attachmnet", string.Empty, false, ColumnType.TextBox, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("Subject", ResourceFetcher.CalendarGridColDispNames.SUBJECT, true, ColumnType.TextBox, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("Location", string.Empty, true, ColumnType.TextBox, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("StartDate", string.Empty, false, ColumnType.TextBox, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("End", string.Empty, false, ColumnType.TextBox, ref sysDataGridCalendarView);
                DataStore.AddColumnsToDataGridView("CalendarID", string.Empty, false, ColumnType.TextBox, ref sysDataGridCalendarView);

                ResizeGridColumn();
                DataStore.AddImageToDataGridViewColumnHeader(1, AttachmentImageList.Images["Attachment"], ref sysDataGridCalendarView);
                sysDataGridCalendarView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }
        internal delegate void UpdateUIWithParam(object p_obj);
        /// <summary>
        /// Takes an object so it fits UpdateUIWithParam for Invoke; the value is read with
        /// Convert.ToBoolean.
        /// </summary>
        private void EnableDisableTopCKBox(object p_bVal)
        {
            string Scope = "EnableDisableTopCKBox";
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUIWithParam(EnableDisableTopCKBox), new object[] { p_bVal });
                }
                else
                {
                    m_chkBox.Enabled = Convert.ToBoolean(p_bVal);
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, Scope, e);
            }
        }
        #endregion

        #region OVERRIDES

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The grid is set read-only, with full-row selection and no adding, deleting or row
        /// resizing by the user; it fills a single-column table that fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tblCalendarList = new System.Windows.Forms.TableLayoutPanel();
            this.sysDataGridCalendarView = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.AttachmentImageList = new System.Windows.Forms.ImageList(this.components);
            this.tblCalendarList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridCalendarView)).BeginInit();
            this.SuspendLayout();
            // 
            // tblCalendarList
            // 
            this.tblCalendarList.ColumnCount = 1;
            this.tblCalendarList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblCalendarList.Controls.Add(this.sysDataGridCalendarView, 0, 0);
            this.tblCalendarList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblCalendarList.Location = new System.Drawing.Point(0, 0);
            this.tblCalendarList.Name = "tblCalendarList";
            this.tblCalendarList.RowCount = 1;
            this.tblCalendarList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblCalendarList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCalendarList.Size = new System.Drawing.Size(812, 525);
            this.tblCalendarList.TabIndex = 0;
            // 
            // sysDataGridCalendarView
            // 
            this.sysDataGridCalendarView.AllowUserToAddRows = false;
            this.sysDataGridCalendarView.AllowUserToDeleteRows = false;
            this.sysDataGridCalendarView.AllowUserToResizeRows = false;
            this.sysDataGridCalendarView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridCalendarView.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridCalendarView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridCalendarView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.sysDataGridCalendarView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridCalendarView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridCalendarView.EnableHeadersVisualStyles = false;
            this.sysDataGridCalendarView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.sysDataGridCalendarView.Location = new System.Drawing.Point(3, 3);
            this.sysDataGridCalendarView.Name = "sysDataGridCalendarView";
            this.sysDataGridCalendarView.PagingSize = 0;
            this.sysDataGridCalendarView.ReadOnly = true;
            this.sysDataGridCalendarView.RowHeadersVisible = false;
            this.sysDataGridCalendarView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridCalendarView.Size = new System.Drawing.Size(806, 519);
            this.sysDataGridCalendarView.TabIndex = 0;
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.AttachmentImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.AttachmentImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CalendarListView
            // 
            this.Controls.Add(this.tblCalendarList);
            this.Name = "CalendarListView";
            this.Size = new System.Drawing.Size(812, 525);
            this.tblCalendarList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridCalendarView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
