/*
 * Checks the mail grid of the started window. It expects three rows, a grid that fits its parent,
 * and the visible columns in a fixed order. The deleted mail's subject must be red, while a cell's
 * background stays the default colour. Ticking one row must set the header box to Indeterminate,
 * unticking it must return the box to Unchecked, and checking the box must tick every row in the
 * grid's cached source table.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using MailForensicsApp;
using Xunit;

namespace Tests.App
{
    [Collection("App")]
    public class MailListTests
    {
        [Fact]
        public void ListsMailsDeletedRedAndTicksRowsAndAll()
        {
            using (MainForm l_objForm = AppWindow.Start())
            {
                SysDataGridView2 l_objGrid = AppWindow.Find<SysDataGridView2>(l_objForm.m_objMailsView);
                Assert.Equal(3, l_objGrid.RowCount);
                // The list view must end within the client width of its parent, so that no column
                // is cut off by the window's edge.
                Assert.True(l_objForm.m_objMailsView.Right <= l_objForm.m_objMailsView.Parent.ClientSize.Width);
                // The tick column is named "Select All" and is left out by name, so only the data
                // columns are compared.
                Assert.Equal(new[] { "From", "To", "Subject", "Sent", "Received", "Size", "Attachments", "Tags" },
                    l_objGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.Name != "Select All").Select(c => c.Name));
                Assert.Equal("Quarterly report", l_objGrid[3, 0].FormattedValue);
                l_objGrid.Refresh();
                // Only row 1, the mail flagged deleted, has red subject text. Color.Empty stands
                // for the default colour on the other rows.
                Assert.Equal(new[] { Color.Empty, Color.Red, Color.Empty }, Enumerable.Range(0, 3).Select(r => l_objGrid.Rows[r].Cells[3].CellStyles.Styles[0].TextColor));
                Bitmap l_objShot = new Bitmap(l_objGrid.Width, l_objGrid.Height);
                l_objGrid.DrawToBitmap(l_objShot, new Rectangle(Point.Empty, l_objGrid.Size));
                Rectangle l_objCell = l_objGrid.GetCellDisplayRectangle(3, 2, false);
                // The grid is painted to a bitmap, and a pixel 4 px inside the top-right corner of
                // the third row's subject cell must have the default background colour.
                Assert.Equal(l_objGrid.DefaultCellStyle.BackColor.ToArgb(), l_objShot.GetPixel(l_objCell.Right - 4, l_objCell.Y + 4).ToArgb());

                AppWindow.ClickCell(l_objGrid, 0, 1);
                // The ticks are read from the "Select All" column of m_dtCacheSource, the table
                // behind the grid, rather than from the cells.
                Assert.Equal(new object[] { false, true, false }, l_objGrid.m_dtCacheSource.Rows.Cast<DataRow>().Select(r => r["Select All"]));
                CheckBox l_objAll = AppWindow.Find<CheckBox>(l_objGrid);
                Assert.Equal(CheckState.Indeterminate, l_objAll.CheckState);
                AppWindow.ClickCell(l_objGrid, 0, 1);
                Assert.Equal(CheckState.Unchecked, l_objAll.CheckState);

                // Checked is set in code on the header box found inside the grid, not clicked.
                l_objAll.Checked = true;
                Assert.All(l_objGrid.m_dtCacheSource.Rows.Cast<DataRow>(), r => Assert.Equal(true, r["Select All"]));
            }
        }
    }
}
