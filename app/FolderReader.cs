/*
 * Loads every file directly inside one folder, in ordinal name order, and sorts each into one of
 * three public lists by file extension. An .eml file is read once into bytes, which feed the
 * MimeKit parse, the size and both hashes. A .vcf or .ics file is unfolded and split into
 * BEGIN/END blocks of content lines, and each block becomes one contact or appointment. Each
 * item's id starts with the folder's last path segment. A file that throws is logged and skipped,
 * and whatever it had already added stays in the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using log4net;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace MailForensicsApp
{
    /// <summary>
    /// Reads the items of one folder: each .eml a Mail (MimeKit), each .vcf a ContactItem, each
    /// .ics event an AppointmentItem. The served vCard and iCalendar packages need a date
    /// polyfill that no registry serves for net48, so their content lines are read here.
    /// </summary>
    public class FolderReader
    {
        private const string CLASS_NAME = "FolderReader";
        private static readonly ILog m_objLogger = LogManager.GetLogger(CLASS_NAME);

        /// <summary>
        /// Filled only by the constructor, in file order; callers read them after construction.
        /// </summary>
        public List<Mail> m_lstMails = new List<Mail>();
        public List<ContactItem> m_lstContacts = new List<ContactItem>();
        public List<AppointmentItem> m_lstAppointments = new List<AppointmentItem>();

        public FolderReader(string p_strFolder)
        {
            // Trimming the trailing separator keeps a path like "cases\box1\" from yielding an
            // empty name, so it gives "box1" the same as "cases\box1".
            string l_strFolderID = Path.GetFileName(Path.GetFullPath(p_strFolder).TrimEnd(Path.DirectorySeparatorChar));
            // The fixed order makes ids repeatable, because card and event ids carry the list's
            // running count: "a.vcf" with two cards gives "a.vcf_0" and "a.vcf_1", and the first
            // card of "b.vcf" then gets "b.vcf_2".
            foreach (string l_strFile in Directory.GetFiles(p_strFolder).OrderBy(f => f, StringComparer.Ordinal))
            {
                // Catching per file lets one unreadable or unparsable file fail without stopping
                // the rest of the folder.
                try
                {
                    string l_strName = Path.GetFileName(l_strFile);
                    // Extensions match in any letter case; files of any other type are passed
                    // over.
                    switch (Path.GetExtension(l_strFile).ToLowerInvariant())
                    {
                        case ".eml":
                            m_lstMails.Add(ReadMail(l_strFile, l_strFolderID));
                            break;
                        case ".vcf":
                            foreach (List<string[]> l_lstCard in ReadBlocks(l_strFile, "VCARD"))
                                m_lstContacts.Add(ToContact(l_lstCard, new ContactID(l_strFolderID, l_strName + "_" + m_lstContacts.Count)));
                            break;
                        case ".ics":
                            foreach (List<string[]> l_lstEvent in ReadBlocks(l_strFile, "VEVENT"))
                                m_lstAppointments.Add(ToAppointment(l_lstEvent, new MailID(l_strFolderID, l_strName + "_" + m_lstAppointments.Count)));
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogger.Error(CLASS_NAME + "->FolderReader: " + l_strFile, ex);
                }
            }
        }

        /// <summary>
        /// The file name becomes the mail id. The same byte array gives the parse, Size and the
        /// digests, so all of them describe identical content.
        /// </summary>
        private static Mail ReadMail(string p_strFile, string p_strFolderID)
        {
            byte[] l_arrBytes = File.ReadAllBytes(p_strFile);
            Mail l_objMail = ToMail(MimeMessage.Load(new MemoryStream(l_arrBytes)), new MailID(p_strFolderID, Path.GetFileName(p_strFile)));
            l_objMail.m_strEMLFilePath = p_strFile;
            l_objMail.Size = l_arrBytes.Length;
            // BitConverter writes uppercase pairs joined by dashes ("AB-CD-…"); removing the
            // dashes leaves a plain uppercase hex string.
            l_objMail.MD5 = BitConverter.ToString(MD5.Create().ComputeHash(l_arrBytes)).Replace("-", "");
            l_objMail.SHA1 = BitConverter.ToString(SHA1.Create().ComputeHash(l_arrBytes)).Replace("-", "");
            return l_objMail;
        }

        /// <summary>
        /// A message and, as embedded mails, the messages attached to it. "X-Status: D" marks a
        /// deleted mail (the mbox flag); "Keywords" holds its tags.
        /// </summary>
        private static Mail ToMail(MimeMessage p_objMessage, MailID p_objMailID)
        {
            Mail l_objMail = new Mail();
            l_objMail.m_objMail_ID = p_objMailID;
            // Only the first sender mailbox is kept; with no From address both sender fields stay
            // null.
            MailboxAddress l_objFrom = p_objMessage.From.Mailboxes.FirstOrDefault();
            l_objMail.SenderName = l_objFrom?.Name;
            l_objMail.SenderEmailAddress = l_objFrom?.Address;
            l_objMail.SenderEmailType = "SMTP";
            // To, CC and BCC hold MimeKit's formatted address-list text, not separate addresses.
            l_objMail.To = p_objMessage.To.ToString();
            l_objMail.CC = p_objMessage.Cc.ToString();
            l_objMail.BCC = p_objMessage.Bcc.ToString();
            l_objMail.Subject = p_objMessage.Subject;
            l_objMail.Body = p_objMessage.TextBody;
            l_objMail.HTMLBody = p_objMessage.HtmlBody;
            // The byte copy and the code page (65001, UTF-8) are set only when an HTML body
            // exists.
            if (l_objMail.HTMLBody != null)
            {
                l_objMail.ByteArrHtmlBody = Encoding.UTF8.GetBytes(l_objMail.HTMLBody);
                l_objMail.InternetCodepage = 65001;
            }
            // MimeKit gives DateTimeOffset.MinValue when there is no Date, and that case is kept
            // as DateTime.MinValue instead of being shifted by the local offset. The received time
            // simply copies it.
            l_objMail.SentOn = p_objMessage.Date == DateTimeOffset.MinValue ? DateTime.MinValue : p_objMessage.Date.LocalDateTime;
            l_objMail.ReceivedDateTime = l_objMail.SentOn;
            l_objMail.InternetMessageID = p_objMessage.MessageId;
            l_objMail.MessageClass = "IPM.Note";
            // Importance stores the numeric value of MimeKit's importance enum.
            l_objMail.Importance = (int)p_objMessage.Importance;
            l_objMail.TransportMessageHeader = p_objMessage.Headers.ToString();
            // Any "D" in the value counts, so "RD" marks the mail deleted too; a missing header
            // gives false.
            l_objMail.IsDeleted = (p_objMessage.Headers["X-Status"] ?? "").Contains("D");
            // "Work, , urgent" yields ["Work", "urgent"]: pieces are trimmed and empty ones
            // dropped. With no Keywords header the list is empty.
            l_objMail.m_TagList = (p_objMessage.Headers[HeaderId.Keywords] ?? "").Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToList();
            l_objMail.m_dictInternetHeaderProps = new Dictionary<string, ArrayList>();
            // A field that repeats, such as several Received lines, gathers all its values in
            // header order under one key. Keys keep the field's spelling, so differently cased
            // names get separate entries.
            foreach (Header l_objHeader in p_objMessage.Headers)
            {
                if (!l_objMail.m_dictInternetHeaderProps.ContainsKey(l_objHeader.Field))
                    l_objMail.m_dictInternetHeaderProps[l_objHeader.Field] = new ArrayList();
                l_objMail.m_dictInternetHeaderProps[l_objHeader.Field].Add(l_objHeader.Value);
            }
            // Counts only the parts that become attachments, so the first one is 1 whatever body
            // parts come before it.
            int l_intIndex = 0;
            foreach (MimeEntity l_objEntity in p_objMessage.BodyParts)
            {
                MimePart l_objPart = l_objEntity as MimePart;
                // Text parts that are not attachments are the bodies already taken above, so they
                // are skipped; other inline parts continue and are marked Hidden.
                if (l_objPart != null && !l_objPart.IsAttachment && l_objPart.ContentType.MediaType == "text")
                    continue;
                l_intIndex++;
                Attachment l_objAttachment = new Attachment();
                l_objAttachment.Attachment_ID = new AttachmentID(p_objMailID.m_objFolderID.m_strFolderID, p_objMailID.m_strMailID, "mail", l_intIndex.ToString(), null);
                l_objAttachment.ContentID = l_objEntity.ContentId;
                l_objAttachment.Hidden = !l_objEntity.IsAttachment;
                MessagePart l_objMessagePart = l_objEntity as MessagePart;
                if (l_objMessagePart != null)
                {
                    // Recursion: the attached message becomes a full Mail whose id extends the
                    // parent's, e.g. "msg.eml/2", and its own attachments go to "msg.eml/2/1" and
                    // so on.
                    Mail l_objEmbedded = ToMail(l_objMessagePart.Message, new MailID(p_objMailID.m_objFolderID.m_strFolderID, p_objMailID.m_strMailID + "/" + l_intIndex));
                    l_objAttachment.IsEmbeded = true;
                    l_objAttachment.EmbeddedMessage = l_objEmbedded;
                    l_objAttachment.Extension = ".eml";
                    // The name comes from the disposition file name, else the embedded subject,
                    // else "Attachment". Its extension is stripped because Extension is fixed to
                    // ".eml".
                    l_objAttachment.FileName = Path.GetFileNameWithoutExtension(l_objEntity.ContentDisposition?.FileName ?? l_objEmbedded.Subject ?? "Attachment");
                    // The message is serialized only to measure FileSize; its bytes are not stored
                    // on the attachment.
                    MemoryStream l_objStream = new MemoryStream();
                    l_objMessagePart.Message.WriteTo(l_objStream);
                    l_objAttachment.FileSize = (int)l_objStream.Length;
                }
                else
                {
                    MemoryStream l_objStream = new MemoryStream();
                    // Decoding undoes the transfer encoding, so AsArray holds the raw file bytes.
                    l_objPart.Content.DecodeTo(l_objStream);
                    l_objAttachment.AsArray = l_objStream.ToArray();
                    l_objAttachment.FileSize = l_objAttachment.AsArray.Length;
                    string l_strExtension;
                    // For an unknown MIME type the out value stays null, and the concatenation
                    // below then adds no extension.
                    MimeTypes.TryGetExtension(l_objPart.ContentType.MimeType, out l_strExtension);
                    // "??" binds looser than "+", so an unnamed third part of type image/png
                    // becomes "Attachment3.png", and an unknown type gives "Attachment3".
                    l_objAttachment.FileName = l_objPart.FileName ?? "Attachment" + l_intIndex + l_strExtension;
                    l_objAttachment.Extension = Path.GetExtension(l_objAttachment.FileName);
                }
                l_objAttachment.DisplayName = l_objAttachment.FileName;
                l_objMail.Attachments.Add(l_objAttachment);
            }
            return l_objMail;
        }

        /// <summary>
        /// The content lines (name with its parameters, value) of each BEGIN:p_strBlock..END block,
        /// folded lines joined.
        /// </summary>
        private static List<List<string[]>> ReadBlocks(string p_strFile, string p_strBlock)
        {
            List<List<string[]>> l_lstBlocks = new List<List<string[]>>();
            List<string[]> l_lstCurrent = null;
            // After CRLF becomes LF, a line break followed by a space or tab is removed, which
            // joins folded continuation lines back onto the line above.
            string l_strText = File.ReadAllText(p_strFile).Replace("\r\n", "\n").Replace("\n ", "").Replace("\n\t", "");
            foreach (string l_strLine in l_strText.Split('\n'))
            {
                // Lines with no colon, including empty ones, are not content lines and are
                // dropped.
                int l_intColon = l_strLine.IndexOf(':');
                if (l_intColon < 0)
                    continue;
                string l_strName = l_strLine.Substring(0, l_intColon);
                // Appending ";" makes the index equal the name's length when there are no
                // parameters, so Substring works either way.
                int l_intSemicolon = (l_strName + ";").IndexOf(';');
                // Only the property name is uppercased; parameters keep their case, so
                // "tel;TYPE=work:…" becomes ["TEL;TYPE=work", "…"]. Splitting at the first colon
                // lets values such as "mailto:…" keep theirs.
                string[] l_arrLine = { l_strName.Substring(0, l_intSemicolon).ToUpperInvariant() + l_strName.Substring(l_intSemicolon), l_strLine.Substring(l_intColon + 1) };
                // A second matching BEGIN before END starts over and drops the partial block.
                // Nested blocks of another kind, such as VALARM, pass through as ordinary lines of
                // the current block.
                if (l_arrLine[0] == "BEGIN" && l_arrLine[1].Trim().ToUpperInvariant() == p_strBlock)
                    l_lstCurrent = new List<string[]>();
                else if (l_arrLine[0] == "END" && l_arrLine[1].Trim().ToUpperInvariant() == p_strBlock && l_lstCurrent != null)
                {
                    l_lstBlocks.Add(l_lstCurrent);
                    l_lstCurrent = null;
                }
                else if (l_lstCurrent != null)
                    l_lstCurrent.Add(l_arrLine);
            }
            // A block that never reaches its END is not returned.
            return l_lstBlocks;
        }

        /// <summary>
        /// Returns the unescaped value of the first line whose name, before any parameters, equals
        /// p_strName, and null if there is none. Because names were uppercased, callers pass
        /// uppercase names. p_strType is matched as a substring of the whole uppercased name, so
        /// "TEL;TYPE=work,voice" matches "WORK".
        /// </summary>
        private static string Value(List<string[]> p_lstLines, string p_strName, string p_strType = null)
        {
            string[] l_arrLine = p_lstLines.FirstOrDefault(l => l[0].Split(';')[0] == p_strName && (p_strType == null || l[0].ToUpperInvariant().Contains(p_strType)));
            // Undoes vCard/iCalendar text escaping: "\n" or "\N" becomes CRLF, and "\,", "\;" and
            // "\\" lose their backslash.
            return l_arrLine == null ? null : l_arrLine[1].Replace("\\n", "\r\n").Replace("\\N", "\r\n").Replace("\\,", ",").Replace("\\;", ";").Replace("\\\\", "\\");
        }

        private static ContactItem ToContact(List<string[]> p_lstCard, ContactID p_objContactID)
        {
            ContactItem l_objContact = new ContactItem();
            l_objContact.Contact_ID = p_objContactID;
            l_objContact.MessageClass = "IPM.Contact";
            l_objContact.Subject = Value(p_lstCard, "FN");
            // N is family;given;additional, so "Doe;Jane;Q" gives Doe, Jane and Q. With no N line
            // the split yields [""], so LastName is "" while the other two are null.
            string[] l_arrName = (Value(p_lstCard, "N") ?? "").Split(';');
            l_objContact.LastName = l_arrName[0];
            l_objContact.FirstName = l_arrName.Length > 1 ? l_arrName[1] : null;
            l_objContact.MiddleName = l_arrName.Length > 2 ? l_arrName[2] : null;
            l_objContact.NickName = Value(p_lstCard, "NICKNAME");
            // Only the first ORG component, the organization name, is kept.
            l_objContact.CompanyName = Value(p_lstCard, "ORG")?.Split(';')[0];
            l_objContact.JobTitle = Value(p_lstCard, "TITLE");
            l_objContact.Body = Value(p_lstCard, "NOTE");
            l_objContact.WebPage = Value(p_lstCard, "URL");
            // EMAIL values are taken raw in card order, without unescaping; only the first three
            // are used.
            string[] l_arrEmails = p_lstCard.Where(l => l[0].Split(';')[0] == "EMAIL").Select(l => l[1]).ToArray();
            l_objContact.Email1Address = l_arrEmails.ElementAtOrDefault(0);
            l_objContact.Email2Address = l_arrEmails.ElementAtOrDefault(1);
            l_objContact.Email3Address = l_arrEmails.ElementAtOrDefault(2);
            // Phones are matched by type parameter, so a TEL line carrying none of WORK, HOME or
            // CELL is not picked up.
            l_objContact.BusinessTelephoneNumber = Value(p_lstCard, "TEL", "WORK");
            l_objContact.HomeTelephoneNumber = Value(p_lstCard, "TEL", "HOME");
            l_objContact.MobileTelephoneNumber = Value(p_lstCard, "TEL", "CELL");
            // ADR components are PO box;extended;street;locality;region;postal code;country, hence
            // indices 2 to 6. With no ADR line the split yields [""] and every field is null.
            string[] l_arrWork = (Value(p_lstCard, "ADR", "WORK") ?? "").Split(';');
            l_objContact.BusinessAddress = l_arrWork.ElementAtOrDefault(2);
            l_objContact.BusinessAddressCity = l_arrWork.ElementAtOrDefault(3);
            l_objContact.BusinessAddressState = l_arrWork.ElementAtOrDefault(4);
            l_objContact.BusinessAddressPostalCode = l_arrWork.ElementAtOrDefault(5);
            l_objContact.BusinessAddressCountry = l_arrWork.ElementAtOrDefault(6);
            string[] l_arrHome = (Value(p_lstCard, "ADR", "HOME") ?? "").Split(';');
            l_objContact.HomeAddress = l_arrHome.ElementAtOrDefault(2);
            l_objContact.HomeAddressCity = l_arrHome.ElementAtOrDefault(3);
            l_objContact.HomeAddressState = l_arrHome.ElementAtOrDefault(4);
            l_objContact.HomeAddressPostalCode = l_arrHome.ElementAtOrDefault(5);
            l_objContact.HomeAddressCountry = l_arrHome.ElementAtOrDefault(6);
            return l_objContact;
        }

        private static AppointmentItem ToAppointment(List<string[]> p_lstEvent, MailID p_objAppointmentID)
        {
            AppointmentItem l_objAppointment = new AppointmentItem();
            l_objAppointment.Appointment_ID = p_objAppointmentID;
            l_objAppointment.MessageClass = "IPM.Appointment";
            l_objAppointment.Subject = Value(p_lstEvent, "SUMMARY");
            l_objAppointment.Location = Value(p_lstEvent, "LOCATION");
            l_objAppointment.Body = Value(p_lstEvent, "DESCRIPTION");
            l_objAppointment.Categories = Value(p_lstEvent, "CATEGORIES");
            // The recurrence rule is kept as raw text, and its presence alone sets IsRecurring.
            l_objAppointment.RecurrenceString = Value(p_lstEvent, "RRULE");
            l_objAppointment.IsRecurring = l_objAppointment.RecurrenceString != null;
            // The first ORGANIZER line is used; its name comes from CommonName.
            string[] l_arrOrganizer = p_lstEvent.FirstOrDefault(l => l[0].StartsWith("ORGANIZER"));
            l_objAppointment.SenderName = l_arrOrganizer == null ? null : CommonName(l_arrOrganizer);
            // Attendee names are joined with "; ", giving "" when there are none.
            l_objAppointment.To = string.Join("; ", p_lstEvent.Where(l => l[0].StartsWith("ATTENDEE")).Select(CommonName));
            // A TZID parameter does not stop the match, but it is not applied: a value without "Z"
            // is taken as written.
            l_objAppointment.Start = Date(Value(p_lstEvent, "DTSTART"));
            l_objAppointment.End = Date(Value(p_lstEvent, "DTEND"));
            // A date-only DTSTART in yyyyMMdd form is 8 characters long, which marks an all-day
            // event.
            l_objAppointment.AllDayEvent = (Value(p_lstEvent, "DTSTART") ?? "").Length == 8;
            l_objAppointment.Duration = (int)(l_objAppointment.End - l_objAppointment.Start).TotalMinutes;
            // Date throws on any other value form; the exception reaches the constructor's
            // per-file catch, and the file's remaining events are not read.
            l_objAppointment.CreationTime = Date(Value(p_lstEvent, "CREATED"));
            return l_objAppointment;
        }

        private static string CommonName(string[] p_arrLine)
        {
            // Uses the CN parameter with its quotes trimmed, e.g. CN="Front Desk" gives Front
            // Desk. Without one, the value is used with a "mailto:" or "MAILTO:" prefix removed.
            string l_strCN = p_arrLine[0].Split(';').FirstOrDefault(p => p.StartsWith("CN="));
            return l_strCN != null ? l_strCN.Substring(3).Trim('"') : p_arrLine[1].Replace("mailto:", "").Replace("MAILTO:", "");
        }

        private static DateTime Date(string p_strValue)
        {
            // A missing or empty value gives DateTime.MinValue rather than an exception.
            if (string.IsNullOrEmpty(p_strValue))
                return DateTime.MinValue;
            DateTime l_objDate = DateTime.ParseExact(p_strValue.TrimEnd('Z'), new[] { "yyyyMMdd'T'HHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            // A trailing Z marks UTC and is converted to local time; other values stay as parsed,
            // with Unspecified kind.
            return p_strValue.EndsWith("Z") ? DateTime.SpecifyKind(l_objDate, DateTimeKind.Utc).ToLocalTime() : l_objDate;
        }
    }
}
