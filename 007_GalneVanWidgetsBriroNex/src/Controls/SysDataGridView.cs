using System;
using System.Data;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex;

namespace GalneVan.Tools.SysDataGridView
{
    /// <summary>
    /// A DataGridView that shows a DataTable in virtual mode: cells are read from the table (its
    /// DefaultView, so a RowFilter applies) when drawn, and edits go back into it. With a
    /// PagingSize above zero the rows are shown a page at a time, the next page being added when
    /// the user scrolls to the end.
    /// </summary>
    public class SysDataGridView : DataGridView
    {
        private const string CLASS_NAME = "SysDataGridView";

        /// <summary>The table shown, as given to SetVirtualDataSource.</summary>
        public DataTable m_dtCacheSource;

        /// <summary>Rows shown per page; 0 shows every row at once.</summary>
        public int PagingSize { get; set; }

        /// <summary>Whether a click on a column header sorts the table by that column.</summary>
        public bool AllowSort { get; set; }

        /// <summary>Whether a cell shows its whole value as a tool tip.</summary>
        public bool AllowToolTipText
        {
            get { return ShowCellToolTips; }
            set { ShowCellToolTips = value; }
        }

        public SysDataGridView()
        {
            CellValueNeeded += OnCellValueNeeded;
            CellValuePushed += OnCellValuePushed;
            Scroll += OnScroll;
            ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
        }

        /// <summary>
        /// Shows the table. Columns the grid lacks are added for the table's columns (matched by
        /// name or DataPropertyName), hidden when the caller has laid out its own columns.
        /// </summary>
        public void SetVirtualDataSource(DataTable p_dataTable)
        {
            try
            {
                m_dtCacheSource = p_dataTable;
                VirtualMode = true;
                if (p_dataTable != null)
                {
                    bool l_bShowAdded = Columns.Count == 0;
                    foreach (DataColumn l_column in p_dataTable.Columns)
                    {
                        if (FindColumn(l_column.ColumnName) != null)
                            continue;
                        DataGridViewColumn l_gridColumn = l_column.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                            : l_column.DataType == typeof(byte[]) || typeof(System.Drawing.Image).IsAssignableFrom(l_column.DataType) ? new DataGridViewImageColumn()
                            : new DataGridViewTextBoxColumn();
                        l_gridColumn.Name = l_column.ColumnName;
                        l_gridColumn.HeaderText = l_column.Caption;
                        l_gridColumn.Visible = l_bShowAdded;
                        Columns.Add(l_gridColumn);
                    }
                }
                UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SetVirtualDataSource", ex);
            }
        }

        /// <summary>Re-reads the row count (first page only when paging) and redraws.</summary>
        public void UpdateSysGridView()
        {
            try
            {
                int l_count = m_dtCacheSource == null ? 0 : m_dtCacheSource.DefaultView.Count;
                RowCount = 0;
                RowCount = PagingSize > 0 ? Math.Min(PagingSize, l_count) : l_count;
                Invalidate();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "UpdateSysGridView", ex);
            }
        }

        /// <summary>
        /// A click on a check box cell ticks or unticks it, the grid being read-only to typing,
        /// before the click handlers read it.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                this[e.ColumnIndex, e.RowIndex].Value = !Convert.ToBoolean(this[e.ColumnIndex, e.RowIndex].Value);
            base.OnCellClick(e);
        }

        private DataGridViewColumn FindColumn(string p_tableColumn)
        {
            foreach (DataGridViewColumn l_column in Columns)
                if (l_column.Name == p_tableColumn || l_column.DataPropertyName == p_tableColumn)
                    return l_column;
            return null;
        }

        private string TableColumnOf(int p_columnIndex)
        {
            DataGridViewColumn l_column = Columns[p_columnIndex];
            string l_name = string.IsNullOrEmpty(l_column.DataPropertyName) ? l_column.Name : l_column.DataPropertyName;
            return m_dtCacheSource.Columns.Contains(l_name) ? l_name : null;
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (m_dtCacheSource == null || e.RowIndex >= m_dtCacheSource.DefaultView.Count)
                return;
            string l_name = TableColumnOf(e.ColumnIndex);
            if (l_name != null)
            {
                object l_value = m_dtCacheSource.DefaultView[e.RowIndex][l_name];
                e.Value = l_value == DBNull.Value ? null : l_value;
            }
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (m_dtCacheSource == null || e.RowIndex >= m_dtCacheSource.DefaultView.Count)
                return;
            string l_name = TableColumnOf(e.ColumnIndex);
            if (l_name != null)
                m_dtCacheSource.DefaultView[e.RowIndex][l_name] = e.Value ?? DBNull.Value;
        }

        private void OnScroll(object sender, ScrollEventArgs e)
        {
            if (PagingSize <= 0 || m_dtCacheSource == null || e.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;
            int l_count = m_dtCacheSource.DefaultView.Count;
            if (RowCount < l_count && FirstDisplayedScrollingRowIndex + DisplayedRowCount(false) >= RowCount)
                RowCount = Math.Min(RowCount + PagingSize, l_count);
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!AllowSort || m_dtCacheSource == null || !VirtualMode)
                return;
            string l_name = TableColumnOf(e.ColumnIndex);
            if (l_name == null)
                return;
            try
            {
                m_dtCacheSource.DefaultView.Sort = m_dtCacheSource.DefaultView.Sort == l_name + " ASC" ? l_name + " DESC" : l_name + " ASC";
                Invalidate();
            }
            catch (Exception ex)
            {
                // A column whose values cannot be compared is not sorted.
                MainUserControl.LogError(CLASS_NAME, "OnColumnHeaderMouseClick", ex);
            }
        }
    }
}
