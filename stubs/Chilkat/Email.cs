// Stands in for Chilkat .NET's Chilkat.Email (no registry serves it, and its assemblies are
// native Windows code): the members the HTML writer and the widget library call, handing the
// MIME work on to MimeKit.
using System;
using System.IO;
using System.Linq;
using MimeKit;

namespace Chilkat
{
    public class Email
    {
        private MimeMessage m_objMessage = new MimeMessage();
        private readonly BodyBuilder m_objBody = new BodyBuilder();
        private string m_strFromName;
        private string m_strFromAddress;

        public bool LoadEml(string p_strFilePath)
        {
            try
            {
                m_objMessage = MimeMessage.Load(p_strFilePath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>The i-th recipient, null past the end.</summary>
        public string GetTo(int p_iIndex) { return GetAddress(m_objMessage.To, p_iIndex); }
        public string GetCC(int p_iIndex) { return GetAddress(m_objMessage.Cc, p_iIndex); }
        public string GetBcc(int p_iIndex) { return GetAddress(m_objMessage.Bcc, p_iIndex); }

        private static string GetAddress(InternetAddressList p_objList, int p_iIndex)
        {
            return p_iIndex < p_objList.Count ? p_objList[p_iIndex].ToString() : null;
        }

        /// <summary>The plain-text body, or the HTML one when there is no text.</summary>
        public string Body
        {
            get { return m_objBody.TextBody ?? m_objBody.HtmlBody ?? m_objMessage.TextBody ?? m_objMessage.HtmlBody; }
            set { m_objBody.TextBody = value; }
        }

        public string Subject
        {
            get { return m_objMessage.Subject; }
            set { m_objMessage.Subject = value ?? ""; }
        }

        public string FromName { set { m_strFromName = value; SetFrom(); } }
        public string FromAddress { set { m_strFromAddress = value; SetFrom(); } }
        public string From { set { m_strFromAddress = value; SetFrom(); } }

        private void SetFrom()
        {
            m_objMessage.From.Clear();
            m_objMessage.From.Add(new MailboxAddress(m_strFromName, m_strFromAddress ?? ""));
        }

        public DateTime LocalDate { set { m_objMessage.Date = value; } }
        public DateTime EmailDate { get { return m_objMessage.Date.DateTime; } set { m_objMessage.Date = value; } }

        public bool AddMultipleTo(string p_strAddresses) { return AddMultiple(m_objMessage.To, p_strAddresses); }
        public bool AddMultipleCC(string p_strAddresses) { return AddMultiple(m_objMessage.Cc, p_strAddresses); }
        public bool AddMultipleBcc(string p_strAddresses) { return AddMultiple(m_objMessage.Bcc, p_strAddresses); }

        private static bool AddMultiple(InternetAddressList p_objList, string p_strAddresses)
        {
            InternetAddressList l_objParsed;
            if (string.IsNullOrEmpty(p_strAddresses) || !InternetAddressList.TryParse(p_strAddresses.Replace(';', ','), out l_objParsed))
            {
                return false;
            }
            p_objList.AddRange(l_objParsed);
            return true;
        }

        public bool AddHtmlAlternativeBody(string p_strHtml)
        {
            m_objBody.HtmlBody = p_strHtml;
            return true;
        }

        public string AddFileAttachment(string p_strFilePath)
        {
            MimeEntity l_objEntity = m_objBody.Attachments.Add(p_strFilePath);
            return l_objEntity.ContentType.MimeType;
        }

        public int NumAttachments { get { return m_objBody.Attachments.Count + m_objMessage.Attachments.Count(); } }

        private MimePart GetAttachment(int p_iIndex)
        {
            return m_objMessage.Attachments.Concat(m_objBody.Attachments).OfType<MimePart>().ElementAtOrDefault(p_iIndex);
        }

        public string GetAttachmentFilename(int p_iIndex) { return GetAttachment(p_iIndex)?.FileName; }

        public byte[] GetAttachmentData(int p_iIndex)
        {
            using (MemoryStream l_objStream = new MemoryStream())
            {
                GetAttachment(p_iIndex).Content.DecodeTo(l_objStream);
                return l_objStream.ToArray();
            }
        }

        public int GetAttachmentSize(int p_iIndex) { return GetAttachmentData(p_iIndex).Length; }

        /// <summary>The header block of the message.</summary>
        public string Header
        {
            get
            {
                using (System.IO.MemoryStream l_stream = new System.IO.MemoryStream())
                {
                    m_objMessage.Headers.WriteTo(l_stream);
                    return System.Text.Encoding.UTF8.GetString(l_stream.ToArray());
                }
            }
        }

        /// <summary>The whole message as MIME text.</summary>
        public string GetMime()
        {
            if (m_objBody.TextBody != null || m_objBody.HtmlBody != null || m_objBody.Attachments.Count > 0)
            {
                m_objMessage.Body = m_objBody.ToMessageBody();
            }
            return m_objMessage.ToString();
        }
    }
}
