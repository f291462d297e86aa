/*
 * Holds one mail's headers, bodies, hashes and dates, plus the path of the EML file it came from.
 * Clone copies another Mail into this instance field by field through reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A mail item: its headers, bodies and the EML file it came from (if any).
    /// </summary>
    public class Mail : GenericMessageItem
    {
        /// <summary>
        /// When this names an existing file, MailManipulator copies that file instead of rebuilding
        /// the message.
        /// </summary>
        public string m_strEMLFilePath;
        public MailID m_objMail_ID;
        /// <summary>
        /// This field and m_dictInternetHeaderProps are plain fields left null until assigned.
        /// </summary>
        public List<string> m_TagList;
        public Dictionary<string, ArrayList> m_dictInternetHeaderProps;

        /// <summary>
        /// The same id as m_objMail_ID.
        /// </summary>
        public MailID m_objMailID { get { return m_objMail_ID; } set { m_objMail_ID = value; } }

        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string BodyPrefix { get; set; }
        public string HTMLBody { get; set; }
        public string RTFBody { get; set; }
        public byte[] ByteArrHtmlBody { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string FolderPath { get; set; }
        public string InternetMessageID { get; set; }
        public string MessageClass { get; set; }
        public string TransportMessageHeader { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }
        public int Importance { get; set; }
        public int InternetCodepage { get; set; }
        public int Size { get; set; }
        public bool IsDeleted { get; set; }
        public bool UnRead { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime ReceivedDateTime { get; set; }
        public DateTime LastModificationTime { get; set; }

        /// <summary>
        /// Copies every value of p_objMail into this mail.
        /// </summary>
        public void Clone(Mail p_objMail)
        {
            // Walks from Mail up through GenericMessageItem and stops at object. DeclaredOnly
            // returns only the fields each class declares itself, and a base class's private
            // fields are not visible from the derived type.
            for (Type l_objType = typeof(Mail); l_objType != typeof(object); l_objType = l_objType.BaseType)
            {
                foreach (FieldInfo l_objField in l_objType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Auto-properties keep their values in private fields, so NonPublic picks them
                    // up too. References are assigned, not duplicated, so Attachments, m_TagList
                    // and the header dictionary end up shared with p_objMail.
                    l_objField.SetValue(this, l_objField.GetValue(p_objMail));
                }
            }
        }
    }
}
