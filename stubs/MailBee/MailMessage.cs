// Stands in for MailBee.NET Objects' MIME part (MailBee.Mime), which no registry serves: the
// members the HTML writer calls, handing the MIME work on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;

namespace MailBee.Mime
{
    /// <summary>A MIME message loaded from a file.</summary>
    public class MailMessage : IDisposable
    {
        private MimeMessage m_objMessage = new MimeMessage();

        public void LoadMessage(string p_strFilePath)
        {
            m_objMessage = MimeMessage.Load(p_strFilePath);
        }

        public string BodyHtmlText { get { return m_objMessage.HtmlBody ?? ""; } }
        public string BodyPlainText { get { return m_objMessage.TextBody ?? ""; } }
        public string Subject { get { return m_objMessage.Subject; } }
        public EmailAddressCollection From { get { return new EmailAddressCollection(m_objMessage.From); } }
        public EmailAddressCollection To { get { return new EmailAddressCollection(m_objMessage.To); } }
        public EmailAddressCollection Cc { get { return new EmailAddressCollection(m_objMessage.Cc); } }
        public EmailAddressCollection Bcc { get { return new EmailAddressCollection(m_objMessage.Bcc); } }

        /// <summary>The text parts of the message.</summary>
        public IEnumerable<TextBodyPart> BodyParts
        {
            get { return m_objMessage.BodyParts.OfType<TextPart>().Where(p => !p.IsAttachment).Select(p => new TextBodyPart(p.Text)); }
        }

        /// <summary>Every non-text part, inline ones too.</summary>
        public AttachmentCollection Attachments
        {
            get { return new AttachmentCollection(m_objMessage.BodyParts.Where(p => p.IsAttachment || !(p is TextPart)).Select(p => new Attachment(p))); }
        }

        public void Dispose()
        {
            m_objMessage.Dispose();
        }
    }

    /// <summary>A list of addresses as one text.</summary>
    public class EmailAddressCollection
    {
        private readonly InternetAddressList m_objList;

        internal EmailAddressCollection(InternetAddressList p_objList)
        {
            m_objList = p_objList;
        }

        public int Count { get { return m_objList.Count; } }

        public override string ToString()
        {
            return m_objList.ToString();
        }
    }

    public class TextBodyPart
    {
        internal TextBodyPart(string p_strText)
        {
            Text = p_strText;
        }

        public string Text { get; private set; }
    }

    public class AttachmentCollection : List<Attachment>
    {
        internal AttachmentCollection(IEnumerable<Attachment> p_objAttachments) : base(p_objAttachments)
        {
        }
    }

    /// <summary>One attachment or inline part.</summary>
    public class Attachment
    {
        private readonly MimeEntity m_objEntity;

        internal Attachment(MimeEntity p_objEntity)
        {
            m_objEntity = p_objEntity;
        }

        public string Filename
        {
            get
            {
                MessagePart l_objMessagePart = m_objEntity as MessagePart;
                string l_strName = (m_objEntity as MimePart)?.FileName ?? m_objEntity.ContentDisposition?.FileName;
                return l_strName ?? (l_objMessagePart != null ? l_objMessagePart.Message?.Subject + ".eml" : "");
            }
        }

        public string Name { get { return m_objEntity.ContentType.Name ?? ""; } }
        public string ContentType { get { return m_objEntity.ContentType.MimeType; } }
        public string ContentID { get { return m_objEntity.ContentId ?? ""; } }
        public bool IsInline { get { return !m_objEntity.IsAttachment; } }
        public bool IsFile { get { return !string.IsNullOrEmpty(Filename); } }

        /// <summary>Writes the decoded content to p_strFilePath.</summary>
        public bool Save(string p_strFilePath, bool p_bOverwrite)
        {
            if (!p_bOverwrite && File.Exists(p_strFilePath))
            {
                return false;
            }
            using (FileStream l_objStream = File.Create(p_strFilePath))
            {
                MimePart l_objPart = m_objEntity as MimePart;
                if (l_objPart != null)
                {
                    l_objPart.Content.DecodeTo(l_objStream);
                }
                else
                {
                    ((MessagePart)m_objEntity).Message.WriteTo(l_objStream);
                }
            }
            return true;
        }
    }
}
