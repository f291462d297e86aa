/*
 * Builds a fresh folder of sample evidence in the temp directory for the window tests: three .eml
 * files written with MimeKit, one vCard file and one iCalendar file. Make deletes any earlier copy
 * first, so every test starts from the same contents, and returns the path. Message gives each
 * mail the same set of headers and a fixed send time, so the files come out alike on every run.
 * The other tests check what the program reads and shows against the subjects, names, attachments,
 * tags and flags set here.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MimeKit;
using Xunit;

namespace Tests.App
{
    /// <summary>The window tests run one at a time and alone: Mono's WinForms takes one UI thread at a time.</summary>
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }

    /// <summary>
    /// Makes the folder the program is started on: three mails (the first with an HTML body, an
    /// inline image, two attachments, an embedded mail and tags; the second flagged deleted),
    /// two contacts and two appointments.
    /// </summary>
    internal static class AppFolder
    {
        /// <summary>
        /// One fixed path is shared by every test. The tests of the "App" collection run one at a
        /// time, so Make wiping this folder does not remove files while another test is using them.
        /// </summary>
        public static readonly string FOLDER = Path.Combine(Path.GetTempPath(), "mailforensics-app-folder");

        public static string Make()
        {
            // The delete is recursive, so files that an earlier test wrote into the folder are
            // gone before the sample files are written.
            if (Directory.Exists(FOLDER))
                Directory.Delete(FOLDER, true);
            Directory.CreateDirectory(FOLDER);
            // The forwarded mail is built first because it goes into the rich mail below as a
            // MessagePart attachment.
            MimeMessage l_objEmbedded = Message("Dave <dave@example.org>", "Alice <alice@example.org>", "Forwarded note", new BodyBuilder { TextBody = "The note that was forwarded." });

            BodyBuilder l_objBody = new BodyBuilder { TextBody = "See the report.", HtmlBody = "<html><body><p>See the <b>report</b>.</p><img src=\"cid:logo@example\"></body></html>" };
            // A 4×4 PNG drawn by System.Drawing serves as the inline image. Its ContentId matches
            // the cid: link in the HTML body, so it is added as a linked resource rather than as a
            // plain attachment.
            MemoryStream l_objPng = new MemoryStream();
            new Bitmap(4, 4).Save(l_objPng, ImageFormat.Png);
            l_objBody.LinkedResources.Add("logo.png", l_objPng.ToArray()).ContentId = "logo@example";
            // The PDF bytes are plain ASCII text. FolderReaderTests and PreviewTests compare the
            // decoded attachment with this exact string.
            l_objBody.Attachments.Add("report.pdf", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 quarterly figures"));
            l_objBody.Attachments.Add("notes.txt", System.Text.Encoding.ASCII.GetBytes("plain notes"));
            // The embedded mail gets an explicit attachment disposition and file name. ExportTests
            // expects this name among the files saved for the first mail.
            l_objBody.Attachments.Add(new MessagePart { Message = l_objEmbedded, ContentDisposition = new ContentDisposition(ContentDisposition.Attachment) { FileName = "Forwarded note.eml" } });
            MimeMessage l_objRich = Message("Alice Example <alice@example.org>", "Bob <bob@example.org>", "Quarterly report", l_objBody);
            l_objRich.Cc.Add(MailboxAddress.Parse("Carol <carol@example.org>"));
            // The Keywords header holds two comma-separated values, which FolderReaderTests
            // expects as the tags "Evidence" and "Finance".
            l_objRich.Headers.Add(HeaderId.Keywords, "Evidence, Finance");
            l_objRich.WriteTo(Path.Combine(FOLDER, "1-report.eml"));

            MimeMessage l_objDeleted = Message("Bob <bob@example.org>", "Alice <alice@example.org>", "Deleted lunch plan", new BodyBuilder { TextBody = "Lunch at noon?" });
            // An X-Status of "D" flags this mail as deleted. The tests expect IsDeleted to be true
            // for the second mail only, and its subject to be shown in red.
            l_objDeleted.Headers.Add("X-Status", "D");
            l_objDeleted.WriteTo(Path.Combine(FOLDER, "2-deleted.eml"));
            // The number prefixes make the file names sort in the order the tests expect the mails
            // in.
            Message("Carol <carol@example.org>", "Bob <bob@example.org>", "Travel plan", new BodyBuilder { TextBody = "Leaving on Monday." }).WriteTo(Path.Combine(FOLDER, "3-travel.eml"));

            // The vCard text uses version 3.0 with CRLF line ends. Alice's CELL number is the one
            // read back as MobileTelephoneNumber, and her ORG and TITLE are the values the details
            // dialog must show.
            File.WriteAllText(Path.Combine(FOLDER, "contacts.vcf"),
                "BEGIN:VCARD\r\nVERSION:3.0\r\nFN:Alice Example\r\nN:Example;Alice;;;\r\nORG:Example Corp\r\nTITLE:Auditor\r\nTEL;TYPE=WORK:+1 555 0100\r\nTEL;TYPE=CELL:+1 555 0101\r\nEMAIL:alice@example.org\r\nEND:VCARD\r\n" +
                "BEGIN:VCARD\r\nVERSION:3.0\r\nFN:Bob Sample\r\nN:Sample;Bob;;;\r\nORG:Sample Ltd\r\nTEL;TYPE=HOME:+1 555 0200\r\nEMAIL:bob@example.org\r\nEND:VCARD\r\n");
            // Both events use times with no zone. The first lasts one hour, which
            // FolderReaderTests expects as a Duration of 60. Only the first has an ORGANIZER, and
            // its CN is expected as SenderName.
            File.WriteAllText(Path.Combine(FOLDER, "calendar.ics"),
                "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//tests//EN\r\n" +
                "BEGIN:VEVENT\r\nUID:1@example\r\nSUMMARY:Budget review\r\nLOCATION:Room 4\r\nDTSTART:20240305T090000\r\nDTEND:20240305T100000\r\nORGANIZER;CN=Alice Example:mailto:alice@example.org\r\nEND:VEVENT\r\n" +
                "BEGIN:VEVENT\r\nUID:2@example\r\nSUMMARY:Site visit\r\nLOCATION:Plant\r\nDTSTART:20240307T130000\r\nDTEND:20240307T160000\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n");
            return FOLDER;
        }

        /// <summary>
        /// Each mail gets a single From and To, the subject and the same fixed UTC send time.
        /// PreviewTests compares the date the reader shows with this time converted to local time.
        /// </summary>
        private static MimeMessage Message(string p_strFrom, string p_strTo, string p_strSubject, BodyBuilder p_objBody)
        {
            MimeMessage l_objMessage = new MimeMessage();
            l_objMessage.From.Add(MailboxAddress.Parse(p_strFrom));
            l_objMessage.To.Add(MailboxAddress.Parse(p_strTo));
            l_objMessage.Subject = p_strSubject;
            l_objMessage.Date = new DateTimeOffset(2024, 3, 1, 10, 30, 0, TimeSpan.Zero);
            l_objMessage.Body = p_objBody.ToMessageBody();
            return l_objMessage;
        }
    }
}
