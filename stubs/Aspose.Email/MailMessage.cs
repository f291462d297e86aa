// Stands in for Aspose.Email (paid licence, not to be used): MailMessage.Load, Priority and
// Headers, as the HTML writer calls them, handing the MIME work on to MimeKit.
using System;
using System.Collections.Specialized;
using MimeKit;

namespace Aspose.Email
{
    public enum MailPriority
    {
        Low,
        Normal,
        High
    }

    public class MailMessage
    {
        public MailPriority Priority { get; set; } = MailPriority.Normal;
        public Mime.HeaderCollection Headers { get; private set; } = new Mime.HeaderCollection();

        public static MailMessage Load(string p_strFilePath)
        {
            MailMessage l_objMail = new MailMessage();
            MimeMessage l_objMessage = MimeMessage.Load(p_strFilePath);
            l_objMail.Priority = l_objMessage.Importance == MessageImportance.High || l_objMessage.Priority == MessagePriority.Urgent ? MailPriority.High
                : l_objMessage.Importance == MessageImportance.Low || l_objMessage.Priority == MessagePriority.NonUrgent ? MailPriority.Low
                : MailPriority.Normal;
            foreach (Header l_objHeader in l_objMessage.Headers)
            {
                l_objMail.Headers.Add(l_objHeader.Field, l_objHeader.Value);
            }
            return l_objMail;
        }
    }
}

namespace Aspose.Email.Mime
{
    /// <summary>A message's header fields by name.</summary>
    public class HeaderCollection : NameValueCollection
    {
    }
}
