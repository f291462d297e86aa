/*
 * Converts Mail items into files. An .eml is either a copy of the mail's source EML or a MimeKit
 * message rebuilt from the mail's fields. A .msg is converted from such an EML written to a
 * temporary file, and RTF bodies become HTML through RtfPipe. Each public method catches its
 * exceptions, logs them through one shared static logger and reports failure by returning false or
 * null.
 */
using System;
using System.IO;
using log4net;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Turns mail items into files: RFC 822 (.eml), Outlook (.msg), and RTF bodies into HTML.
    /// </summary>
    public class MailManipulator
    {
        private const string CLASS_NAME = "MailManipulator";
        private static readonly ILog m_objLogger = LogManager.GetLogger(CLASS_NAME);

        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlFilePath, string p_strTempFolderPath)
        {
            // Defaults to the copy shortcut, so a mail whose source EML is still on disk is copied
            // rather than rebuilt.
            return convertEmailItemToEml(ref p_objMail, p_strEmlFilePath, p_strTempFolderPath, true);
        }

        /// <summary>
        /// Writes the mail as an RFC 822 file. With p_bOptimize the mail's own EML file, when it
        /// exists, is copied as it is; otherwise the message is built from the mail's values.
        /// </summary>
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlFilePath, string p_strTempFolderPath, bool p_bOptimize)
        {
            bool l_bIsConverted = false;
            try
            {
                // The shortcut needs the option, a non-empty path and a file at that path; a path
                // to a file that is gone falls back to rebuilding from fields.
                if (p_bOptimize && !string.IsNullOrEmpty(p_objMail.m_strEMLFilePath) && File.Exists(p_objMail.m_strEMLFilePath))
                {
                    File.Copy(p_objMail.m_strEMLFilePath, p_strEmlFilePath, true);
                }
                else
                {
                    CreateMimeMessage(p_objMail).WriteTo(p_strEmlFilePath);
                }
                l_bIsConverted = true;
            }
            catch (Exception ex)
            {
                m_objLogger.Error(CLASS_NAME + "->convertEmailItemToEml :: ", ex);
            }
            return l_bIsConverted;
        }

        /// <summary>
        /// Writes the mail as an Outlook .msg file (through an EML in the temp folder).
        /// </summary>
        public bool convertEmailItemToMsg(ref Mail p_objMail, string p_strMsgFilePath, string p_strTempFolderPath)
        {
            bool l_bIsConverted = false;
            // A fresh GUID name in the system temp folder keeps concurrent conversions from
            // sharing one intermediate file.
            string l_strEmlFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".eml");
            try
            {
                if (convertEmailItemToEml(ref p_objMail, l_strEmlFilePath, p_strTempFolderPath))
                {
                    // Runs only when the EML step returned true; a false result makes this method
                    // return false without an exception.
                    MsgKit.Converter.ConvertEmlToMsg(l_strEmlFilePath, p_strMsgFilePath);
                    l_bIsConverted = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogger.Error(CLASS_NAME + "->convertEmailItemToMsg :: ", ex);
            }
            finally
            {
                // Runs on success and failure alike, so the intermediate EML is removed either
                // way.
                if (File.Exists(l_strEmlFilePath))
                {
                    File.Delete(l_strEmlFilePath);
                }
            }
            return l_bIsConverted;
        }

        public string convertRTF_To_HTML(string p_strRtf)
        {
            // Null is the failure value, so callers must check for it before use.
            string l_strHtml = null;
            try
            {
                l_strHtml = RtfPipe.Rtf.ToHtml(p_strRtf);
            }
            catch (Exception ex)
            {
                m_objLogger.Error(CLASS_NAME + "->convertRTF_To_HTML :: ", ex);
            }
            return l_strHtml;
        }

        private MimeMessage CreateMimeMessage(Mail p_objMail)
        {
            MimeMessage l_objMessage = new MimeMessage();
            BodyBuilder l_objBody = new BodyBuilder();

            // A From mailbox is added when either the address or the name is known; a name without
            // an address gets an empty address string.
            if (!string.IsNullOrEmpty(p_objMail.SenderEmailAddress) || !string.IsNullOrEmpty(p_objMail.SenderName))
            {
                l_objMessage.From.Add(new MailboxAddress(p_objMail.SenderName, p_objMail.SenderEmailAddress ?? ""));
            }
            AddAddresses(l_objMessage, HeaderId.To, p_objMail.To);
            AddAddresses(l_objMessage, HeaderId.Cc, p_objMail.CC);
            AddAddresses(l_objMessage, HeaderId.Bcc, p_objMail.BCC);
            l_objMessage.Subject = p_objMail.Subject ?? "";
            // DateTime.MinValue, the default of an unset field, means no sent date, so no Date is
            // written from it.
            if (p_objMail.SentOn != DateTime.MinValue)
            {
                l_objMessage.Date = p_objMail.SentOn;
            }
            if (!string.IsNullOrEmpty(p_objMail.InternetMessageID))
            {
                // Stored without angle brackets, so "<abc@host>" becomes "abc@host".
                l_objMessage.MessageId = p_objMail.InternetMessageID.Trim('<', '>');
            }
            // Only 0, 1 and 2 are cast to MessageImportance; any other number leaves the
            // importance unset.
            if (p_objMail.Importance >= 0 && p_objMail.Importance <= 2)
            {
                l_objMessage.Importance = (MessageImportance)p_objMail.Importance;
            }

            l_objBody.TextBody = p_objMail.Body;
            l_objBody.HtmlBody = p_objMail.HTMLBody;
            // RTF is converted only when there is no HTML body; a failed conversion yields null
            // and so adds no HTML part.
            if (string.IsNullOrEmpty(p_objMail.HTMLBody) && !string.IsNullOrEmpty(p_objMail.RTFBody))
            {
                l_objBody.HtmlBody = convertRTF_To_HTML(p_objMail.RTFBody);
            }

            if (p_objMail.Attachments != null)
            {
                foreach (Attachment l_objAttachment in p_objMail.Attachments)
                {
                    string l_strFileName = l_objAttachment.FileName ?? l_objAttachment.DisplayName ?? "Attachment";
                    // An embedded item that is a Mail is rebuilt recursively and attached as a
                    // message/rfc822 part. Embedded items of other types fall through to the byte
                    // branch, and an attachment with neither is skipped.
                    Mail l_objEmbeddedMail = l_objAttachment.EmbeddedMessage as Mail;
                    if (l_objEmbeddedMail != null)
                    {
                        MessagePart l_objPart = new MessagePart { Message = CreateMimeMessage(l_objEmbeddedMail) };
                        l_objPart.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment) { FileName = l_strFileName };
                        l_objBody.Attachments.Add(l_objPart);
                    }
                    else if (l_objAttachment.AsArray != null)
                    {
                        // A Content-ID marks an inline resource referenced from the HTML body, so
                        // it goes into LinkedResources; without one the bytes become an ordinary
                        // attachment.
                        MimeEntity l_objEntity = string.IsNullOrEmpty(l_objAttachment.ContentID)
                            ? l_objBody.Attachments.Add(l_strFileName, l_objAttachment.AsArray)
                            : l_objBody.LinkedResources.Add(l_strFileName, l_objAttachment.AsArray);
                        if (!string.IsNullOrEmpty(l_objAttachment.ContentID))
                        {
                            l_objEntity.ContentId = l_objAttachment.ContentID.Trim('<', '>');
                        }
                    }
                }
            }
            l_objMessage.Body = l_objBody.ToMessageBody();
            return l_objMessage;
        }

        /// <summary>
        /// Adds ';'-separated addresses; values that are no addresses (display names only) are kept
        /// as the header's text.
        /// </summary>
        private static void AddAddresses(MimeMessage p_objMessage, HeaderId p_objHeader, string p_strAddresses)
        {
            InternetAddressList l_objList;
            // Null, empty or blank lists add no header.
            if (string.IsNullOrWhiteSpace(p_strAddresses))
            {
                return;
            }
            if (InternetAddressList.TryParse(p_strAddresses.Replace(';', ','), out l_objList))
            {
                p_objMessage.Headers[p_objHeader] = l_objList.ToString(true);
            }
            else
            {
                p_objMessage.Headers[p_objHeader] = p_strAddresses;
            }
        }
    }
}
