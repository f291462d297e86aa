/*
 * Checks the preview presenters and views: attachment grids built from a mail, copying a document
 * into the preview folder, showing a plain-text body, and the property grid for a contact. Several
 * tests point MessageClass's static preview and destination paths at fresh temporary folders. That
 * is shared state which later tests read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneVan;
using GalneVan.Widgets.BriroNex;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.Widgets
{
    /// <summary>Slips mended in the preview presenters.</summary>
    [Collection("WinForms")]
    public class PreviewPresenterTests
    {
        /// <summary>
        /// Each call makes a new uniquely named folder under the temp path, so tests never see one
        /// another's files.
        /// </summary>
        static string NewFolder()
        {
            string l_path = Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_path);
            return l_path;
        }

        /// <summary>
        /// Runs once per presenter type; each needs a parameterless constructor for
        /// Activator.CreateInstance.
        /// </summary>
        [Theory]
        [InlineData(typeof(AttachmentViewPresenter))]
        [InlineData(typeof(DocumentViewPresenter))]
        public void AttachmentGridKeepsRowsAfterAnAttachmentThatFails(Type p_presenter)
        {
            Mail l_mail = new Mail { Subject = "s" };
            // Not an attachment: this entry throws before its row is added.
            l_mail.Attachments.Add("not an attachment");
            l_mail.Attachments.Add(new Attachment { FileName = "b.txt", Extension = ".txt", FileSize = 10, Attachment_ID = new AttachmentID("F", "M", "mail", "A2", null) });
            // An attached mail without a file name is named after its subject.
            l_mail.Attachments.Add(new Attachment { IsEmbeded = true, EmbeddedMessage = new Mail { Subject = "Fwd" }, Attachment_ID = new AttachmentID("F", "M", "mail", "A3", null) });

            // Of the three entries only the two real attachments become rows, in order: b.txt
            // first, then the embedded mail named from its subject plus .eml.
            using (var l_grid = (GalneVan.Tools.SysDataGridView.SysDataGridView)((ViewPresenter)Activator.CreateInstance(p_presenter)).InitViewDetails(l_mail))
            {
                Assert.Equal(2, l_grid.Rows.Count);
                Assert.Equal("b.txt", l_grid.Rows[0].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value);
                Assert.Equal("Fwd.eml", l_grid.Rows[1].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value);
            }
        }

        [Fact]
        public void CopiedDocumentIsReportedAsCreated()
        {
            MessageClass.str_AppFilePreviewPath = NewFolder();
            string l_source = Path.Combine(NewFolder(), "note.txt");
            File.WriteAllText(l_source, "x");
            var l_presenter = new NormalAttachmentViewPresenter();
            var l_created = new List<string>();
            l_presenter.OnFileCreated += l_created.Add;

            PreviewAttachmentsDetails l_details;
            l_presenter.WriteDocumentArrayInFile(new DocumentItem { FileName = "note.txt", FilePath = l_source }, out l_details);

            // The reported path lies in the preview folder and is named Attachment plus the
            // source's .txt extension, not note.txt; the event fires exactly once.
            Assert.Equal(new[] { Path.Combine(MessageClass.str_AppFilePreviewPath, "Attachment.txt") }, l_created);
        }

        [Fact]
        public void PlainTextMailIsShownWithItsAngleBrackets()
        {
            MessageClass.str_AppFilePreviewPath = NewFolder();
            MessageClass.str_AppDestinationPath = NewFolder();
            // The body holds both an address in angle brackets and a bare less-than sign, and both
            // must reach the text box unchanged.
            Mail l_mail = new Mail { Subject = "s", Body = "write to <ann@x.org> if a < b", m_objMail_ID = new MailID("F", "M") };
            using (var l_view = new NormalMailView())
            {
                l_view.LoadView(l_mail);

                // The body box is the RichTextBox docked to fill the view's first child control.
                RichTextBox l_body = l_view.Controls[0].Controls.OfType<RichTextBox>().First(b => b.Dock == DockStyle.Fill);
                Assert.Equal("write to <ann@x.org> if a < b", l_body.Text);
            }
        }

        [Fact]
        public void ContactTitleRowHasTheTitleLabel()
        {
            var l_grid = (CustomPropertyGridClass)new ContactPropertyViewPresenter().InitViewDetails(new ContactItem { Title = "Chief", OrganizationalIDNumber = "Org" });

            CustomProperty l_title = null;
            // Scans every property and keeps the last whose value is Chief; if none matches,
            // reading Name on null fails the test.
            for (int i = 0; i < l_grid.Count; i++)
                if (Equals(l_grid[i].Value, "Chief"))
                    l_title = l_grid[i];
            // The title row's label must be the work-title resource string.
            Assert.Equal(ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE"), l_title.Name);
        }
    }
}
