/*
 * Reads the sample folder with FolderReader alone, without opening a window, and checks the mails,
 * contacts and appointments it builds against what AppFolder wrote.
 */
using System.Linq;
using MailForensicsApp;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.App
{
    [Collection("App")]
    public class FolderReaderTests
    {
        [Fact]
        public void ReadsMailsWithAttachmentsContactsAndAppointments()
        {
            FolderReader l_objItems = new FolderReader(AppFolder.Make());

            Assert.Equal(new[] { "Quarterly report", "Deleted lunch plan", "Travel plan" }, l_objItems.m_lstMails.Select(m => m.Subject));
            Mail l_objMail = l_objItems.m_lstMails[0];
            Assert.EndsWith("1-report.eml", l_objMail.m_strEMLFilePath);
            // The expected order puts the inline logo first, then the two files, then the embedded
            // mail. The embedded mail is named without ".eml", although the file name in its MIME
            // part ends with it.
            Assert.Equal(new[] { "logo.png", "report.pdf", "notes.txt", "Forwarded note" }, l_objMail.Attachments.Cast<Attachment>().Select(a => a.FileName));
            Attachment l_objEmbedded = (Attachment)l_objMail.Attachments[3];
            Assert.True(l_objEmbedded.IsEmbeded);
            // Trim allows the body of the embedded mail to carry surrounding line breaks.
            Assert.Equal("The note that was forwarded.", ((Mail)l_objEmbedded.EmbeddedMessage).Body.Trim());
            Assert.Equal("%PDF-1.4 quarterly figures", System.Text.Encoding.ASCII.GetString(((Attachment)l_objMail.Attachments[1]).AsArray));
            // The tags are expected as the two values of the Keywords header, split at the comma
            // and without the space.
            Assert.Equal(new[] { "Evidence", "Finance" }, l_objMail.m_TagList);
            // Only the second mail, the one carrying X-Status "D", may be flagged deleted.
            Assert.Equal(new[] { false, true, false }, l_objItems.m_lstMails.Select(m => m.IsDeleted));

            Assert.Equal(new[] { "Alice Example", "Bob Sample" }, l_objItems.m_lstContacts.Select(c => c.Subject));
            Assert.Equal("+1 555 0101", l_objItems.m_lstContacts[0].MobileTelephoneNumber);
            Assert.Equal(new[] { "Budget review", "Site visit" }, l_objItems.m_lstAppointments.Select(a => a.Subject));
            // The first event lasts one hour, so a Duration of 60 means the value is counted in
            // minutes.
            Assert.Equal(60, l_objItems.m_lstAppointments[0].Duration);
            Assert.Equal("Alice Example", l_objItems.m_lstAppointments[0].SenderName);
        }
    }
}
