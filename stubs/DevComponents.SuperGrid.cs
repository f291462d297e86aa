// Stands in for DevComponents DotNetBar SuperGrid (DevComponents.DotNetBar.SuperGrid and .Style):
// the row, cell, style and event-argument types the mail list reads. The grid that raises the
// events is the widget library's own GalneVan.Tools.SysGridView2.SysDataGridView2.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    /// <summary>A background running from Color1 to Color2; an empty Color1 means none.</summary>
    public class Background
    {
        public Color Color1 = Color.Empty;
        public Color Color2 = Color.Empty;
    }

    public class RowVisualStyle
    {
        public Background Background = new Background();
    }

    /// <summary>Look of one cell; an empty TextColor keeps the grid's own.</summary>
    public class CellVisualStyle
    {
        public Color TextColor = Color.Empty;
    }

    public class CellVisualStyles
    {
        public CellVisualStyle[] Styles = { new CellVisualStyle() };
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCell
    {
        public GridCell(int p_rowIndex, int p_columnIndex, object p_value)
        {
            RowIndex = p_rowIndex;
            ColumnIndex = p_columnIndex;
            Value = p_value;
        }

        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public object Value { get; set; }
        public CellVisualStyles CellStyles { get; } = new CellVisualStyles();
    }

    /// <summary>A row's cells, by position or by column name.</summary>
    public class GridCellCollection : IEnumerable<GridCell>
    {
        private readonly List<GridCell> m_cells = new List<GridCell>();
        private readonly Func<string, int> m_columnIndex;

        public GridCellCollection(Func<string, int> p_columnIndex)
        {
            m_columnIndex = p_columnIndex;
        }

        public GridCell this[int p_index] => m_cells[p_index];
        public GridCell this[string p_columnName] => m_cells[m_columnIndex(p_columnName)];
        public int Count => m_cells.Count;
        internal void Add(GridCell p_cell) => m_cells.Add(p_cell);
        public IEnumerator<GridCell> GetEnumerator() => m_cells.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_cells.GetEnumerator();
    }

    public class GridRow
    {
        private readonly Action<GridRow, bool> m_select;
        private bool m_isSelected;

        /// <param name="p_select">tells the grid that shows the row that its selection changed</param>
        public GridRow(int p_index, Func<string, int> p_columnIndex, Action<GridRow, bool> p_select)
        {
            Index = p_index;
            Cells = new GridCellCollection(p_columnIndex);
            m_select = p_select;
        }

        public int Index { get; }
        public GridCellCollection Cells { get; }
        public GridCell this[int p_index] => Cells[p_index];
        public bool AllowSelection { get; set; } = true;

        /// <summary>Selects or deselects the row in its grid; a row that disallows selection stays unselected.</summary>
        public bool IsSelected
        {
            get { return m_isSelected; }
            set
            {
                m_isSelected = value && AllowSelection;
                m_select(this, m_isSelected);
            }
        }

        /// <summary>Adds the next cell with its value; the grid fills a row this way.</summary>
        public GridCell AddCell(object p_value)
        {
            GridCell l_cell = new GridCell(Index, Cells.Count, p_value);
            Cells.Add(l_cell);
            return l_cell;
        }
    }

    /// <summary>The grid's main panel; its settings pass through to the grid control that shows it.</summary>
    public class GridPanel
    {
        private readonly DataGridView m_grid;

        public GridPanel(DataGridView p_grid) { m_grid = p_grid; }

        public bool ShowRowHeaders
        {
            get { return m_grid.RowHeadersVisible; }
            set { m_grid.RowHeadersVisible = value; }
        }
    }

    public class GridEventArgs : EventArgs
    {
    }

    public class GridCellClickEventArgs : GridEventArgs
    {
        public GridCellClickEventArgs(GridCell p_cell, MouseEventArgs p_mouse)
        {
            GridCell = p_cell;
            MouseEventArgs = p_mouse;
        }

        public GridCell GridCell { get; }
        public MouseEventArgs MouseEventArgs { get; }
    }

    public class GridRowLoadedEventArgs : GridEventArgs
    {
        public GridRowLoadedEventArgs(GridRow p_row) { GridRow = p_row; }
        public GridRow GridRow { get; }
    }

    /// <summary>Asks the handler to fill a virtual row with the values of its data row.</summary>
    public class GridVirtualRowEventArgs : GridEventArgs
    {
        public GridVirtualRowEventArgs(GridRow p_row) { GridRow = p_row; }
        public GridRow GridRow { get; }
    }

    public class GridRowAddedEventArgs : GridEventArgs
    {
        public GridRowAddedEventArgs(int p_index) { Index = p_index; }
        public int Index { get; }
    }

    /// <summary>Lets the handler set a row's look before it is painted.</summary>
    public class GridGetRowStyleEventArgs : GridEventArgs
    {
        public RowVisualStyle Style { get; } = new RowVisualStyle();
    }

    public class GridPostRenderCellEventArgs : GridEventArgs
    {
    }

    public class GridPostRenderRowEventArgs : GridEventArgs
    {
    }

    public class GridColumnHeaderClickEventArgs : GridEventArgs
    {
    }
}
