/*
 * Checks the contact and appointment lists of MainForm against the sample folder. The contact test
 * leads one grid through a series of steps, each starting from the state the previous one left:
 * ticking a row, opening the details dialog by double click, saving the table with
 * BinaryFormatter, removing rows and restoring them from the saved file. The calendar test reads
 * subject and location row by row, then ticks the list's header box and expects every row to
 * become ticked.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;
using MailForensicsApp;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.App
{
    [Collection("App")]
    public class ContactAndCalendarTests
    {
        private static string[] Names(DataGridView p_objGrid)
        {
            // Names reads the FormattedValue of the FullName column row by row, so it returns what
            // the grid shows. An empty grid gives an empty array.
            return Enumerable.Range(0, p_objGrid.RowCount).Select(r => Convert.ToString(p_objGrid["FullName", r].FormattedValue)).ToArray();
        }

        [Fact]
        public void ContactsAreListedTickedOpenedRemovedSavedAndRestored()
        {
            using (MainForm l_objForm = AppWindow.Start())
            {
                SysDataGridView l_objGrid = AppWindow.Find<SysDataGridView>(l_objForm.m_objContactList);
                Assert.Equal(new[] { "Alice Example", "Bob Sample" }, Names(l_objGrid));
                Assert.Equal("Example Corp", l_objGrid["Company", 0].FormattedValue);

                // Column 0 is taken to be the tick column. After row 1 is ticked, both selection
                // queries are expected to give Bob alone.
                AppWindow.ClickCell(l_objGrid, 0, 1);
                Assert.Equal(new[] { "Bob Sample" }, l_objForm.m_objContactList.GetSelectedContactDT(true).Rows.Cast<DataRow>().Select(r => r["FullName"]));
                // Assert.Same requires the very ContactID object held by the reader's second
                // contact, not an equal copy of it.
                Assert.Same(l_objForm.m_objItems.m_lstContacts[1].Contact_ID, l_objForm.m_objContactList.GetSelectedContactArrayList(false).Cast<ContactID>().Single());

                // A double click on Alice's name cell opens a modal details dialog. CloseDialog
                // closes it and returns its joined texts, which must include her first name,
                // company and job title from the vCard.
                string l_strDetails = AppWindow.CloseDialog(() => AppWindow.ClickCell(l_objGrid, l_objGrid.Columns["FullName"].Index, 0, MouseButtons.Left, true));
                Assert.Contains("First Name: Alice", l_strDetails);
                Assert.Contains("Company Name: Example Corp", l_strDetails);
                Assert.Contains("Job Title: Auditor", l_strDetails);

                // The table is saved inside the sample folder, which the next call to Make wipes.
                string l_strSaved = Path.Combine(l_objForm.m_strFolder, "contacts.bin");
                BinaryFormatter l_objFormatter = new BinaryFormatter();
                // SerializeDT and DeSerializeDT take the stream and the formatter by ref. The file
                // is closed after writing so that it can be reopened for reading.
                FileStream l_objFile = File.Create(l_strSaved);
                l_objForm.m_objContactList.SerializeDT(ref l_objFile, ref l_objFormatter);
                l_objFile.Close();
                // Removing by Alice's ID leaves only Bob, and removing all rows then empties the
                // grid. The restore below must bring both rows back from the file saved before
                // these removals.
                l_objForm.m_objContactList.Remove_Selected_Rows_FromDT(new[] { l_objForm.m_objItems.m_lstContacts[0].Contact_ID });
                Assert.Equal(new[] { "Bob Sample" }, Names(l_objGrid));
                l_objForm.m_objContactList.Remove_All_Rows_FromDT();
                Assert.Empty(Names(l_objGrid));

                l_objFile = File.OpenRead(l_strSaved);
                l_objForm.m_objContactList.DeSerializeDT(ref l_objFile, ref l_objFormatter);
                l_objFile.Close();
                Assert.Equal(new[] { "Alice Example", "Bob Sample" }, Names(l_objGrid));
            }
        }

        [Fact]
        public void AppointmentsAreListedAndTickedByTheHeaderBox()
        {
            using (MainForm l_objForm = AppWindow.Start())
            {
                SysDataGridView l_objGrid = AppWindow.Find<SysDataGridView>(l_objForm.m_objCalendarList);
                Assert.Equal(new[] { "Budget review|Room 4", "Site visit|Plant" },
                    Enumerable.Range(0, l_objGrid.RowCount).Select(r => l_objGrid["Subject", r].FormattedValue + "|" + l_objGrid["Location", r].FormattedValue));

                // Checked is set in code rather than by a click. Until allows for the rows
                // becoming ticked only after messages have been pumped.
                AppWindow.Find<CheckBox>(l_objForm.m_objCalendarList).Checked = true;
                Assert.True(AppWindow.Until(() => Enumerable.Range(0, l_objGrid.RowCount).All(r => Equals(l_objGrid["CheckItem", r].Value, true))));
            }
        }
    }
}
