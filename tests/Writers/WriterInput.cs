/*
 * Builds shared input for the writer tests. It makes fresh temp folders, the same report mail both
 * as a MimeKit .eml file and as a Mail object, a wrapper for the writer call, and a parser for the
 * files an HTML page links to. The HTML body refers to its inline image by content ID logo@x. Both
 * builders attach logo.png with that ID.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MimeKit;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace Tests.Writers
{
    /// <summary>
    /// Test input: a mail with an HTML body, an inline image and two attachments (one an image), as an .eml
    /// file and as an object; and a way to write one item.
    /// </summary>
    static class WriterInput
    {
        internal const string HtmlBody = "<html><body><p>Figures attached.</p><img src=\"cid:logo@x\"></body></html>";
        /// <summary>
        /// Four bytes used as the content of both image parts, logo.png and chart.png.
        /// </summary>
        static readonly byte[] m_arrImage = { 0x89, 0x50, 0x4E, 0x47 };

        internal static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wr-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        internal static string MakeEml(string p_strFolder, bool p_bWithAttachments = true, string p_strTextBody = null)
        {
            MimeMessage l_objMessage = new MimeMessage();
            l_objMessage.From.Add(new MailboxAddress("Alice", "alice@example.com"));
            l_objMessage.To.Add(new MailboxAddress("Bob", "bob@example.com"));
            l_objMessage.Subject = "Report";
            // A given text body replaces the HTML body entirely, so such a mail has no cid link.
            BodyBuilder l_objBody = p_strTextBody == null ? new BodyBuilder { HtmlBody = HtmlBody } : new BodyBuilder { TextBody = p_strTextBody };
            if (p_bWithAttachments)
            {
                // The logo goes in as a linked resource, not an attachment, so the body's cid
                // reference resolves to it.
                l_objBody.LinkedResources.Add("logo.png", m_arrImage).ContentId = "logo@x";
                l_objBody.Attachments.Add("report.pdf", new byte[] { 1 });
                l_objBody.Attachments.Add("chart.png", m_arrImage);
            }
            l_objMessage.Body = l_objBody.ToMessageBody();
            // The file name is fixed, so a second call for one folder overwrites the first .eml.
            string l_strPath = Path.Combine(p_strFolder, "mail.eml");
            l_objMessage.WriteTo(l_strPath);
            return l_strPath;
        }

        internal static Mail MakeMail(string p_strSubject)
        {
            return new Mail
            {
                SenderName = "Alice", SenderEmailAddress = "alice@example.com", To = "bob@example.com", Subject = p_strSubject,
                SentOn = new DateTime(2024, 3, 1, 14, 35, 12), HTMLBody = HtmlBody, Body = "Figures attached.\nFrom now on monthly.",
                Attachments = new ArrayList
                {
                    new Attachment { FileName = "logo.png", Extension = ".png", ContentID = "logo@x", AsArray = m_arrImage },
                    new Attachment { FileName = "report.pdf", Extension = ".pdf", AsArray = new byte[] { 1 } },
                    new Attachment { FileName = "chart.png", Extension = ".png", Hidden = true, AsArray = m_arrImage }
                }
            };
        }

        internal static bool Write(IWriter p_objWriter, CreateParams p_objParams, out string p_strSavedFilePath, out bool p_bFileNameChanged)
        {
            // Always passes true as the last argument, so tests choose only the params.
            return p_objWriter.Write(p_objParams, out p_strSavedFilePath, out p_bFileNameChanged, true);
        }

        /// <summary>
        /// The files that the links and image sources of an HTML file point at.
        /// </summary>
        internal static string[] LinkedFiles(string p_strHtmlFile)
        {
            string l_strFolder = Path.GetDirectoryName(p_strHtmlFile);
            // Captures each quoted href or src value, turns backslashes into forward slashes and
            // joins it to the HTML file's folder; a rooted value replaces the folder, as
            // Path.Combine does.
            return Regex.Matches(File.ReadAllText(p_strHtmlFile), "(?:href|src)=[\"']([^\"']*)[\"']").Cast<Match>()
                .Select(m => Path.Combine(l_strFolder, m.Groups[1].Value.Replace('\\', '/'))).ToArray();
        }
    }
}
