/*
 * Appends each exported mail to one mbox file. Write converts the item to a temporary .eml file
 * through MailManipulator, copies its lines into the mbox after a "From " separator, and deletes
 * the temporary file in every case. The constructor's create params fix the destination, so every
 * Write on one instance appends to the same file. Failures are logged and show only as a false
 * return.
 */
using Logger;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MboxWriter
{
    /// <summary>
    /// The mbox export writer: all mails of one export go into one mbox file.
    /// </summary>
    public abstract class MboxWriter : Writer.IWriter
    {
        public abstract bool Write(Writer.CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool p_diskFullInfo);
    }

    /// <summary>
    /// Appends each mail, as RFC 822 text after a "From " separator line, to the mbox file named by
    /// the export's settings. Body lines that begin with "From " are quoted with '>'.
    /// </summary>
    internal class MboxWriterExecution : MboxWriter
    {
        private const string CLASS_NAME = "MboxWriterExecution";
        private readonly ExceptionLogger m_objLogger = new ExceptionLogger(CLASS_NAME);
        private readonly Writer.SysWriterCommon.CreateWriterParams m_objCreateParam;

        internal MboxWriterExecution(Writer.SysWriterCommon.CreateWriterParams p_objCreateParam)
        {
            m_objCreateParam = p_objCreateParam;
        }

        public override bool Write(Writer.CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool p_diskFullInfo)
        {
            bool l_bIsWritten = false;
            Mail l_objMail = p_Params.objGenericMsgItem as Mail;
            // An empty temp folder setting falls back to the system temp path, and the GUID name
            // gives each call its own .eml file.
            string l_strTempFolder = string.IsNullOrEmpty(p_Params.TempStorageFolderPath) ? Path.GetTempPath() : p_Params.TempStorageFolderPath;
            string l_strEmlFile = Path.Combine(l_strTempFolder, Guid.NewGuid().ToString() + ".eml");
            // Latin-1 maps each byte to one char, so the mail's bytes pass through unchanged.
            Encoding l_objEncoding = Encoding.GetEncoding(28591);
            // Set before any work, so the caller gets this path even when nothing is written; the
            // name is never altered, so FileNameChanged stays false.
            SavedFilePath = Path.Combine(m_objCreateParam.DestinationFolderPath, m_objCreateParam.DestinationFileNameWithoutExtension + ".mbox");
            FileNameChanged = false;
            try
            {
                // Nothing is written unless the item is a Mail, p_diskFullInfo is true and the
                // .eml conversion succeeds.
                if (l_objMail != null && p_diskFullInfo && new MailManipulator().convertEmailItemToEml(ref l_objMail, l_strEmlFile, l_strTempFolder))
                {
                    // A missing sent date (DateTime.MinValue) becomes the current time and an
                    // empty sender becomes MAILER-DAEMON, so the separator line always has both
                    // parts.
                    DateTime l_dtSent = l_objMail.SentOn == DateTime.MinValue ? DateTime.Now : l_objMail.SentOn;
                    string l_strSender = string.IsNullOrEmpty(l_objMail.SenderEmailAddress) ? "MAILER-DAEMON" : l_objMail.SenderEmailAddress;
                    using (StreamWriter l_objWriter = new StreamWriter(SavedFilePath, true, l_objEncoding))
                    {
                        l_objWriter.Write("From " + l_strSender + " " + l_dtSent.ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n");
                        foreach (string l_strLine in File.ReadLines(l_strEmlFile, l_objEncoding))
                        {
                            // ReadLines strips the original line endings, so every line ends in a
                            // bare LF. A line starting with "From " gets a '>' in front so it is
                            // not read as the separator of a new message.
                            l_objWriter.Write((l_strLine.StartsWith("From ") ? ">" : "") + l_strLine + "\n");
                        }
                        l_objWriter.Write("\n");
                    }
                    l_bIsWritten = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "Write", ex);
            }
            finally
            {
                if (File.Exists(l_strEmlFile))
                {
                    File.Delete(l_strEmlFile);
                }
            }
            return l_bIsWritten;
        }
    }
}
