/*
 * Shows a header strip with an icon, a folder-name label and an export button above a grid of
 * items filled from a DataTable. A three-state checkbox sits over the grid and mirrors the grid's
 * "Select All" column. The grid and that checkbox are created in the Load handler, not in a
 * constructor, so every public method that touches sysDataGridView or m_CkBox depends on Load
 * having run. Check values live in the grid's cached table m_dtCacheSource. Clicks and Shift+arrow
 * keys write that column and then move the header box between Checked, Unchecked and
 * Indeterminate; ProcessChkedChange is lowered first so the header's CheckedChanged handler skips
 * its bulk update once. Clicks record RowIndex, ColumnIndex and the static f_MailObj, which the
 * export button and context menu pass out through the public events, and calls from other threads
 * are marshalled with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.Infrastructure;
using GalneVan.Tools.SysGridView2;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysTableLayout;
using GalneVan.Widgets.BriroNex.Properties;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace GalneVan.Widgets.BriroNex
{
    [NavigationInfo("MailsViewUserControl", "CenterPanel")]
    public class MailsViewUserControl : MVPUserControlView
    {
        #region Start: Class Variable Declaration

        //holds class name
        private const string CLASS_NAME = "MailsViewUserControl";
        //To Store TopCheckBox Value
        CheckBox m_CkBox;
        // To Store TopCheckBoxValue when checkbox is not visible
        private bool CKBoxValue = false;
        //Stores Updated DataTable
        DataTable m_DataTable;
        //Holds Column Position of DataGridView
        SysDataGridView2 sysDataGridView = null;

        public bool HeaderCheckDisable = false;
        public bool HeaderCheckboxVal = false;
        /// <summary>
        /// Row of the last clicked cell. MouseClick and CellClick set it, and a bulk check on the
        /// header box sets it to 0. The export button passes it out with ColumnIndex.
        /// </summary>
        private int RowIndex;
        /// <summary>
        /// Column of the last clicked cell. It is compared with the position of the "Select All"
        /// column, which works out to 0, to decide whether a click or key changed a check value.
        /// </summary>
        private int ColumnIndex;
        private bool m_bIsExportSelected = false;
        /// <summary>
        /// One-shot guard for m_CkBox_CheckedChanged. Code that sets the header state for display
        /// lowers it, so the next CheckedChanged returns early instead of rewriting every cached
        /// row. m_CkBox_CheckStateChanged raises it again on every state change.
        /// </summary>
        private bool ProcessChkedChange = true;
        /// <summary>
        /// Receives the shared shortcut-key dictionary in ProcessCmdKey each time a command key
        /// arrives.
        /// </summary>
        private Common m_objCommon = new Common();
        /// <summary>
        /// Static, so one value is shared by every instance of this control. It holds the Cells[9]
        /// value of the active row after a click, or a Tag after a bulk check, and is cleared by a
        /// bulk uncheck.
        /// </summary>
        public static object f_MailObj;

        //Delegate for passing the selected mail object
        public delegate void GetMailObject(Object p_MailObj);
        /// <summary>
        /// Raised at the end of each non-right-click in CellClick, with no null check. Without a
        /// subscriber the call throws, and the catch there logs it.
        /// </summary>
        public event GetMailObject eGetMailObject;

        private Font m_font = new Font("Segoe UI", 8.75f, FontStyle.Regular);

        /// <summary>
        /// Designer container. Dispose releases it only when it was created and disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private SysTableLayoutPanel sysTableLayoutPanel1;
        private SysButton sysBtnExport;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.Panel panel_MailControl;

        /// <summary>
        /// Constructor
        /// </summary>
        public MailsViewUserControl()
        {
            // Builds only the header and panel layout. The grid is created later in
            // MailsViewUserControl_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="p_DataTable"></param>
        public MailsViewUserControl(DataTable p_DataTable)
        {
            // The parameterless constructor leaves m_DataTable null, while this one stores the
            // table that Load needs for the grid's columns.
            InitializeComponent();

            DataGridViewColumn sysDGV_Column = null;
            // Kept for Load, where SetColumnsOfGridView takes its column layout from this table.
            // DisposeMembers also disposes it, so the control takes ownership of the caller's
            // table.
            this.m_DataTable = p_DataTable;
            // The export button stays off until AssignDataTable supplies data.
            sysBtnExport.Enabled = false;
            foreach (DataColumn i_dtc in p_DataTable.Columns)
            {
                // Picks the column kind from the DataColumn's type: bool becomes a checkbox
                // column, Image or Bitmap becomes an image column, and any other type becomes a
                // text column.
                if (i_dtc.DataType == typeof(bool))
                    sysDGV_Column = new DataGridViewCheckBoxColumn();
                else if (i_dtc.DataType == typeof(System.Drawing.Image) || i_dtc.DataType == typeof(Bitmap))
                {
                    // A null NullValue makes an empty image cell draw nothing instead of the image
                    // column's default placeholder.
                    sysDGV_Column = new DataGridViewImageColumn();
                    ((DataGridViewImageColumn)sysDGV_Column).DefaultCellStyle.NullValue = null;
                }
                else
                    sysDGV_Column = new DataGridViewTextBoxColumn();

                // The "Select All" column and Bitmap-typed columns get a fixed, untitled 20-pixel
                // centred column. An Image-typed column that is not exactly Bitmap takes the else
                // branch and keeps its name as a normal column.
                if (i_dtc.ColumnName == "Select All" || i_dtc.DataType == typeof(Bitmap))
                {
                    sysDGV_Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    sysDGV_Column.Name = i_dtc.ColumnName;
                    sysDGV_Column.HeaderText = "";
                    sysDGV_Column.Width = 20;
                    sysDGV_Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    sysDGV_Column.Resizable = DataGridViewTriState.False;

                }
                else
                    sysDGV_Column.Name = i_dtc.ColumnName;

                // Convert.ToBoolean on a missing extended property gets null and returns false, so
                // a column without "Hidden" stays visible.
                if (Convert.ToBoolean(i_dtc.ExtendedProperties["Hidden"]) == true)
                {
                    sysDGV_Column.Visible = false;
                }
         
            }
        }

        #endregion End: Class Variable Declaration

        #region Start: Class Function
        /// <summary>
        /// DoubleBuffered is a protected property of Control, so it is found through reflection
        /// with BindingFlags.NonPublic and set on the given grid instance.
        /// </summary>
        public void DoubleBuffered(SysDataGridView2 dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                 BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
        /// <summary>
        /// Will assign datatable to sysSuperGridMailsView
        /// </summary>
        /// <param name="p_DataTable"></param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // When called from a worker thread, the button is enabled through its own Invoke
                // before the whole method is re-run on the UI thread below.
                if (sysBtnExport.InvokeRequired)
                {
                    sysBtnExport.Invoke(new MethodInvoker(() =>
                    {
                        sysBtnExport.Enabled = true;
                    }));
                }

                // The header box is cleared only on this cross-thread path. A direct call on the
                // UI thread leaves its check state as it was. Before Load has created m_CkBox,
                // this line throws and the catch logs the error.
                if (m_CkBox.InvokeRequired)
                {
                    m_CkBox.Invoke(new MethodInvoker(() =>
                    {
                        m_CkBox.Checked = false;
                    }));
                }
                if (sysDataGridView.InvokeRequired)
                {
                    // Re-enters this method on the UI thread with the same table. On that second
                    // run InvokeRequired is false, so the else branch does the binding.
                    sysDataGridView.Invoke(new m_AssignDataTable(this.AssignDataTable), p_DataTable);
                }
                else
                {
                        
                    // Binds the table as the grid's virtual data source. Export is then allowed
                    // and double buffering is turned on for the bound grid.
                    sysDataGridView.SetVirtualDataSource(p_DataTable);
                    sysBtnExport.Enabled = true;
                   DoubleBuffered(sysDataGridView, true);
                    
                        // The header box is enabled only for a non-null table, so bulk checking
                        // stays off while no data is shown.
                        if (p_DataTable != null)
                        {
                            if (m_CkBox != null)
                                m_CkBox.Enabled = true;

                        }
                    }
                }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AssignDataTable", ex);
            }
        }

        /// <summary>
        /// Refreshes the Control
        /// </summary>
        public void UpdateMailsViewUserCtrl()
        {
            try
            {
                // Marshals to the UI thread with m_Refresh, then asks the grid to update itself.
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Refresh(this.UpdateMailsViewUserCtrl));
                }
                else
                {
                    sysDataGridView.UpdateSysGridView();
                   
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Refresh", ex);
            }
        }

        public void SelectRow(int p_intRowNo)
        {
        }

        public void HeaderCheckBox_CheckedChanged(bool CheckBoxVal)
        {
        }

        /// <summary>
        /// Runs for every command key. After copying the dictionary it returns the base result, so
        /// the key is still handled as usual.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Load shortcut keys into the dictionary held in the common class
            m_objCommon.m_strShortcutKeys = ResourceFetcher.LocalManager.m_dictShortcutKeys;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// To clear grid with out loss of columns
        /// </summary>
        public void ClearCatchedGridValue()
        {
            try
            {
                // Clears the grid rows and the grid's own cache but keeps the columns. Unlike
                // ClearMailsViewUserCtrl it leaves the export button as it is and only disables
                // the header box.
                if (sysDataGridView.InvokeRequired)
                {
                    sysDataGridView.Invoke(new m_Clear(ClearCatchedGridValue));
                }
                else
                {
                   
                    sysDataGridView.Rows.Clear();
                    sysDataGridView.ClearSysGridView();
 
                    if (m_CkBox != null)
                        m_CkBox.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearMailsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Clears the DataGrid Control
        /// </summary>
        public void ClearMailsViewUserCtrl()
        {
            try
            {
                if (sysDataGridView.InvokeRequired)
                {
                    // Same pattern as the other public methods: a call from another thread is
                    // re-run on the UI thread through m_Clear.
                    sysDataGridView.Invoke(new m_Clear(this.ClearMailsViewUserCtrl));
                }
                else
                {
                    sysDataGridView.Rows.Clear();
                    // Empties the cached table's rows but keeps its columns, so "Select All" and
                    // the other named columns still exist for later lookups. A grid that never had
                    // a cache is skipped.
                    if (sysDataGridView.m_dtCacheSource!=null)
                    sysDataGridView.m_dtCacheSource.Rows.Clear();
                    if (m_CkBox != null)
                        m_CkBox.Enabled = false;
                    // Export stays off until AssignDataTable enables it again.
                    sysBtnExport.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearMailsViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Sets the Value to CheckBox
        /// </summary>
        /// <param name="p_Check"></param>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                this.CKBoxValue = p_Check;
                // When the value differs from the current Checked, this raises
                // m_CkBox_CheckedChanged. With ProcessChkedChange raised, that handler writes
                // p_Check into "Select All" for every cached row.
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                // Sets the label directly without Invoke, so callers must already be on the UI
                // thread.
                label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "UpdateCurrentFolderName", ex);
            }
        }
        /// <summary>
        /// Stores the CheckBox Value
        /// </summary>
        /// <param name="p_Check"></param>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                // Only records the value. The header box is not touched, so no CheckedChanged runs
                // and no rows change.
                this.CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckCkBox", ex);
            }
        }

        #endregion End: Class Function        



        #region Start: delegates

        /// <summary>
        /// These delegates match the public methods so Invoke can call them again on the grid's UI
        /// thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();

        private delegate void m_Refresh();

        #endregion End: delegates

        #region Start: private Event handler

        private void panel_Section_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a SkyBlue outline over the panel's client area on every repaint.
                Rectangle rect = panel_Section.ClientRectangle;
                e.Graphics.DrawRectangle(System.Drawing.Pens.SkyBlue, rect);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "panel_Section_Paint", ex);
            }
        }
        private void SysDataGridViewMails_MultiSelectChanged(object sender, EventArgs e)
        {
        }
        private void sysDataGridViewMails_CellShiftClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Creates the grid here rather than in a constructor, so m_DataTable must already be set
        /// by the DataTable constructor. All grid event handlers are wired before the grid is added
        /// to the panel.
        /// </summary>
        private void MailsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                
                this.sysDataGridView = new SysDataGridView2();
                this.sysDataGridView.CellClick += new EventHandler<GridCellClickEventArgs>(SysDataGridView_CellClick);
                this.sysDataGridView.event_AddRowsToGridView += new SysDataGridView2.AddRowObjectDelegate(dataGridView_MailItems_event_AddRowsToGridView);
                this.sysDataGridView.PostRenderCell += new EventHandler<GridPostRenderCellEventArgs>(this.dataGridView_MailItems_PostRenderCell);
                this.sysDataGridView.event_RowsCountUpdated += new SysDataGridView2.RowsCountUpdatedDelegate(DataGridView_MailItems_event_RowsCountUpdated);
                this.sysDataGridView.RowLoaded += new EventHandler<GridRowLoadedEventArgs>(SysDataGridView_RowLoaded);
                this.sysDataGridView.PostRenderRow += new EventHandler<GridPostRenderRowEventArgs>(SysDataGridView_PostRenderRow);
                this.sysDataGridView.GetRowStyle += new EventHandler<GridGetRowStyleEventArgs>(SysDataGridView_GetRowStyle);
                this.sysDataGridView.MouseClick += new MouseEventHandler(SysDataGridView_MouseClick);
                this.sysDataGridView.KeyDown += new KeyEventHandler(SysDataGridView_KeyDown);
                this.sysDataGridView.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(SysDataGridView_LoadVirtualRow);
                this.sysDataGridView.RowAdded += new EventHandler<GridRowAddedEventArgs>(SysDataGridView_RowAdded);

                this.sysDataGridView.PrimaryGrid.ShowRowHeaders = false;

                this.sysDataGridView.GridMode = GalneVan.Tools.SysGridView2.Enumerators.Mode.CacheManager;
                this.sysDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
                // Docked to fill panel_MailControl, which is the lower 92% row of the main layout.
                this.panel_MailControl.Controls.Add(this.sysDataGridView);

                // Builds the grid columns from the constructor's table. With the parameterless
                // constructor this gets null.
                this.sysDataGridView.SetColumnsOfGridView(this.m_DataTable);
                //For Checkbox In Top Of DataGridView
                this.m_CkBox = new CheckBox();
                this.m_CkBox.Size = new Size(20, 20);
                // Three states let the box show Indeterminate when only some rows are checked.
                this.m_CkBox.ThreeState = true;
                this.m_CkBox.BackColor = Color.Transparent;
                this.m_CkBox.Location = new Point(4, 7);
                this.m_CkBox.Enabled = false;


                this.m_CkBox.CheckedChanged += new System.EventHandler(m_CkBox_CheckedChanged);
                this.m_CkBox.CheckStateChanged += new System.EventHandler(m_CkBox_CheckStateChanged);
                this.m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);
                this.m_CkBox.KeyDown += new KeyEventHandler(m_CkBox_KeyDown);
                this.m_CkBox.KeyUp += new KeyEventHandler(m_CkBox_KeyUp);
                // Added to the grid's own Controls, so its (4, 7) location is relative to the
                // grid's top-left corner and it moves with the grid.
                this.sysDataGridView.Controls.Add(this.m_CkBox);
                m_CkBox.Enabled = false;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailsViewUserControl_Load", ex);
            }
        }




        /// <summary>
        /// Shift+Up or Shift+Down marks every selected row as checked in the cached table and
        /// returns. Any other key only refreshes the export button and, for Up, re-syncs the header
        /// box with the check value of the first selected row.
        /// </summary>
        private void SysDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            //for selecting items with shift key
            try
            {
                if (e.Modifiers == Keys.Shift)
                {
                    if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up))
                    {
                        if (sysDataGridView.SelectedRows.Length >= 1)
                        {
                            for (int i = 0; i < sysDataGridView.SelectedRows.Length; i++)
                            {
                                if (sysDataGridView.ActiveCell.Value != null)
                                {
                                    bool bl = (bool)(this.sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"]);
                                    // True when the row's "Select All" value parses as false, that
                                    // is, when the row is not yet checked.
                                    if (!(bool.Parse(this.sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"].ToString())) && !(bool.Parse(this.sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"].ToString())))
                                    {
                                        this.sysDataGridView.m_dtCacheSource.Rows[sysDataGridView.SelectedRows[i].Index]["Select All"] = true;


                                        // Counts cached rows still unchecked. If that count equals
                                        // the grid's row count, the header goes Unchecked and
                                        // subscribers get false. Otherwise a Checked or Unchecked
                                        // header turns Indeterminate.
                                        if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = false").Length)
                                        {
                                            if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Indeterminate))
                                            {

                                                // Lowered before the state change so CheckedChanged
                                                // does not rewrite every row. If Checked does not
                                                // flip, for example Checked to Indeterminate,
                                                // CheckStateChanged raises the flag again.
                                                ProcessChkedChange = false;
                                                m_CkBox.CheckState = CheckState.Unchecked;
                                                if (this.evt_TopCkBoxChecked != null)
                                                    evt_TopCkBoxChecked(false);
                                            }
                                        }
                                        else if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Unchecked))
                                        {
                                            ProcessChkedChange = false;
                                            m_CkBox.CheckState = CheckState.Indeterminate;
                                        }
                                    }


                                    sysDataGridView.Refresh();
                                }
                            }
                            // The Shift+arrow path ends here, so the export and header logic below
                            // runs only for other keys.
                            return;
                        }
                    }
                }
                // RowIndex starts at 0 and is set only from cell indices, so export is turned back
                // on unless a negative row index was recorded.
                this.sysBtnExport.Enabled = false;
                m_bIsExportSelected = false;
                if (RowIndex >= 0)
                {                    
                    this.sysBtnExport.Enabled = true;
                }
                if (e.KeyCode == Keys.Up)
                {
                    // ColumnName.IndexOf("Select All") on a column named "Select All" returns 0,
                    // so this tests ColumnIndex == 0, the checkbox column.
                    if (ColumnIndex == sysDataGridView.m_dtCacheSource.Columns["Select All"].ColumnName.IndexOf("Select All"))
                    {
                        if (Convert.ToBoolean(sysDataGridView.SelectedRows[0][ColumnIndex].Value) == true)
                        {
                            // Every cached row checked makes the header Checked and raises true. A
                            // partial set turns the header Indeterminate and raises true only when
                            // coming from Unchecked.
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if ((m_CkBox.CheckState == CheckState.Unchecked) || (m_CkBox.CheckState == CheckState.Indeterminate))
                                {                                   
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    if (this.evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(true);
                                }
                            }
                            else if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Unchecked))
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (this.evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(true);
                                }

                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Indeterminate;
                            }
                        }
                        else if (Convert.ToBoolean(sysDataGridView.SelectedRows[0][ColumnIndex].Value) == false)
                        {

                            // The false case mirrors the true case. If no cached row is checked,
                            // the header goes Unchecked and false is raised; otherwise it turns
                            // Indeterminate without raising anything.
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Indeterminate))
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    if (this.evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(false);
                                }
                            }
                            else if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Unchecked))
                            {
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Indeterminate;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_KeyDown", ex);
            }
        }

        /// <summary>
        /// Clears export, then re-enables it for a data row. A right click selects the row and
        /// opens an Export menu. A left click on column 0 re-syncs the header box using the same
        /// rules as Shift+Up in the key handler.
        /// </summary>
        private void SysDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //if rows dont have any mail,calendaritems,events
                //No need to process the code or show Export
                
                this.sysBtnExport.Enabled = false;
                m_bIsExportSelected = false;
                GridCell cell = this.sysDataGridView.ActiveCell;
                int rowIndex = cell.RowIndex;
                // A negative row index, such as a click outside the data rows, returns with export
                // left off.
                if (rowIndex < 0)
                {
                    return;
                }

                RowIndex = rowIndex;
                ColumnIndex = cell.ColumnIndex;
                
                //KeyPress event may change RowIndex to -1.
                if (RowIndex >= 0)
                {                    
                    this.sysBtnExport.Enabled = true;
                }
                if (e.Button == MouseButtons.Right)
                {
                    // Selects the clicked row before the menu opens for it.
                    this.sysDataGridView.Rows[RowIndex].IsSelected = true;

                    this.sysDataGridView.Rows[RowIndex].AllowSelection = true;
                    // A new one-item menu is built on every right click. Its Export item raises
                    // evt_ExportMail through f_ExpToolStrpMnuItm_Click.
                    ContextMenuStrip menu = new ContextMenuStrip();
                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    menuItem.Text = "Export";
                    menuItem.ToolTipText = "Current item will be exported";
                    menuItem.Click += new EventHandler(f_ExpToolStrpMnuItm_Click);
                    menu.Items.Add(menuItem);
                    menu.Show(MousePosition.X, MousePosition.Y);
                    // Passes the row's "Tag" cell value. CellClick also raises evt_RightClick on
                    // right clicks, but with the Cells[9] value.
                    if (this.evt_RightClick != null)
                            evt_RightClick(sysDataGridView.Rows[RowIndex].Cells["Tag"].Value, RowIndex, ColumnIndex);

                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Same column-0 test as in the key handler, because IndexOf returns 0.
                    if (ColumnIndex == sysDataGridView.m_dtCacheSource.Columns["Select All"].ColumnName.IndexOf("Select All"))
                    {
                        if (Convert.ToBoolean(sysDataGridView.SelectedRows[0][ColumnIndex].Value) == true)
                        {
                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if ((m_CkBox.CheckState == CheckState.Unchecked) || (m_CkBox.CheckState == CheckState.Indeterminate))
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    if (this.evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(true);
                                }
                            }
                            else if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Unchecked))
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (this.evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(true);
                                }

                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Indeterminate;
                            }
                        }
                        else if (Convert.ToBoolean(sysDataGridView.SelectedRows[0][ColumnIndex].Value) == false)
                        {

                            if (sysDataGridView.RowCount == sysDataGridView.m_dtCacheSource.Select("[Select All] = false").Length)
                            {
                                if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Indeterminate))
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Unchecked;
                                    if (this.evt_TopCkBoxChecked != null)
                                        evt_TopCkBoxChecked(false);
                                }
                            }
                            else if ((m_CkBox.CheckState == CheckState.Checked) || (m_CkBox.CheckState == CheckState.Unchecked))
                            {
                                ProcessChkedChange = false;
                                m_CkBox.CheckState = CheckState.Indeterminate;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_MouseClick", ex);
            }
        }

        private void SysDataGridView_GetRowStyle(object sender, GridGetRowStyleEventArgs e)
        {
            // Every row style request gets a two-colour background running from Red to SeaShell.
            e.Style.Background.Color1 = Color.Red;
            e.Style.Background.Color2 = Color.SeaShell;
        }

        private void SysDataGridView_PostRenderRow(object sender, GridPostRenderRowEventArgs e)
        {
        }

        private void SysDataGridView_RowLoaded(object sender, GridRowLoadedEventArgs e)
        {
            // Refreshes only when the event arrives from another thread. On the UI thread this
            // handler does nothing.
            if (this.sysDataGridView.InvokeRequired)
            {
                sysDataGridView.Invoke(new MethodInvoker(() =>
                {
                    this.sysDataGridView.Refresh();
                }));
            }
        }

        /// <summary>
        /// A row whose Cells[12] converts to true gets red text in every cell. A cell whose style
        /// cannot be set is skipped so the rest still change.
        /// </summary>
        private void SysDataGridView_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            try
            {                
                GridRow row = e.GridRow;

                // Cells[12] is read by position. Convert.ToBoolean(null) returns false, so an
                // empty cell leaves the row's colours unchanged. A row with fewer cells throws,
                // and the outer catch ignores it.
                if (Convert.ToBoolean(row.Cells[12].Value))
                {
                    foreach (GridCell cell in row.Cells)
                    {
                        try
                        {
                            cell.CellStyles.Styles[0].TextColor = Color.Red;
                        }
                        catch (Exception Ex)
                        {

                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void SysDataGridView_RowAdded(object sender, GridRowAddedEventArgs e)
        {
            try
            {
                // Takes the grid's active row from the sender rather than a row from e, so the
                // colouring applies to whichever row is active when the event fires.
                GridRow row = ((SysDataGridView2)sender).ActiveRow;

                if (Convert.ToBoolean(row.Cells[12].Value))
                {
                    foreach (GridCell cell in row.Cells)
                    {
                        try
                        {
                            cell.CellStyles.Styles[0].TextColor = Color.Red;
                        }
                        catch (Exception Ex)
                        {

                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void ColumnHeaderClick(object sender, GridColumnHeaderClickEventArgs e)
        {

        }

        private void SortChnaged_Event(object sender, GridEventArgs e)
        {

        }
        private void dataGridView_MailItems_PostRenderCell(object sender, GridPostRenderCellEventArgs e)
        {
        }

        private void DataGridView_MailItems_event_RowsCountUpdated(int p_RowsCount)
        {
        }

        /// <summary>
        /// Turns the delimiter token into a comma. Spaces are collapsed first so that at most one
        /// space can sit on either side of the token. The spaced form is replaced before the
        /// one-sided forms, so no stray space is left. For example, "a  PRINOVEXCOMMADELIMITER b"
        /// becomes "a,b". Null or empty input is returned unchanged.
        /// </summary>
        private string FilterTag(string Tags)
        {
            try
            {
                if (!String.IsNullOrEmpty(Tags))
                {
                    if (Tags.Contains("PRINOVEXCOMMADELIMITER"))
                    {
                        // Runs of spaces are collapsed first, so only the single-space variants of
                        // the token need to be replaced.
                        Tags = RemoveExtraSpacesFromString(Tags);
                        Tags = Tags.Replace(" PRINOVEXCOMMADELIMITER ", ",");
                        Tags = Tags.Replace("PRINOVEXCOMMADELIMITER ", ",");
                        Tags = Tags.Replace(" PRINOVEXCOMMADELIMITER", ",");
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "FilterTag", ex);
            }

            // Tags is reassigned step by step, so after an exception the string as changed so far
            // is returned.
            return Tags;
        }

        /// <summary>
        /// A space is dropped whenever the next character is also a space, so each run keeps only
        /// its last space. For example, "a   b" with three spaces becomes "a b". Tabs and other
        /// whitespace are kept.
        /// </summary>
        public static string RemoveExtraSpacesFromString(string Tags)
        {
            StringBuilder newString = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(Tags))
                {
                    for (int i = 0; i < Tags.Length; i++)
                    {
                        if (!((i + 1 < Tags.Length) && (Tags[i] == ' ' && Tags[i + 1] == ' ')))
                        {                            
                            newString.Append(Tags[i]);
                        }
                    }
                }
                else
                {
                    // Null or empty input is returned as it is, without building a new string.
                    return Tags;
                }
                newString.Append("");
            }
            catch (Exception ex)
            {

            }
            // If the loop throws, the characters appended so far are returned.
            return newString.ToString();
        }

        /// <summary>
        /// Delimiter tokens become commas, and spaces are collapsed afterwards. The text is split at
        /// the commas, so a single tag gives a one-item list. Empty entries and entries that are
        /// exactly one space are dropped. Null input throws inside the try, and the method then
        /// returns the empty list created before it.
        /// </summary>
        public static List<string> GetTagListFromString(string f_strTagList)
        {
            List<string> lstTags = null;
            try
            {
                lstTags = new List<string>();
                // The token is replaced before spaces are collapsed, so spaces beside it stay in
                // the parts. For example, "a PRINOVEXCOMMADELIMITER b" becomes "a , b" and splits
                // into "a " and " b". Text without the token is still split at any commas it
                // already has.
                if (f_strTagList.Contains("PRINOVEXCOMMADELIMITER"))
                {
                    f_strTagList = f_strTagList.Replace("PRINOVEXCOMMADELIMITER", ",");
                    f_strTagList = RemoveExtraSpacesFromString(f_strTagList);
                }
                {
                    foreach (string strTag in f_strTagList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Only an entry of exactly one space is dropped. Entries of two or more
                        // spaces, and surrounding spaces on real tags, are kept.
                        if (!strTag.Equals(" "))
                        {
                            lstTags.Add(strTag);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return lstTags;

        }

        private bool dataGridView_MailItems_event_AddRowsToGridView(DataRow p_dataRow, GridVirtualRowEventArgs e)
        {
          // Hands the row to the grid's AddRowObject and returns whatever that reports.
          return  this.sysDataGridView.AddRowObject(p_dataRow, e);
        }
        /// <summary>
        /// A click on column 0 flips that row's "Select All" value in the cached table.
        /// </summary>
        private void SysDataGridView_CellClick(object sender, GridCellClickEventArgs e)
        {
            try
            {
                // Clicks on an empty grid do nothing. Otherwise the active row's Cells[9] becomes
                // f_MailObj before any further handling.
                if (this.sysDataGridView.Rows.Count >= 1)
                {
                    GridRow row = ((SysDataGridView2)sender).ActiveRow;
                    f_MailObj = row.Cells[9].Value;
                    RowIndex = e.GridCell.RowIndex;
                    ColumnIndex = e.GridCell.ColumnIndex;
                    // A right click only notifies evt_RightClick and returns. It neither toggles a
                    // check value nor raises eGetMailObject.
                    if (e.MouseEventArgs.Button == MouseButtons.Right)
                    {
                        if (evt_RightClick != null)
                            evt_RightClick(f_MailObj, e.GridCell.RowIndex, e.GridCell.ColumnIndex);
                        return;
                    }


                    if (e.GridCell.ColumnIndex == 0)
                    {
                        int rowindex = 0;
                        // Finds the cached row whose "Mail Id" equals the grid row's Cells[11]
                        // value. object.Equals compares boxed values, so equal ids of the same
                        // type match. If none match, rowindex stays 0 and row 0 is written.
                        for (int i = 0; i < sysDataGridView.m_dtCacheSource.Rows.Count; i++)
                        {
                            if (Equals(this.sysDataGridView.m_dtCacheSource.Rows[i]["Mail Id"], row.Cells[11].Value))
                            {
                                rowindex = i;
                                break;
                            }
                        }

                        // The new cached value is the opposite of what the grid currently shows in
                        // Cells[0]. Refresh then redraws the grid from the cache.
                        if (Convert.ToBoolean(row.Cells[0].Value))
                        {		                        
                            sysDataGridView.m_dtCacheSource.Rows[rowindex]["Select All"] = false;
                        }
                        else
                        {
                            sysDataGridView.m_dtCacheSource.Rows[rowindex]["Select All"] = true;
                        }
                        sysDataGridView.Refresh();
                    }
                    eGetMailObject(f_MailObj);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "sysDataGridViewMails_CellClick", ex);
            }
        }

        /// <summary>
        /// CheckBox raises CheckedChanged before CheckStateChanged. Raising the flag here restores
        /// it even when only the state changed, for example Checked to Indeterminate, where Checked
        /// stays true, CheckedChanged never runs and the lowered flag would otherwise stay lowered.
        /// </summary>
        private void m_CkBox_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {

            // To Avoid Indefine state
                ProcessChkedChange = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckStateChanged", ex);
            }            
        }

        /// <summary>
        /// By the time MouseClick runs, the click has already advanced the three-state cycle
        /// Unchecked, Checked, Indeterminate. Resetting Indeterminate to Unchecked turns that cycle
        /// into a plain toggle. Checked to Unchecked then fires CheckedChanged, which clears every
        /// row before subscribers hear false.
        /// </summary>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // To Indert UnChecked State After Indertmidiate State
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;

                if (this.evt_TopCkBoxChecked != null)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
               
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_MouseClick", ex);
            }
        }

        /// <summary>
        /// Applies the same Indeterminate-to-Unchecked step and notification when a key is pressed
        /// with Shift held or when Down is pressed while the header box has focus.
        /// </summary>
        private void m_CkBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // To Indert UnChecked State After Indertmidiate State
                if (e.Modifiers == Keys.Shift || e.KeyCode == Keys.Down)
                {
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;

                    if (this.evt_TopCkBoxChecked != null)
                        evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_KeyDown", ex);
            }
        }

        /// <summary>
        /// The same step for Shift+Up, handled on key release.
        /// </summary>
        private void m_CkBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {             

                if (e.Shift && e.KeyCode == Keys.Up)
                {
                    // To Indert UnChecked State After Indertmidiate State
                    if (m_CkBox.CheckState == CheckState.Indeterminate)
                        m_CkBox.CheckState = CheckState.Unchecked;

                    if (this.evt_TopCkBoxChecked != null)
                        evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_KeyUp", ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Consumes the one-shot guard: it is raised again and the bulk update is skipped
                // for this change.
                if (!this.ProcessChkedChange)
                {
                    this.ProcessChkedChange = true;
                    return;
                }
                // CheckedChanged fires only when Checked flips, so the else branch covers every
                // state other than Checked. After the loop, f_MailObj holds the last cached row's
                // Tag and RowIndex is 0. Clearing sets f_MailObj to null.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < this.sysDataGridView.m_dtCacheSource.Rows.Count; ++i)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = true;
                            f_MailObj = this.sysDataGridView.m_dtCacheSource.Rows[i]["Tag"];
                            RowIndex = 0;

                        }
                    }
                }
                else
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = 0; i < this.sysDataGridView.m_dtCacheSource.Rows.Count; ++i)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = false;
                            f_MailObj = null;
                        }
                    }
                }
                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Same guard and rule as the handler above, applied only to the new rows. For example,
        /// RowIndex 5 and RowCount 3 write rows 5, 6 and 7 of the cached table.
        /// </summary>
        private void m_CkBox_CheckedChanged(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (!this.ProcessChkedChange)
                {
                    this.ProcessChkedChange = true;
                    return;
                }
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; ++i)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = true;
                        }
                    }
                    RowIndex = 0;
                }
                else
                {
                    if (this.sysDataGridView.m_dtCacheSource != null)
                    {
                        for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; ++i)
                        {
                            this.sysDataGridView.m_dtCacheSource.Rows[i]["Select All"] = false;
                        }
                    }
                }
                sysDataGridView.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_CkBox_CheckedChanged", ex);
            }
        }

        private void sysDataGridViewMails_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void mark_deleted_item_red(DataGridViewRowsAddedEventArgs e)
        {
            string l_strFnName = "mark_deleted_item_red";

            try
            {
                // Walks the same inclusive range of newly added rows, e.RowIndex to e.RowIndex +
                // e.RowCount - 1.
                for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; ++i)
                {
                    if (sysDataGridView.m_dtCacheSource.Rows[i]["Type"].ToString() == "Mail")
                    {
                        bool mailDeleted = (bool)sysDataGridView.m_dtCacheSource.Rows[i]["Deleted"];
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFnName, ex);
            }
        }

        /// <summary>
        /// Disposes the table given to the constructor and the grid built in Load. Either may be
        /// null, depending on which constructor ran and whether Load happened.
        /// </summary>
        protected void DisposeMembers()
        {
           try
           {
               if (m_DataTable != null)
               {
               m_DataTable.Dispose();
               }          
             
               if (sysDataGridView != null)
               {
                   sysDataGridView.Dispose();
               } 
           }
           catch (Exception ex)
           {
               MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
           }
        }

        #endregion End: private Event handler

        private void sysBtnExport_Click(object sender, EventArgs e)
        {
            string l_strFnName = "sysBtnExport_Click";

            try
            {
                 // Sends the last clicked item, row and column to the subscriber. These values
                 // come from the most recent click or bulk check.
                 if   (eve_del_Export_From_Grid != null)
                     eve_del_Export_From_Grid(f_MailObj, RowIndex, ColumnIndex);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFnName, ex);
            }
        }

        #region Event Handler streams
        //Events to be redircted using single level Event Handler

        public delegate void del_ExportMail(Object p_MailId);
        public event del_ExportMail evt_ExportMail;
        public delegate void del_Export_From_Grid(Object p_MailId, int RowIndex, int ColumnIndex);
        public event del_Export_From_Grid eve_del_Export_From_Grid;

        public delegate void del_RightClick(Object p_MailId, int RowIndex, int ColumnIndex);
        public event del_RightClick evt_RightClick;

        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        private void f_ExpToolStrpMnuItm_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports the "Tag" value of the first selected row. The right click that opened
                // the menu selected its row beforehand.
                if (this.evt_ExportMail != null)
                    this.evt_ExportMail(sysDataGridView.SelectedRows[0].Cells["Tag"].Value);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "f_ExpToolStrpMnuItm_Click", ex);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // DisposeMembers runs whether disposing is true or false, and its errors are logged so
            // base.Dispose is still reached.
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

        /// <summary>
        /// Main layout: a top row at 8% and a lower row at 92%. The top row holds a 20-pixel icon
        /// column, a label column and the export button column; the lower row holds the panel that
        /// Load fills with the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.sysTableLayoutPanel1 = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysBtnExport = new GalneVan.Tools.SysButton.SysButton();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.panel_MailControl = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            this.sysTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_MailControl, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 0;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(253)))));
            this.panel_Section.Controls.Add(this.sysTableLayoutPanel1);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 30);
            this.panel_Section.TabIndex = 0;
            this.panel_Section.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Section_Paint);
            // 
            // sysTableLayoutPanel1
            // 
            this.sysTableLayoutPanel1.ColumnCount = 3;
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85.8156F));
            this.sysTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.1844F));
            this.sysTableLayoutPanel1.Controls.Add(this.sysBtnExport, 2, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.label_SectionName, 1, 0);
            this.sysTableLayoutPanel1.Controls.Add(this.pictureBox_SectionIcon, 0, 0);
            this.sysTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel1.Name = "sysTableLayoutPanel1";
            this.sysTableLayoutPanel1.RowCount = 1;
            this.sysTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel1.Size = new System.Drawing.Size(448, 30);
            this.sysTableLayoutPanel1.TabIndex = 2;
            // 
            // sysBtnExport
            // 
            this.sysBtnExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysBtnExport.Enabled = false;
            this.sysBtnExport.FlatAppearance.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.sysBtnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.sysBtnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Peru;
            this.sysBtnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnExport.Image = Resources.file_convert;
            this.sysBtnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sysBtnExport.Location = new System.Drawing.Point(387, 0);
            this.sysBtnExport.Margin = new System.Windows.Forms.Padding(0);
            this.sysBtnExport.Name = "sysBtnExport";
            this.sysBtnExport.Size = new System.Drawing.Size(61, 30);
            this.sysBtnExport.TabIndex = 2;
            this.sysBtnExport.Text = "Export Selected";
            this.sysBtnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sysBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.sysBtnExport.UseVisualStyleBackColor = true;
            this.sysBtnExport.Click += new System.EventHandler(this.sysBtnExport_Click);
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(80)))), ((int)(((byte)(138)))));
            this.label_SectionName.Location = new System.Drawing.Point(23, 0);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(44, 30);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Mail";
            this.label_SectionName.UseMnemonic = false;
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_SectionIcon.Image = Resources.mail;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_SectionIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(20, 30);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // panel_MailControl
            // 
            this.panel_MailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_MailControl.Location = new System.Drawing.Point(0, 30);
            this.panel_MailControl.Margin = new System.Windows.Forms.Padding(0);
            this.panel_MailControl.Name = "panel_MailControl";
            this.panel_MailControl.Size = new System.Drawing.Size(448, 347);
            this.panel_MailControl.TabIndex = 1;
            // 
            // MailsViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MailsViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.MailsViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.sysTableLayoutPanel1.ResumeLayout(false);
            this.sysTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
