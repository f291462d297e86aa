/*
 * Checks the two export paths of the mail list. In the first, two rows are ticked and the export
 * button is pressed; in the second, a third row is right-clicked and the export menu item's
 * handler is invoked. Each mail is expected as an .html file named after its .eml file, and the
 * attachments, inline image and embedded mail of the first mail are expected in a folder with the
 * same base name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysGridView2;
using MailForensicsApp;
using Xunit;

namespace Tests.App
{
    [Collection("App")]
    public class ExportTests
    {
        [Fact]
        public void ExportSelectedAndRightClickExportWriteHtmlAndAttachments()
        {
            using (MainForm l_objForm = AppWindow.Start())
            {
                SysDataGridView2 l_objGrid = AppWindow.Find<SysDataGridView2>(l_objForm.m_objMailsView);
                SysButton l_objExport = AppWindow.Find<SysButton>(l_objForm.m_objMailsView);
                string l_strExport = Path.Combine(l_objForm.m_strFolder, "export");
                // The export button must be enabled even before any row is ticked.
                Assert.True(l_objExport.Enabled);

                // Ticking rows 0 and 1 in column 0 limits the first export to those two mails, so
                // no 3-travel.html may appear yet.
                AppWindow.ClickCell(l_objGrid, 0, 0);
                AppWindow.ClickCell(l_objGrid, 0, 1);
                l_objExport.PerformClick();
                // The names are sorted because Directory.GetFiles returns them in no guaranteed
                // order.
                Assert.Equal(new[] { "1-report.html", "2-deleted.html" }, Directory.GetFiles(l_strExport, "*.html").Select(Path.GetFileName).OrderBy(n => n));
                Assert.Contains("Quarterly report", File.ReadAllText(Path.Combine(l_strExport, "1-report.html")));
                Assert.Equal(new[] { "Forwarded note.eml", "logo.png", "notes.txt", "report.pdf" }, Directory.GetFiles(Path.Combine(l_strExport, "1-report")).Select(Path.GetFileName).OrderBy(n => n));

                // A right click on the subject cell of the third row picks the row the context
                // menu acts on. The menu item's private click handler is then called by
                // reflection, with a null sender and empty arguments, instead of opening the menu.
                AppWindow.ClickCell(l_objGrid, 3, 2, MouseButtons.Right);
                typeof(GalneVan.Widgets.BriroNex.MailsViewUserControl).GetMethod("f_ExpToolStrpMnuItm_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_objForm.m_objMailsView, new object[] { null, EventArgs.Empty });
                Assert.Contains("Leaving on Monday.", File.ReadAllText(Path.Combine(l_strExport, "3-travel.html")));
            }
        }
    }
}
