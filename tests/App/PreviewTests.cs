/*
 * Opens the window and clicks the first mail's subject cell, which hands that mail to the preview,
 * then checks each preview tab. The reader must show the mail's text fields and its attachment and
 * tag links, and answer its attachment-data request through the host form. The hex tab must list
 * the .eml bytes, and the properties tab must show captions from the string table. The comments
 * tab must load a kept comment, save typed text, and open a dialog without changing the kept
 * comment when the text is empty.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using GalneVan.Widgets.BriroNex;
using MailForensicsApp;
using SelriVel.UI.MailPreview;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.App
{
    [Collection("App")]
    public class PreviewTests
    {
        /// <summary>Starts the window and clicks the first mail, which the list hands to the preview.</summary>
        private static MainForm StartOnFirstMail(out TabControl p_objTabs)
        {
            MainForm l_objForm = AppWindow.Start();
            // The click goes to column 3, the subject, since a click on column 0 would tick the
            // row.
            AppWindow.ClickCell(AppWindow.Find<SysDataGridView2>(l_objForm.m_objMailsView), 3, 0);
            p_objTabs = AppWindow.Find<TabControl>(l_objForm.m_objPreview);
            return l_objForm;
        }

        [Fact]
        public void ReaderShowsHeadersBodyAttachmentsTagsAndGetsAttachmentBytesFromTheHost()
        {
            TabControl l_objTabs;
            using (MainForm l_objForm = StartOnFirstMail(out l_objTabs))
            {
                MailControl l_objReader = AppWindow.Find<MailControl>(l_objForm.m_objPreview);
                // The first RichTextBox holds the plain body. The boxes after it are expected in
                // layout order: From, To, Cc, an empty Bcc, Subject, another empty box, then the
                // date.
                string[] l_arrTexts = AppWindow.All<RichTextBox>(l_objReader).Select(b => b.Text).ToArray();
                Assert.Equal("See the report.", l_arrTexts[0].Trim());
                // The date is expected as the fixed UTC send time converted to local time and
                // formatted in the current culture.
                Assert.Equal(new[] { "Alice Example<alice@example.org>", "\"Bob\" <bob@example.org>", "\"Carol\" <carol@example.org>", "", "Quarterly report", "",
                    new DateTime(2024, 3, 1, 10, 30, 0, DateTimeKind.Utc).ToLocalTime().ToString() }, l_arrTexts.Skip(1));
                LinkLabel[] l_arrLinks = AppWindow.All<LinkLabel>(l_objReader).ToArray();
                // The links list the attachments in MIME order, with the embedded mail under its
                // .eml name, and then the two tags.
                Assert.Equal(new[] { "logo.png", "report.pdf", "notes.txt", "Forwarded note.eml", "Evidence", "Finance" }, l_arrLinks.Select(l => l.Text));

                // The private event field is read by reflection and invoked with the link's Tag,
                // as the reader would invoke it. The handler that the form attached must return
                // the decoded bytes of the PDF.
                Delegate l_objAsk = (Delegate)typeof(MailControl).GetField("EventGetSelectedAttachmentData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_objReader);
                Assert.Equal("%PDF-1.4 quarterly figures", Encoding.ASCII.GetString((byte[])l_objAsk.DynamicInvoke(l_arrLinks[1].Tag)));
            }
        }

        [Fact]
        public void HexTabShowsTheBytesOfTheMail()
        {
            TabControl l_objTabs;
            using (MainForm l_objForm = StartOnFirstMail(out l_objTabs))
            {
                l_objTabs.SelectedIndex = 1;
                AppWindow.Pump();
                ListView l_objHex = AppWindow.Find<ListView>(l_objTabs.TabPages[1]);
                byte[] l_arrEml = File.ReadAllBytes(l_objForm.m_objItems.m_lstMails[0].m_strEMLFilePath);
                Assert.Contains("Subject: Quarterly report", Encoding.ASCII.GetString(l_arrEml));
                // Each row of the hex list shows 16 bytes, so the count is rounded up. For
                // example, a file of 1000 bytes gives (1000 + 15) / 16 = 63 rows, the last of
                // which holds 8 bytes.
                Assert.Equal((l_arrEml.Length + 15) / 16, l_objHex.VirtualListSize);
                // SubItems[1] of the first row must be the first 16 bytes written as upper-case
                // two-digit hex values, separated by single spaces.
                Assert.Equal(string.Join(" ", l_arrEml.Take(16).Select(b => b.ToString("X2"))), l_objHex.Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void PropertiesTabListsTheMailWithCaptionsFromTheStringTable()
        {
            TabControl l_objTabs;
            using (MainForm l_objForm = StartOnFirstMail(out l_objTabs))
            {
                l_objTabs.SelectedIndex = 2;
                AppWindow.Pump();
                object l_objShown = AppWindow.Find<PropertyGrid>(l_objTabs.TabPages[2]).SelectedObject;
                // Single picks the one property whose value is the subject and throws if there is
                // none or more than one. Its DisplayName must be the table's text for the key, not
                // the key itself.
                PropertyDescriptor l_objSubject = ((ICustomTypeDescriptor)l_objShown).GetProperties(new Attribute[0]).Cast<PropertyDescriptor>().Single(p => Equals(p.GetValue(l_objShown), "Quarterly report"));
                Assert.Equal(ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT"), l_objSubject.DisplayName);
                Assert.NotEqual("MAILLIST_PROPERTY_SUBJECT", l_objSubject.DisplayName);
            }
        }

        [Fact]
        public void CommentsTabShowsKeptCommentsSavesTypedTextAndAlertsOnEmpty()
        {
            TabControl l_objTabs;
            using (MainForm l_objForm = StartOnFirstMail(out l_objTabs))
            {
                // Kept comments are keyed by the mail ID's GetUniqueID. The comment is stored
                // before the tab is opened, so opening the tab must load it into the box.
                string l_strID = l_objForm.m_objItems.m_lstMails[0].m_objMail_ID.GetUniqueID();
                l_objForm.m_dictComments[l_strID] = "Seen before.";
                l_objTabs.SelectedIndex = 3;
                AppWindow.Pump();
                RichTextBox l_objBox = AppWindow.Find<RichTextBox>(l_objTabs.TabPages[3]);
                Button l_objSave = AppWindow.Find<Button>(l_objTabs.TabPages[3]);
                Assert.Equal("Seen before.", l_objBox.Text);

                l_objBox.Text = "Checked by the examiner.";
                l_objSave.PerformClick();
                Assert.Equal("Checked by the examiner.", l_objForm.m_dictComments[l_strID]);

                l_objBox.Text = "";
                // Saving an empty text must open a modal dialog, so CloseDialog returns non-null.
                // The comment saved before must then still be in the dictionary.
                Assert.NotNull(AppWindow.CloseDialog(l_objSave.PerformClick));
                Assert.Equal("Checked by the examiner.", l_objForm.m_dictComments[l_strID]);
            }
        }
    }
}
