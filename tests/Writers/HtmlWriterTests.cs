/*
 * Drives the HTML writer through WriterInput with mails read from .eml files, mails built as
 * objects, tasks and journals. Each test writes into a fresh temporary folder. It then inspects
 * the HTML file, the attachment folder named after it, and the links between them. Expected text
 * is checked in HTML-encoded form, so angle brackets and ampersands from headers and bodies must
 * appear as entities. One test fills CreateParams for PDF output, where the HTML stays in memory,
 * and the last covers renaming when the destination name is taken or too long.
 */
using System;
using System.IO;
using System.Linq;
using HtmlWriter2;
using MimeKit;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysWriterCommon;
using TORTEZA.Writer;
using Xunit;

namespace Tests.Writers
{
    public class HtmlWriterTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// writer, and event handlers attached in one test do not reach another.
        /// </summary>
        readonly IWriter m_objWriter = new HtmlWriterFactory().CreateInstance(null);

        [Fact]
        public void MailWithEmlFileIsExportedWithItsAttachments()
        {
            string l_strDest = WriterInput.NewFolder();
            // The mail object carries only the .eml path and a sent time; the From line and
            // attachments checked below come from the file.
            Mail l_objMail = new Mail { m_strEMLFilePath = WriterInput.MakeEml(l_strDest), SentOn = new DateTime(2024, 3, 1, 14, 35, 12) };
            string l_strSaved;
            bool l_bChanged;
            Assert.True(WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = l_objMail, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = "m" }, out l_strSaved, out l_bChanged));

            string l_strHtml = Path.Combine(l_strDest, "m.html");
            // The attachment folder is named after the HTML file and holds both attachments plus
            // the inline logo, sorted for a stable comparison.
            Assert.Equal(new[] { "chart.png", "logo.png", "report.pdf" }, Directory.GetFiles(Path.Combine(l_strDest, "m")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(5, WriterInput.LinkedFiles(l_strHtml).Count(File.Exists));
            // The Sent line keeps the time of day.
            Assert.Contains("14:35:12", File.ReadAllText(l_strHtml));
            // The From line keeps the address's closing bracket.
            Assert.Contains("Alice &lt;alice@example.com&gt;", File.ReadAllText(l_strHtml));
            // So does the To line, as text.
            Assert.Contains("&lt;bob@example.com&gt;", File.ReadAllText(l_strHtml));
        }

        [Fact]
        public void MailObjectIsExportedWithWorkingLinksAndOneCopyEach()
        {
            string l_strDest = WriterInput.NewFolder();
            string l_strSaved;
            bool l_bChanged;
            // MakeMail builds the same content as an object, with the inline logo and a hidden
            // chart among its three attachments.
            Assert.True(WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = WriterInput.MakeMail("Report"), DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = "m" }, out l_strSaved, out l_bChanged));

            string[] l_arrLinked = WriterInput.LinkedFiles(Path.Combine(l_strDest, "m.html"));
            // Exactly three files in the folder means no attachment is written twice, even though
            // there are five links, each of which must resolve.
            Assert.Equal(3, Directory.GetFiles(Path.Combine(l_strDest, "m")).Length);
            Assert.Equal(5, l_arrLinked.Length);
            Assert.All(l_arrLinked, p => Assert.True(File.Exists(p), p));
        }

        [Fact]
        public void PdfWriterGetsHtmlContentAndAttachmentNamesButNoFile()
        {
            string l_strDest = WriterInput.NewFolder();
            // Setting pdfPageDetails makes the writer hand its HTML back in HtmlContent and fill
            // AttachmentsName instead of writing m.html.
            CreateParams l_objParams = new CreateParams
            {
                objGenericMsgItem = new Mail { m_strEMLFilePath = WriterInput.MakeEml(l_strDest) }, DestinationFolderPath = l_strDest,
                DestinationFileNameWithoutExtension = "m", TempStorageFolderPath = Path.Combine(l_strDest, "temp"), pdfPageDetails = new PDFPageDetails { MIMEView = true }
            };
            string l_strSaved;
            bool l_bChanged;
            Assert.True(WriterInput.Write(m_objWriter, l_objParams, out l_strSaved, out l_bChanged));

            Assert.False(File.Exists(Path.Combine(l_strDest, "m.html")));
            Assert.Contains("Figures attached.", l_objParams.HtmlContent);
            Assert.Contains("Email Header:", l_objParams.HtmlContent);
            // The raw address must not appear, because the To header is encoded in the returned
            // content too.
            Assert.DoesNotContain("<bob@example.com>", l_objParams.HtmlContent);
            Assert.Equal(3, l_objParams.AttachmentsName.Count);
        }

        [Fact]
        public void EmlWithoutAttachmentsIsExportedThoughTheMailListsOne()
        {
            string l_strDest = WriterInput.NewFolder();
            Mail l_objMail = WriterInput.MakeMail("Report");
            // The .eml is written without attachments while the object still lists three, and the
            // export must not fail on the mismatch.
            l_objMail.m_strEMLFilePath = WriterInput.MakeEml(l_strDest, false);
            string l_strSaved;
            bool l_bChanged;
            Assert.True(WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = l_objMail, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = "m" }, out l_strSaved, out l_bChanged));
            Assert.Contains("Figures attached.", File.ReadAllText(Path.Combine(l_strDest, "m.html")));
        }

        [Fact]
        public void PlainTextBodyIsShownAsText()
        {
            string l_strDest = WriterInput.NewFolder();
            // A text-only body whose markup-like words must come out encoded, not as a bold tag.
            Mail l_objMail = new Mail { m_strEMLFilePath = WriterInput.MakeEml(l_strDest, false, "Use <b> for bold.") };
            string l_strSaved;
            bool l_bChanged;
            Assert.True(WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = l_objMail, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = "m" }, out l_strSaved, out l_bChanged));
            Assert.Contains("Use &lt;b&gt; for bold.", File.ReadAllText(Path.Combine(l_strDest, "m.html")));
        }

        [Fact]
        public void AnAttachmentThatCannotBeSavedFailsTheExport()
        {
            string l_strDest = WriterInput.NewFolder();
            Mail l_objEmlMail = new Mail { m_strEMLFilePath = WriterInput.MakeEml(l_strDest) };
            TaskItem l_objTask = new TaskItem { Subject = "Call" };
            JournalItem l_objJournal = new JournalItem { Subject = "Phone call" };
            // The task and journal carry report.pdf as bytes, while the .eml mail gets it from its
            // file.
            l_objTask.Attachments.Add(new Attachment { FileName = "report.pdf", Extension = ".pdf", AsArray = new byte[] { 1 } });
            l_objJournal.Attachments.Add(new Attachment { FileName = "report.pdf", Extension = ".pdf", AsArray = new byte[] { 1 } });
            string l_strSaved;
            bool l_bChanged;
            int l_intItem = 0;
            foreach (GenericMessageItem l_objItem in new GenericMessageItem[] { l_objEmlMail, l_objTask, l_objJournal })
            {
                // A folder already stands where the attachment file goes.
                string l_strName = "item" + l_intItem++;
                // A directory at the attachment's target path makes saving it fail; the writer
                // must return false yet still leave the HTML file behind.
                Directory.CreateDirectory(Path.Combine(l_strDest, l_strName, "report.pdf"));
                // The .eml mail gets no temp folder while the task and journal get one; the item
                // name is the assertion message, to show which case failed.
                Assert.False(WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = l_objItem, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = l_strName, TempStorageFolderPath = l_objItem is Mail ? null : l_strDest }, out l_strSaved, out l_bChanged), l_strName);
                Assert.True(File.Exists(Path.Combine(l_strDest, l_strName + ".html")), l_strName);
            }
        }

        [Fact]
        public void TaskAndJournalAreExportedWithTheirEmbeddedMail()
        {
            string l_strDest = WriterInput.NewFolder();
            TaskItem l_objTask = new TaskItem { Subject = "Call R&D", RTFBody = @"{\rtf1\ansi Ask about {\b invoices}.}" };
            JournalItem l_objJournal = new JournalItem { Subject = "Phone call", Duration = 25, Body = "Asked for <b>" };
            string l_strSaved;
            bool l_bChanged;
            foreach (GenericMessageItem l_objItem in new GenericMessageItem[] { l_objTask, l_objJournal })
            {
                // Each item gets an embedded mail that must be saved as Fwd.eml in the item's
                // folder and load back through MimeKit with its subject intact.
                l_objItem.Attachments.Add(new Attachment { FileName = "Fwd", Extension = ".eml", IsEmbeded = true, EmbeddedMessage = WriterInput.MakeMail("Forwarded") });
                string l_strName = l_objItem.GetType().Name;
                Assert.True(WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = l_objItem, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = l_strName, TempStorageFolderPath = l_strDest }, out l_strSaved, out l_bChanged));
                Assert.Equal("Forwarded", MimeMessage.Load(Path.Combine(l_strDest, l_strName, "Fwd.eml")).Subject);
            }
            // The journal's duration of 25 is rendered in its own word-wrapped table cell.
            Assert.Contains("<td><span style='word-wrap;'>25</span>", File.ReadAllText(Path.Combine(l_strDest, "JournalItem.html")));
            // Markup in the subject and the other values is shown as text.
            Assert.Contains("Asked for &lt;b&gt;", File.ReadAllText(Path.Combine(l_strDest, "JournalItem.html")));
            Assert.Contains("<h1 align ='center'>Call R&amp;D</h1>", File.ReadAllText(Path.Combine(l_strDest, "TaskItem.html")));
            // The task's RTF body is shown as HTML.
            Assert.Contains("<strong>invoices</strong>", File.ReadAllText(Path.Combine(l_strDest, "TaskItem.html")));
        }

        [Fact]
        public void ExistingOrOverlongDestinationGivesAnotherName()
        {
            string l_strDest = WriterInput.NewFolder();
            string l_strShort = WriterInput.NewFolder();
            ExportFileInfo l_objChanged = null;
            ((HtmlWriter)m_objWriter).onExportFileNameChanged += p => l_objChanged = p;
            string l_strSaved;
            bool l_bChanged;

            foreach (GenericMessageItem l_objItem in new GenericMessageItem[] { new Mail { Body = "b" }, new TaskItem(), new JournalItem() })
            {
                string l_strName = l_objItem.GetType().Name;
                // An empty file already holds the plain name, so each item type must fall back to
                // the (1) suffix and report it through the out flag.
                File.WriteAllText(Path.Combine(l_strDest, l_strName + ".html"), "");
                WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = l_objItem, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = l_strName, TempStorageFolderPath = l_objItem is Mail ? null : l_strShort }, out l_strSaved, out l_bChanged);
                Assert.True(l_bChanged, l_strName);
                Assert.True(File.Exists(Path.Combine(l_strDest, l_strName + "(1).html")), l_strName);
            }
            // A taken name alone does not raise onExportFileNameChanged.
            Assert.Null(l_objChanged);

            // A 250-character name with a short folder given must set the flag, raise the event
            // and put one file under BRASATRO in the short path.
            WriterInput.Write(m_objWriter, new CreateParams { objGenericMsgItem = new Mail { Body = "b" }, DestinationFolderPath = l_strDest, DestinationFileNameWithoutExtension = new string('x', 250), ShortFolderPath = l_strShort }, out l_strSaved, out l_bChanged);
            Assert.True(l_bChanged);
            Assert.NotNull(l_objChanged);
            Assert.Single(Directory.GetFiles(Path.Combine(l_strShort, "BRASATRO")));
        }
    }
}
