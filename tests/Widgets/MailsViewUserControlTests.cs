/*
 * Checks the mail list view. The tag helper must split a string at its delimiter token. A view
 * over the main form's mail schema is shown in a real form and driven by simulated clicks and
 * keys. A log4net memory appender catches anything logged while a key is handled, and the logging
 * setup is reset at the end.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using GalneVan.Widgets.BriroNex;
using log4net;
using log4net.Appender;
using log4net.Config;
using MailForensicsApp;
using Tests.App;
using Xunit;

namespace Tests.Widgets
{
    [Collection("WinForms")]
    public class MailsViewUserControlTests
    {
        [Fact]
        public void ASingleTagGivesAOneItemList()
        {
            Assert.Equal(new[] { "urgent" }, MailsViewUserControl.GetTagListFromString("urgent"));
            Assert.Equal(new[] { "a", "b" }, MailsViewUserControl.GetTagListFromString("aPRINOVEXCOMMADELIMITERb"));
        }

        [Fact]
        public void ClicksAndKeysActOnTheClickedRowWhateverItsMailIdType()
        {
            DataTable l_dtMails = MainForm.MailSchema();
            // Mail Id becomes an int so the handlers meet a non-string id.
            l_dtMails.Columns["Mail Id"].DataType = typeof(int);
            for (int i = 0; i < 3; i++)
                l_dtMails.Rows.Add(false, "from", "to", "subject " + i, "", "", "", "", "Mail", "mail " + i, "", i, false);
            MemoryAppender l_objLog = new MemoryAppender();
            BasicConfigurator.Configure(l_objLog);
            using (Form l_objForm = new Form { Width = 900 })
            {
                // The view starts on an empty clone of the schema and only gets the filled table
                // after the form is shown.
                MailsViewUserControl l_objView = new MailsViewUserControl(l_dtMails.Clone()) { Dock = DockStyle.Fill };
                List<object> l_lstRightClicked = new List<object>();
                l_objView.eGetMailObject += p_objMail => { };
                l_objView.evt_RightClick += (p_objMail, p_intRow, p_intColumn) => l_lstRightClicked.Add(p_objMail);
                l_objForm.Controls.Add(l_objView);
                l_objForm.Show();
                l_objView.AssignDataTable(l_dtMails);
                AppWindow.Pump();
                SysDataGridView2 l_objGrid = AppWindow.Find<SysDataGridView2>(l_objView);

                // Column 0 is the Select All checkbox; clicking it on row 1 flags only that row,
                // giving false, true, false.
                AppWindow.ClickCell(l_objGrid, 0, 1);
                Assert.Equal(new object[] { false, true, false }, l_dtMails.Rows.Cast<DataRow>().Select(r => r["Select All"]));
                l_objLog.Clear();
                // OnKeyDown is protected, so reflection calls it; clearing the log first leaves
                // only what the key press itself logs.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_objGrid, new object[] { new KeyEventArgs(Keys.Up) });
                Assert.Empty(l_objLog.GetEvents());

                // The cell handler and the mouse handler both hand on the clicked row's mail.
                AppWindow.ClickCell(l_objGrid, 3, 2, MouseButtons.Right);
                // Right-clicking row 2 raises the event twice, each time with that row's mail
                // text.
                Assert.Equal(new object[] { "mail 2", "mail 2" }, l_lstRightClicked);
            }
            LogManager.ResetConfiguration();
        }
    }
}
