using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using GalneVan.Widgets.BriroNex;
using Xunit;

namespace Tests.Widgets
{
    public class MailsViewUserControlTests
    {
        /// <summary>Each row the grid loads is coloured by its own deleted flag (Cells[12]), not the active row's.</summary>
        [Fact]
        public void ADeletedItemIsListedInRed()
        {
            DataTable l_objSchema = new DataTable();
            l_objSchema.Columns.Add("Select All", typeof(Bitmap));
            for (int i = 1; i <= 11; i++)
                l_objSchema.Columns.Add(i == 9 ? "Tag" : i == 11 ? "Mail Id" : "C" + i);
            l_objSchema.Columns.Add("Deleted", typeof(bool));
            DataTable l_objRows = l_objSchema.Clone();
            for (int i = 0; i < 3; i++)
                l_objRows.Rows.Add(null, "", "", "", "", "", "", "", "", "tag" + i, "", "id" + i, i == 2);

            using (Form l_objForm = new Form())
            {
                MailsViewUserControl l_objList = new MailsViewUserControl(l_objSchema);
                l_objForm.Controls.Add(l_objList);
                l_objForm.Show();
                l_objList.AssignDataTable(l_objRows);
                SysDataGridView2 l_objGrid = FindGrid(l_objList);

                Assert.Equal(Color.Red, l_objGrid.Rows[2].Cells[1].CellStyles.Styles[0].TextColor);
                Assert.Equal(Color.Empty, l_objGrid.Rows[1].Cells[1].CellStyles.Styles[0].TextColor);
            }
        }

        [Fact]
        public void ASingleTagGivesAOneItemList()
        {
            Assert.Equal(new[] { "urgent" }, MailsViewUserControl.GetTagListFromString("urgent"));
            Assert.Equal(new[] { "a", "b" }, MailsViewUserControl.GetTagListFromString("aPRINOVEXCOMMADELIMITERb"));
        }

        private static SysDataGridView2 FindGrid(Control p_objParent)
        {
            foreach (Control l_objChild in p_objParent.Controls)
            {
                SysDataGridView2 l_objGrid = l_objChild as SysDataGridView2 ?? FindGrid(l_objChild);
                if (l_objGrid != null)
                    return l_objGrid;
            }
            return null;
        }
    }
}
