/*
 * Builds sample inputs and runs them through an HTML writer and an mbox writer, printing the
 * outcome of each job to the console. Run first makes input and html folders under the destination
 * and saves a MimeKit message as mail.eml. It then passes the HTML writer, in turn, a mail read
 * from that file, the same mail built as an object, a PDF-style job, a task and a journal with
 * attachments, a repeated destination and an overlong file name. Two mails go into one mbox file,
 * which is parsed back with MimeKit. Every job goes through Write, which returns the saved path so
 * that step 5 can reopen the mbox file.
 */
using System;
using System.Collections;
using System.IO;
using HtmlWriter2;
using MimeKit;
using TORTEZA.MboxWriter;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysWriterCommon;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace Example
{
    /// <summary>
    /// Makes a mail (as an .eml file and as an object), a task and a journal, and runs each
    /// writer job on them, printing where each output went.
    /// </summary>
    static class WriterExample
    {
        /// <summary>
        /// Decoded once from a fixed Base64 string. It is used both as the linked image of the MIME
        /// message and as the logo attachment of the Mail object, so both inputs carry the same
        /// bytes.
        /// </summary>
        static readonly byte[] m_arrImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        /// <summary>
        /// Returns 0 even when a job fails, because Write only prints failures.
        /// Directory.CreateDirectory does nothing for a folder that already exists, so the same
        /// destination can be used again.
        /// </summary>
        internal static int Run(string p_strDestFolder)
        {
            string l_strInput = Path.Combine(p_strDestFolder, "input");
            string l_strHtml = Path.Combine(p_strDestFolder, "html");
            Directory.CreateDirectory(l_strInput);
            Directory.CreateDirectory(l_strHtml);
            string l_strEml = Path.Combine(l_strInput, "mail.eml");
            MakeMimeMessage("Quarterly report").WriteTo(l_strEml);
            Console.WriteLine("input: " + l_strEml);

            // The factory's IWriter is cast to HtmlWriter to reach its event; a different type
            // would throw InvalidCastException here. One instance serves every HTML job below, so
            // this single handler reports name changes for all of them.
            HtmlWriter l_objHtmlWriter = (HtmlWriter)new HtmlWriterFactory().CreateInstance(new CreateWriterParams());
            l_objHtmlWriter.onExportFileNameChanged += p => Console.WriteLine("   file name changed: " + p.OriginalFileName + " -> " + p.ChangedFileName);

            Console.WriteLine("1. mail with EML file to HTML");
            // SentOn is set to the same moment as the MIME message's Date, which uses offset zero.
            Write(l_objHtmlWriter, new CreateParams { objGenericMsgItem = new Mail { m_strEMLFilePath = l_strEml, SentOn = new DateTime(2024, 3, 1, 14, 35, 12) }, DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = "mail-eml" });

            Console.WriteLine("2. mail object to HTML");
            Write(l_objHtmlWriter, new CreateParams { objGenericMsgItem = MakeMail("Quarterly report"), DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = "mail-object" });

            Console.WriteLine("3. mail to HTML content for a PDF writer, with its header block");
            // Kept in a variable so that HtmlContent and AttachmentsName can be read back after
            // Write has run.
            CreateParams l_objPdf = new CreateParams { objGenericMsgItem = new Mail { m_strEMLFilePath = l_strEml, SentOn = new DateTime(2024, 3, 1, 14, 35, 12) }, DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = "mail-pdf", TempStorageFolderPath = Path.Combine(l_strInput, "pdf-temp"), pdfPageDetails = new PDFPageDetails { MIMEView = true } };
            Write(l_objHtmlWriter, l_objPdf);
            // Prints three checks: whether mail-pdf.html is absent from the html folder, the
            // length of HtmlContent, and whether that content contains the header label. A null
            // HtmlContent would throw here.
            Console.WriteLine("   no file written: " + !File.Exists(Path.Combine(l_strHtml, "mail-pdf.html")) + ", HtmlContent: " + l_objPdf.HtmlContent.Length + " characters, header block: " + l_objPdf.HtmlContent.Contains("Email Header:"));
            // foreach casts each element of AttachmentsName to string.
            foreach (string l_strName in l_objPdf.AttachmentsName)
            {
                Console.WriteLine("   attachment: " + l_strName);
            }

            Console.WriteLine("4. task and journal to HTML");
            // The task carries both a plain and an RTF body, and a reminder that is switched on.
            TaskItem l_objTask = new TaskItem { Subject = "Call the auditor", Body = "Ask about the invoices.", RTFBody = @"{\rtf1\ansi Ask about the {\b invoices}.}", ReminderSet = true, ReminderTime = new DateTime(2024, 3, 1, 9, 30, 0) };
            // This embedded attachment holds a Mail object instead of bytes.
            l_objTask.Attachments.Add(new Attachment { FileName = "Forwarded", Extension = ".eml", IsEmbeded = true, EmbeddedMessage = MakeMail("Forwarded mail") });
            l_objTask.Attachments.Add(new Attachment { FileName = "notes.txt", Extension = ".txt", AsArray = System.Text.Encoding.UTF8.GetBytes("notes") });
            Write(l_objHtmlWriter, new CreateParams { objGenericMsgItem = l_objTask, DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = "task", TempStorageFolderPath = l_strInput });
            JournalItem l_objJournal = new JournalItem { Subject = "Phone call", Type = "Phone call", Start = new DateTime(2024, 3, 1, 10, 0, 0), Duration = 25, Companies = "Example Ltd", RTFBody = @"{\rtf1\ansi Talked about {\i invoices}.}" };
            l_objJournal.Attachments.Add(new Attachment { FileName = "Call summary", Extension = ".eml", IsEmbeded = true, EmbeddedMessage = MakeMail("Call summary") });
            Write(l_objHtmlWriter, new CreateParams { objGenericMsgItem = l_objJournal, DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = "journal", TempStorageFolderPath = l_strInput });

            Console.WriteLine("5. two mails into one mbox file");
            // The folder and file name are given to the factory, not to each CreateParams, so both
            // mails below are written with the same mbox destination settings.
            IWriter l_objMboxWriter = new MboxWriterFactory().CreateInstance(new CreateWriterParams { DestinationFolderPath = p_strDestFolder, DestinationFileNameWithoutExtension = "mails" });
            // Holds the saved path from the last Write. If it were null, File.OpenRead would throw
            // ArgumentNullException.
            string l_strMbox = null;
            foreach (string l_strSubject in new[] { "First mail", "Second mail" })
            {
                l_strMbox = Write(l_objMboxWriter, new CreateParams { objGenericMsgItem = MakeMail(l_strSubject) });
            }
            using (FileStream l_objStream = File.OpenRead(l_strMbox))
            {
                // In Mbox format the parser reads one message after another. The loop stops at the
                // end of the stream, so it prints one subject per message in the file.
                MimeParser l_objParser = new MimeParser(l_objStream, MimeFormat.Mbox);
                while (!l_objParser.IsEndOfStream)
                {
                    Console.WriteLine("   read back: " + l_objParser.ParseMessage().Subject);
                }
            }

            Console.WriteLine("6. an existing destination and a path over the limit");
            // Uses exactly the destination of step 1, so mail-eml already exists from that step.
            Write(l_objHtmlWriter, new CreateParams { objGenericMsgItem = new Mail { m_strEMLFilePath = l_strEml, SentOn = new DateTime(2024, 3, 1, 14, 35, 12) }, DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = "mail-eml" });
            // A mail with no EML file, whose file name alone is 250 characters before the html
            // folder and any extension are added. ShortFolderPath is set to the destination root.
            Write(l_objHtmlWriter, new CreateParams { objGenericMsgItem = new Mail { Subject = "Long", HTMLBody = "<p>A mail whose path is too long.</p>" }, DestinationFolderPath = l_strHtml, DestinationFileNameWithoutExtension = new string('x', 250), ShortFolderPath = p_strDestFolder });
            return 0;
        }

        /// <summary>
        /// Prints and returns the saved path whether the write succeeded or failed. The final true
        /// is passed to every call.
        /// </summary>
        static string Write(IWriter p_objWriter, CreateParams p_objParams)
        {
            string l_strSavedFilePath;
            bool l_bFileNameChanged;
            bool l_bIsWritten = p_objWriter.Write(p_objParams, out l_strSavedFilePath, out l_bFileNameChanged, true);
            Console.WriteLine("   " + (l_bIsWritten ? "ok: " : "FAILED: ") + l_strSavedFilePath + (l_bFileNameChanged ? " (name changed)" : ""));
            return l_strSavedFilePath;
        }

        /// <summary>
        /// A mail with an HTML body, an inline image and two attachments.
        /// </summary>
        internal static MimeMessage MakeMimeMessage(string p_strSubject)
        {
            // MakeMail builds the same sender, recipients, subject, time and attachments as an
            // object.
            MimeMessage l_objMessage = new MimeMessage();
            l_objMessage.From.Add(new MailboxAddress("Alice Example", "alice@example.com"));
            l_objMessage.To.Add(new MailboxAddress("Bob Example", "bob@example.com"));
            l_objMessage.Cc.Add(new MailboxAddress("Carol Example", "carol@example.com"));
            l_objMessage.Subject = p_strSubject;
            // Same wall-clock time as the SentOn values used in Run, at offset zero.
            l_objMessage.Date = new DateTimeOffset(2024, 3, 1, 14, 35, 12, TimeSpan.Zero);
            BodyBuilder l_objBody = new BodyBuilder();
            // Add returns the new MIME part. Its ContentId matches the cid: reference in the HTML
            // body, so the img tag points at this linked image.
            l_objBody.LinkedResources.Add("logo.png", m_arrImage).ContentId = "logo@example";
            l_objBody.HtmlBody = "<html><body><p>Figures attached.</p><img src=\"cid:logo@example\"></body></html>";
            l_objBody.Attachments.Add("report.pdf", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 report"));
            l_objBody.Attachments.Add("figures.csv", System.Text.Encoding.ASCII.GetBytes("q,amount\n1,100\n"));
            // ToMessageBody turns the HTML body, the linked image and the two attachments into one
            // MIME body.
            l_objMessage.Body = l_objBody.ToMessageBody();
            return l_objMessage;
        }

        /// <summary>
        /// The same mail as an object with no EML file.
        /// </summary>
        internal static Mail MakeMail(string p_strSubject)
        {
            // The plain Body has a second sentence that the HTML body lacks.
            Mail l_objMail = new Mail { SenderName = "Alice Example", SenderEmailAddress = "alice@example.com", To = "bob@example.com", CC = "carol@example.com", Subject = p_strSubject, Importance = 1, SentOn = new DateTime(2024, 3, 1, 14, 35, 12), HTMLBody = "<html><body><p>Figures attached.</p><img src=\"cid:logo@example\"></body></html>", Body = "Figures attached.\nFrom now on monthly." };
            // Replaces the attachment list outright. The logo's ContentID matches the cid:
            // reference in the HTML, and all three attachments carry the same bytes as their MIME
            // counterparts.
            l_objMail.Attachments = new ArrayList
            {
                new Attachment { FileName = "logo.png", Extension = ".png", ContentID = "logo@example", AsArray = m_arrImage },
                new Attachment { FileName = "report.pdf", Extension = ".pdf", AsArray = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 report") },
                new Attachment { FileName = "figures.csv", Extension = ".csv", AsArray = System.Text.Encoding.ASCII.GetBytes("q,amount\n1,100\n") }
            };
            return l_objMail;
        }
    }
}
