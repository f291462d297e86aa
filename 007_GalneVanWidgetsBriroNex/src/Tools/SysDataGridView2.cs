/*
 * Shows a DataTable in a virtual-mode grid that builds row objects only when they are needed.
 * GetGridRow makes a GridRow for an index, caches it in m_loadedRows and fills it, through
 * event_AddRowsToGridView or AddRowObject. It then raises LoadVirtualRow and RowLoaded. Cell
 * values and text colours are served from that cache, and UpdateSysGridView, Refresh and
 * GridRows.Clear empty it so the next paint reloads from the table. m_dtCacheSource must be set,
 * normally through SetVirtualDataSource, before any row is shown, since GetGridRow reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace GalneVan.Tools.SysGridView2
{
    /// <summary>
    /// Mode has a single value. GridMode only stores it, and no code in this class reads it.
    /// </summary>
    public static class Enumerators
    {
        /// <summary>CacheManager: the rows stay in m_dtCacheSource and are loaded as they are shown.</summary>
        public enum Mode { CacheManager }
    }

    /// <summary>
    /// The mail list grid: a DataGridView in virtual mode over m_dtCacheSource. Each row shown is
    /// loaded once into a GridRow (event_AddRowsToGridView, then LoadVirtualRow and RowLoaded), whose
    /// cells the handlers read and colour; Refresh drops the loaded rows so edits of the table show.
    /// </summary>
    public class SysDataGridView2 : DataGridView
    {
        /// <summary>
        /// A handler replaces AddRowObject for every row it sees. GetGridRow ignores the bool it
        /// returns.
        /// </summary>
        public delegate bool AddRowObjectDelegate(DataRow p_dataRow, GridVirtualRowEventArgs e);
        public event AddRowObjectDelegate event_AddRowsToGridView;
        public delegate void RowsCountUpdatedDelegate(int p_rowsCount);
        /// <summary>
        /// Raised with the new RowCount each time UpdateSysGridView runs, including 0 after
        /// ClearSysGridView.
        /// </summary>
        public event RowsCountUpdatedDelegate event_RowsCountUpdated;

        /// <summary>
        /// Hides DataGridView.CellClick. Subscribers through a SysDataGridView2 reference get this
        /// event, raised from OnMouseClick with the clicked GridCell. Code holding a DataGridView
        /// reference subscribes to the base event instead.
        /// </summary>
        public new event EventHandler<GridCellClickEventArgs> CellClick;
        public event EventHandler<GridPostRenderCellEventArgs> PostRenderCell;
        public event EventHandler<GridRowLoadedEventArgs> RowLoaded;
        public event EventHandler<GridPostRenderRowEventArgs> PostRenderRow;
        public event EventHandler<GridGetRowStyleEventArgs> GetRowStyle;
        public event EventHandler<GridVirtualRowEventArgs> LoadVirtualRow;
        public event EventHandler<GridRowAddedEventArgs> RowAdded;

        public DataTable m_dtCacheSource;
        /// <summary>
        /// Keyed by row index, so an entry is only valid until the table changes. For that reason
        /// every reload path clears it.
        /// </summary>
        private readonly Dictionary<int, GridRow> m_loadedRows = new Dictionary<int, GridRow>();

        public SysDataGridView2()
        {
            // In virtual mode the grid holds no values itself and asks OnCellValueNeeded for each
            // cell it shows.
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            PrimaryGrid = new GridPanel(this);
            Rows = new GridRows(this);
        }

        public Enumerators.Mode GridMode { get; set; }
        public GridPanel PrimaryGrid { get; }
        /// <summary>
        /// Hides the base Rows. base.Rows is still used internally to set selection on the real
        /// rows.
        /// </summary>
        public new GridRows Rows { get; }

        public new GridRow[] SelectedRows
        {
            get
            {
                List<GridRow> l_rows = new List<GridRow>();
                // Each selected row goes through GetGridRow, so reading SelectedRows can load rows
                // and raise their load events.
                foreach (DataGridViewRow l_row in base.SelectedRows)
                    l_rows.Add(GetGridRow(l_row.Index));
                return l_rows.ToArray();
            }
        }

        public GridCell ActiveCell
        {
            // Null when there is no current cell. The column index selects the GridRow cell, which
            // matches because cells are added in grid column order.
            get { return CurrentCell == null ? null : GetGridRow(CurrentCell.RowIndex).Cells[CurrentCell.ColumnIndex]; }
        }

        public GridRow ActiveRow
        {
            get { return CurrentCell == null ? null : GetGridRow(CurrentCell.RowIndex); }
        }

        /// <summary>One column a table column: check box for bool, image for images, else text; ExtendedProperties["Hidden"] true hides it.</summary>
        public void SetColumnsOfGridView(DataTable p_dataTable)
        {
            // A null table leaves the existing columns in place.
            if (p_dataTable == null)
                return;
            Columns.Clear();
            foreach (DataColumn l_dtc in p_dataTable.Columns)
            {
                DataGridViewColumn l_column;
                if (l_dtc.DataType == typeof(bool))
                    l_column = new DataGridViewCheckBoxColumn();
                else if (typeof(Image).IsAssignableFrom(l_dtc.DataType))
                    l_column = new DataGridViewImageColumn { DefaultCellStyle = { NullValue = null } };
                else
                    l_column = new DataGridViewTextBoxColumn();
                l_column.Name = l_dtc.ColumnName;
                // A "Select All" column or a column of exactly type Bitmap becomes a fixed
                // 20-pixel column without header text. Other image types and other bool columns
                // keep their names as headers.
                if (l_dtc.ColumnName == "Select All" || l_dtc.DataType == typeof(Bitmap))
                {
                    l_column.HeaderText = "";
                    l_column.Width = 20;
                    l_column.Resizable = DataGridViewTriState.False;
                }
                // Convert.ToBoolean(null) is false, so a column without a "Hidden" entry stays
                // visible. A "true" string or true hides it.
                l_column.Visible = !Convert.ToBoolean(l_dtc.ExtendedProperties["Hidden"]);
                Columns.Add(l_column);
            }
        }

        public void SetVirtualDataSource(DataTable p_dataTable)
        {
            m_dtCacheSource = p_dataTable;
            // Columns are built only while the grid has none. A later table reuses the existing
            // columns, and AddRowObject gives null for any column the new table lacks.
            if (ColumnCount == 0)
                SetColumnsOfGridView(p_dataTable);
            UpdateSysGridView();
        }

        /// <summary>Shows the rows the table holds now.</summary>
        public void UpdateSysGridView()
        {
            // Cleared before RowCount changes, so the repaint loads rows from the current table
            // rather than cached rows of an old one.
            m_loadedRows.Clear();
            // A null table gives 0 rows.
            RowCount = m_dtCacheSource == null ? 0 : m_dtCacheSource.Rows.Count;
            event_RowsCountUpdated?.Invoke(RowCount);
            Invalidate();
        }

        /// <summary>Drops the table and its rows; the columns stay.</summary>
        public void ClearSysGridView()
        {
            m_dtCacheSource = null;
            UpdateSysGridView();
        }

        /// <summary>Fills the row with the data row's values, one cell a grid column.</summary>
        public bool AddRowObject(DataRow p_dataRow, GridVirtualRowEventArgs e)
        {
            foreach (DataGridViewColumn l_column in Columns)
            {
                // A grid column absent from the table, or DBNull, gives a null cell. One cell is
                // added per grid column, in order, so a cell's index equals its column index.
                object l_value = p_dataRow.Table.Columns.Contains(l_column.Name) ? p_dataRow[l_column.Name] : null;
                e.GridRow.AddCell(l_value == DBNull.Value ? null : l_value);
            }
            return true;
        }

        public override void Refresh()
        {
            // Clears the cache before repainting, so each shown row is rebuilt and its load events
            // run again.
            m_loadedRows.Clear();
            base.Refresh();
        }

        private GridRow GetGridRow(int p_index)
        {
            GridRow l_row;
            if (m_loadedRows.TryGetValue(p_index, out l_row))
                return l_row;
            // The row gets its index, a lookup from column name to column index, and a callback
            // that sets the selection of the matching base row.
            l_row = new GridRow(p_index, p_name => Columns[p_name].Index, (p_row, p_selected) => base.Rows[p_row.Index].Selected = p_selected);
            // Cached before filling, so a handler that reads the same index through Rows[index]
            // during the load events gets this row instead of starting another load.
            m_loadedRows[p_index] = l_row;
            GridVirtualRowEventArgs l_args = new GridVirtualRowEventArgs(l_row);
            DataRow l_dataRow = m_dtCacheSource.Rows[p_index];
            // An attached handler does all the filling; AddRowObject then does not run.
            if (event_AddRowsToGridView != null)
                event_AddRowsToGridView(l_dataRow, l_args);
            else
                AddRowObject(l_dataRow, l_args);
            // Order is fill, then LoadVirtualRow, then RowLoaded, so RowLoaded handlers see the
            // cells LoadVirtualRow set.
            LoadVirtualRow?.Invoke(this, l_args);
            RowLoaded?.Invoke(this, new GridRowLoadedEventArgs(l_row));
            return l_row;
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            GridRow l_row = GetGridRow(e.RowIndex);
            // A cell index beyond what the fill added leaves the value unset, so the cell shows
            // empty.
            if (e.ColumnIndex < l_row.Cells.Count)
                e.Value = l_row.Cells[e.ColumnIndex].Value;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            GridRow l_row = GetGridRow(e.RowIndex);
            // Only the first style's TextColor is used, and Color.Empty keeps the grid's default
            // fore colour.
            if (e.ColumnIndex < l_row.Cells.Count && l_row.Cells[e.ColumnIndex].CellStyles.Styles[0].TextColor != Color.Empty)
                e.CellStyle.ForeColor = l_row.Cells[e.ColumnIndex].CellStyles.Styles[0].TextColor;
        }

        /// <summary>A right click makes the cell active too, so handlers read the clicked row.</summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Header and row-header clicks have index -1 and change nothing.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                CurrentCell = this[e.ColumnIndex, e.RowIndex];
            base.OnCellMouseDown(e);
        }

        /// <summary>A cell's CellClick comes before the control's MouseClick, which reads what it changed.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            HitTestInfo l_hit = HitTest(e.X, e.Y);
            // Header hits have index -1 and raise no CellClick. CellClick runs before
            // base.OnMouseClick.
            if (l_hit.RowIndex >= 0 && l_hit.ColumnIndex >= 0 && CellClick != null)
                CellClick(this, new GridCellClickEventArgs(GetGridRow(l_hit.RowIndex).Cells[l_hit.ColumnIndex], e));
            base.OnMouseClick(e);
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            // One event per index in the added range. For example, RowIndex 3 with RowCount 2
            // raises events for 3 and 4.
            if (RowAdded != null)
                for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                    RowAdded(this, new GridRowAddedEventArgs(i));
        }

        /// <summary>
        /// The background GetRowStyle gives a row, from Color1 to Color2, is painted under the row;
        /// its cells paint their own backgrounds over it.
        /// </summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            base.OnRowPrePaint(e);
            // The arguments carry no row, so the handler gives the same style to every row.
            GridGetRowStyleEventArgs l_args = new GridGetRowStyleEventArgs();
            GetRowStyle?.Invoke(this, l_args);
            Color l_color1 = l_args.Style.Background.Color1;
            // No Color1 means nothing is painted. A zero-width rectangle is skipped because a
            // gradient brush cannot be built over it.
            if (l_color1 == Color.Empty || e.RowBounds.Width <= 0)
                return;
            // A missing Color2 gives a solid fill of Color1.
            Color l_color2 = l_args.Style.Background.Color2 == Color.Empty ? l_color1 : l_args.Style.Background.Color2;
            using (LinearGradientBrush l_brush = new LinearGradientBrush(e.RowBounds, l_color1, l_color2, LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(l_brush, e.RowBounds);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            PostRenderRow?.Invoke(this, new GridPostRenderRowEventArgs());
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // The cell is taken over only when a PostRenderCell handler is attached and the cell
            // is a data cell.
            if (PostRenderCell == null || e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // Paints the default cell first and sets Handled so the base does not paint it again.
            // The handler then draws on top.
            e.Paint(e.ClipBounds, e.PaintParts);
            e.Handled = true;
            PostRenderCell(this, new GridPostRenderCellEventArgs());
        }

        /// <summary>The rows of the grid as GridRows: Count, Clear and by index.</summary>
        public class GridRows
        {
            private readonly SysDataGridView2 m_grid;

            internal GridRows(SysDataGridView2 p_grid) { m_grid = p_grid; }

            /// <summary>
            /// Counts all rows, loaded or not.
            /// </summary>
            public int Count => m_grid.RowCount;
            /// <summary>
            /// Indexing loads the row if it is not cached, with its load events.
            /// </summary>
            public GridRow this[int p_index] => m_grid.GetGridRow(p_index);

            public void Clear()
            {
                // Unlike ClearSysGridView, this keeps m_dtCacheSource and does not raise
                // event_RowsCountUpdated.
                m_grid.m_loadedRows.Clear();
                m_grid.RowCount = 0;
            }
        }
    }
}
