// Stands in for MailBee.NET Objects' Outlook converter (MailBee.Outlook.MsgConvert) and its
// licence holder MailBee.Global, which no registry serves: .msg work is handed on to MsgKit.
// The licence keys the code sets are stored only.
using System;

namespace MailBee
{
    public static class Global
    {
        public static string LicenseKey { get; set; }
    }
}

namespace MailBee.Outlook
{
    public class MsgConvert
    {
        public static string LicenseKey { get; set; }

        public bool MsgAsUnicode { get; set; }

        public void MsgToEml(string p_strMsgFilePath, string p_strEmlFilePath)
        {
            MsgKit.Converter.ConvertMsgToEml(p_strMsgFilePath, p_strEmlFilePath);
        }

        public void EmlToMsg(string p_strEmlFilePath, string p_strMsgFilePath)
        {
            MsgKit.Converter.ConvertEmlToMsg(p_strEmlFilePath, p_strMsgFilePath);
        }
    }
}

// MailBee's POP3 and IMAP namespaces are imported by the HTML writer but nothing in them is used;
// these empty classes only let the namespaces exist.
namespace MailBee.Pop3Mail
{
    public class Pop3
    {
    }
}

namespace MailBee.ImapMail
{
    public class Imap
    {
    }
}
