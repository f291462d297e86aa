/*
 * Exports a TaskItem to an HTML file and saves its attachments into a sibling folder. SaveTask
 * reads the item's public properties by reflection, builds an HTML table, and writes it to a
 * randomly named temporary file. It then settles the final path with
 * GetShortFilePathIfExceedsLongPath, saves the attachments, and copies the temporary file over the
 * destination. GetShortFilePathIfExceedsLongPath gives colliding names a numbered suffix and moves
 * over-long paths under ShortFolderPath, raising onExportFileNameChanged unless
 * m_isRaiseLongFilePath was cleared just before the call. Disk-full failures are reported through
 * eDriveFullInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using TORTEZA;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using log4net;

namespace HtmlWriter2
{
    class TaskToHtml
    {

        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Receives the path that was asked for and the folder that replaced it when a path is
        /// shortened.
        /// </summary>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);
        bool m_diskFullInfo = true;
        /// <summary>
        /// Set false by SaveAllAttachmentsToDestFolder just before each of its path calls, so
        /// attachment paths never raise onExportFileNameChanged. GetShortFilePathIfExceedsLongPath
        /// sets it back to true at the end of every call, so the next caller gets the event again.
        /// </summary>
        bool m_isRaiseLongFilePath = true;
        /// <summary>
        /// Reset at the start of each SaveTask run. It becomes true when the ReminderSet property
        /// parses as true, and it controls whether ReminderTime is written.
        /// </summary>
        bool m_bIsReminderSet;
        public event ExportDriveFullInfo eDriveFullInfo;
        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>
        /// Loads log4net settings from the application's XML configuration each time an instance is
        /// created.
        /// </summary>
        public TaskToHtml()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        void objMethods_eDriveFullInfo()
        {
            try
            {
                if (eDriveFullInfo != null)
                {
                    eDriveFullInfo();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Raises eDriveFullInfo for disk-full conditions. Exceptions from subscribers are logged
        /// and swallowed, so the save path carries on to its own failure handling.
        /// </summary>
        private void raiseEvent()
        {
            try
            {
                if (eDriveFullInfo != null)
                {
                    eDriveFullInfo();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars reports with '_'. For example
        /// "Q1/Q2: plan" becomes "Q1_Q2_ plan". On an exception, such as a null name, it logs and
        /// returns the input as it was.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string s = filename;
            try
            {
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    s = s.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->RemoveInvalidCharsFromFileName :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            return s;
        }

        /// <summary>
        /// Returns the output of MailManipulator.convertRTF_To_HTML for the given text. If
        /// conversion throws, the exception is swallowed and the original text is returned
        /// unchanged, so the caller always gets a string to embed.
        /// </summary>
        public string ConvertRTFtoPlainUsingMailManipulator(string p_strPropValue)
        {
            string txtBodyTxt = "";
            try
            {
                MailManipulator oMailManipulator = new MailManipulator();
                txtBodyTxt = oMailManipulator.convertRTF_To_HTML(p_strPropValue);
                p_strPropValue = txtBodyTxt;
            }
            catch (Exception)
            {
            }
            finally
            {
                txtBodyTxt = null;
            }
            return p_strPropValue;
        }
        /// <summary>
        /// Returns true only when the HTML copy to the destination succeeds and
        /// SaveAllAttachmentsToDestFolder also reported success. SavedFilePath receives the final
        /// path after renaming, shortening and character cleanup. FileNameChanged is true when
        /// renaming or shortening moved it away from the requested path. When f_diskFullInfo is
        /// false, the copy loop never runs and the result is false.
        /// </summary>
        internal bool SaveTask(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool isTaskSaved = false;
            SavedFilePath = null;
            FileNameChanged = false;
            StringBuilder htmlBuilder = null;
            Byte[] info = null;
            string fileName = null;
            Random r = new Random();
            m_bIsReminderSet = false;
            // The HTML is staged under a random numeric name in the temporary folder and copied to
            // the destination only at the end. The finally block always deletes it.
            string tempPath = p_Params.TempStorageFolderPath + System.IO.Path.DirectorySeparatorChar.ToString() + r.Next().ToString() + ".html";

            try
            {
                fileName = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // The destination is rebuilt from the folder and the cleaned name, with trailing
                // backslashes trimmed. For example "D:\out\" and "Call Bob" give "D:\out\Call
                // Bob.html".
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + fileName + ".html";
                TaskItem taskItem = (TaskItem)p_Params.objGenericMsgItem;
                htmlBuilder = new StringBuilder();
                var propList = taskItem.GetType().GetProperties();
                htmlBuilder.Append("<html><font face=\"Courier New,Arial\" size=4>");
                // The subject and every property value except RTFBody are HTML-encoded before
                // insertion. Property names pass into AppendProperty unencoded.
                htmlBuilder.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(taskItem.Subject) + "</h1>");
                htmlBuilder.Append("<body><font face=\"Courier New,Arial\" size=4>");
                htmlBuilder.Append("<table border ='1' align ='center'>");
                foreach (PropertyInfo propInfo in propList)
                {
                    try
                    {
                        string propName = propInfo.Name;
                        // Substring checks, so any property whose name contains "_ID", "ICSPath"
                        // or "Attachments" is left out of the table.
                        if (!propName.Contains("_ID") && !propName.Contains("ICSPath") && !propName.Contains("Attachments"))
                        {
                            object propValue = taskItem.GetType().GetProperty(propName).GetValue(taskItem, null);
                            // ReminderSet must be reached before ReminderTime in GetProperties
                            // order, or ReminderTime is skipped even when the reminder is set.
                            if (propName == "ReminderSet" && bool.Parse(propValue.ToString()))
                            {
                                m_bIsReminderSet = true;
                            }
                            // A converted RTF body is appended as markup without encoding. A null
                            // RTFBody throws here, and the per-property catch logs it and skips
                            // only that property.
                            if (propName == "RTFBody" && !string.IsNullOrEmpty(propValue.ToString()))
                            {
                                propValue = ConvertRTFtoPlainUsingMailManipulator(propValue.ToString());
                            }
                            else if (propValue != null)
                            {
                                propValue = System.Net.WebUtility.HtmlEncode(propValue.ToString());
                            }
                            // Properties whose value is null are left out of the table.
                            if (!string.IsNullOrEmpty(propName) && propValue != null)
                            {
                                if (propName == "ReminderTime")
                                {
                                    if (m_bIsReminderSet)
                                    {
                                        AppendProperty(propName, ref htmlBuilder, propValue.ToString());
                                    }
                                }
                                else
                                {
                                    AppendProperty(propName, ref htmlBuilder, propValue.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + ex.Message);
                        Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
                    }
                }
                htmlBuilder.Append("</table></html>");
                using (FileStream file = new FileStream(tempPath, FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                {
                    // UTF8Encoding.GetBytes writes only the encoded text. The stream is closed
                    // before the copy below reads the file.
                    info = (new System.Text.UTF8Encoding(true)).GetBytes(htmlBuilder.ToString());
                    file.Write(info, 0, info.Length);
                }
                info = null;
                string AskedFilePath = SavedFilePath;
                // Runs before attachments are saved. The HTML path is shortened or renamed first,
                // with the long-path event enabled.
                GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                // Compared before RemoveInvalidCharsFromFilePath runs, so character replacement
                // alone does not set FileNameChanged.
                FileNameChanged = SavedFilePath != AskedFilePath;
                bool attachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);
                // The loop body runs at most once, because both the success path and every catch
                // path break.
                while (f_diskFullInfo)
                {
                    try
                    {
                        // Overwrites any existing file at the final path.
                        File.Copy(tempPath, SavedFilePath, true);
                        isTaskSaved = attachmentsSaved;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Message.ObjLogger.Error("TaskToHtml->SaveTask :: ", ex);
                        Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                        // Disk-full is detected by the exception message text. Only that case
                        // raises eDriveFullInfo, and every copy failure returns false.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            isTaskSaved = false;
                            break;
                        }
                        else
                        {
                            isTaskSaved = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->SaveTask :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
                htmlBuilder = null;
                r = null;
            }
            return isTaskSaved;
        }

        /// <summary>
        /// Returns true when the path, after any rename for an existing file, is longer than 242
        /// characters. DestinationFilePath is updated in place. Existing files get a numbered name
        /// through CreateNewFileIsFileExistAlready. Over-long paths are rebuilt under
        /// ShortFolderPath's issue folder, or under the file's own folder when ShortFolderPath is
        /// empty, with the file name trimmed until the path fits.
        /// </summary>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            bool isFilePathExceedsLongPath = false;

            string destFilePath = DestinationFilePath;
            string fileName = null;
            string fileExtension = null;

            try
            {
                if (!string.IsNullOrEmpty(destFilePath))
                {
                    if (File.Exists(destFilePath))
                    {
                        // For example, if "D:\out\a.html" exists, both copies of the path now hold
                        // "D:\out\a(1).html".
                        DestinationFilePath = CreateNewFileIsFileExistAlready(destFilePath);
                        destFilePath = DestinationFilePath;
                    }

                    fileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        // A name without a dot makes LastIndexOf return -1 and Substring throw.
                        // The catch leaves fileExtension null, so later concatenations add
                        // nothing.
                        fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
                        fileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception)
                    {
                    }
                    if (DestinationFilePath.Length > 242)
                    {
                        isFilePathExceedsLongPath = true;
                    }

                    if (isFilePathExceedsLongPath)
                    {
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // The issue folder under ShortFolderPath is created on first use. In
                            // either branch ShortFolderPath then points at it, and the event
                            // reports that folder as ChangedFileName.
                            if (!Directory.Exists(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName))
                            {
                                Directory.CreateDirectory(ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName);
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo exportFileInfo = new ExportFileInfo();
                                    exportFileInfo.OriginalFileName = destFilePath;
                                    exportFileInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                    {
                                        onExportFileNameChanged(exportFileInfo);
                                    }
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    ExportFileInfo exportFileInfo = new ExportFileInfo();
                                    exportFileInfo.OriginalFileName = destFilePath;
                                    exportFileInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                    {
                                        onExportFileNameChanged(exportFileInfo);
                                    }
                                }
                            }
                        }
                        // The rebuilt path is checked without its extension. The extension is
                        // added back only after trimming.
                        destFilePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + fileName;
                        int fileLength = fileName.Length;
                        if (destFilePath.Length > 242)
                        {
                            // Drops one character from the end of the file name on each pass until
                            // the path is 242 characters or fewer, or one character remains. For
                            // example, a path four characters over with a name of length 10 ends
                            // with the first six characters of the name.
                            while (destFilePath.Length > 242)
                            {
                                if (fileLength == 1)
                                {
                                    break;
                                }
                                destFilePath = ShortFolderPath.TrimEnd(new char[] { '\\' }) + "\\" + fileName.Substring(0, fileLength - 1);
                                fileLength--;
                            }
                        }
                        else
                        {
                            DestinationFilePath = destFilePath + fileExtension;
                        }
                        // The shortened name can collide too, and it gets its own numbered suffix.
                        string candidatePath = destFilePath + fileExtension;
                        if (File.Exists(candidatePath))
                        {
                            candidatePath = CreateNewFileIsFileExistAlready(candidatePath);
                            destFilePath = candidatePath;
                        }
                        else
                        {
                            destFilePath = destFilePath + fileExtension;
                        }
                    }
                    else
                    {
                        destFilePath = DestinationFilePath;
                    }
                }
                // This is the value the caller finally sees. It replaces the interim assignments
                // made above.
                DestinationFilePath = destFilePath;
            }
            catch (System.IO.IOException exc)
            {
                // Masking with 65535 keeps the low 16 bits of the HRESULT, which hold the Win32
                // code. Codes 39 and 112 raise eDriveFullInfo. Any other IO error is swallowed
                // without logging, and DestinationFilePath keeps its last assigned value.
                int win32Error = System.Runtime.InteropServices.Marshal.GetHRForException(exc) & 65535;
                if (win32Error == 39 || win32Error == 112)
                {
                    raiseEvent();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->GetShortFilePathIfExceedsLongPath :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            // Runs after both catches, so suppression set by a caller lasts for exactly one call.
            m_isRaiseLongFilePath = true;
            return isFilePathExceedsLongPath;
        }

        /// <summary>
        /// Returns the path unchanged if no file exists there. Otherwise it tries "name(1).ext",
        /// "name(2).ext" and so on, each built from the original name so suffixes don't stack. For
        /// example, if a.html and a(1).html exist, the result is a(2).html. Exceptions are
        /// swallowed and the last candidate is returned.
        /// </summary>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string dirPath = string.Empty;
            int iNo = 1;
            try
            {
                string FileName = Path.GetFileNameWithoutExtension(p_strFilePath);
                dirPath = Path.GetDirectoryName(p_strFilePath);
                string Ext = Path.GetExtension(p_strFilePath);

                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = dirPath + @"\" + FileName + "(" + iNo++ + ")" + Ext;
                }
            }
            catch (Exception)
            {
            }
            return p_strFilePath;
        }
        /// <summary>
        /// Adds one two-cell table row, with the name in bold followed by a colon, and the value in
        /// a span. The value is inserted as given, so callers must encode it first.
        /// </summary>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item)
        {
            p_objbuild.Append("<tr><td style='vertical-align:top;'><b>" + p_PropertyName + ":</b> </td>");
            p_objbuild.Append("<td><span style='word-wrap;'>" + p_item + "</span></td>");
            p_objbuild.Append("</tr>");
        }
        /// <summary>
        /// Saves every attachment of the item into a folder named after the destination file,
        /// beside the HTML file. It returns true when there are none, or when p_diskFullInfo is
        /// false, since the loop is then skipped. The first exception inside the loop stops the
        /// remaining attachments and returns false.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            bool isFileSaved = true;
            string folderpath = null;
            FileStream fs = null;
            try
            {
                // The loop body runs at most once. Every path through it ends in break.
                while (p_diskFullInfo)
                {
                    try
                    {

                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            m_isRaiseLongFilePath = false;
                            folderpath = p_Params.DestinationFolderPath.TrimEnd(new char[] { '\\' });
                            folderpath = folderpath + "\\" + RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                            // The folder path goes through the same rename and shortening as
                            // files. If a file already sits at that name, the folder gets a
                            // numbered name.
                            GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref folderpath);
                            folderpath = RemoveInvalidCharsFromFilePath(folderpath);
                            try
                            {
                                if (!Directory.Exists(folderpath))
                                {
                                    Directory.CreateDirectory(folderpath);
                                }
                            }
                            catch (System.IO.IOException exc)
                            {
                                int win32Error = System.Runtime.InteropServices.Marshal.GetHRForException(exc) & 65535;
                                if (win32Error == 39 || win32Error == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception ex)
                            {
                                Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
                            }

                            string attpath = null;
                            foreach (Attachment att in p_Params.objGenericMsgItem.Attachments)
                            {
                                m_isRaiseLongFilePath = false;
                                attpath = null;
                                // A null file name stays null, gets no extension, and the path
                                // ends up as the folder plus att.Extension.
                                string attFileName = att.FileName == null ? null : RemoveInvalidCharsFromFileName(att.FileName);
                                string attfilenameExt = Path.GetExtension(attFileName);
                                try
                                {
                                    // Embedded items have their Extension set by exact lowercase
                                    // type name. Contacts get .Vcf, appointments get .ics, and
                                    // journal, task and note items get .eml. Other types keep
                                    // their existing Extension.
                                    if (att.EmbeddedMessage != null)
                                    {
                                        string embedAttItemType = att.EmbeddedMessage.GetType().ToString().ToLower();
                                        if (embedAttItemType.Equals("torteza.sysmessagingitems.contactitem"))
                                        {
                                            att.Extension = ".Vcf";
                                        }
                                        else if (embedAttItemType.Equals("torteza.sysmessagingitems.appointmentitem"))
                                        {
                                            att.Extension = ".ics";
                                        }
                                        else if (embedAttItemType.Equals("torteza.sysmessagingitems.journalitem"))
                                        {
                                            att.Extension = ".eml";
                                        }
                                        else if (embedAttItemType.Equals("torteza.sysmessagingitems.taskitem"))
                                        {
                                            att.Extension = ".eml";
                                        }
                                        else if (embedAttItemType.Equals("torteza.sysmessagingitems.noteitem"))
                                        {
                                            att.Extension = ".eml";
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                // A name that already has an extension is used as-is. Otherwise
                                // att.Extension is appended, so "notes" with ".eml" becomes
                                // "notes.eml".
                                if (!string.IsNullOrEmpty(attfilenameExt))
                                {
                                    attpath = folderpath + "\\" + attFileName;
                                }
                                else
                                {
                                    attpath = folderpath + "\\" + attFileName + att.Extension;
                                }
                                attpath = RemoveInvalidCharsFromFilePath(attpath);
                                GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref attpath);
                                // Embedded Mail is converted rather than copied as bytes: to EML
                                // when Extension is empty or ".eml", and to MSG when it is ".msg".
                                // With any other extension, nothing is written.
                                if (att.IsEmbeded && att.EmbeddedMessage.GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {
                                    MailManipulator oMailManipulator = new MailManipulator();
                                    if (string.IsNullOrEmpty(att.Extension) || att.Extension.ToLower() == ".eml")
                                    {
                                        Mail objEmailItem = (Mail)att.EmbeddedMessage;
                                        oMailManipulator.convertEmailItemToEml(ref objEmailItem, attpath, attpath);
                                    }
                                    else if (string.IsNullOrEmpty(att.Extension) || att.Extension.ToLower() == ".msg")
                                    {
                                        Mail objEmailItem = (Mail)att.EmbeddedMessage;
                                        oMailManipulator.convertEmailItemToMsg(ref objEmailItem, attpath, attpath);
                                    }
                                }
                                else
                                {
                                    // FileMode.Create truncates any existing file. A null AsArray
                                    // leaves an empty file.
                                    using (fs = new FileStream(attpath, FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
                                    {
                                        if (att.AsArray != null)
                                        {
                                            fs.Write(att.AsArray, 0, att.AsArray.Length);
                                        }
                                    }
                                }
                            }
                        }
                        isFileSaved = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Disk-full is recognised by message text and raises eDriveFullInfo. Both
                        // branches stop processing and return false.
                        if (ex.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            isFileSaved = false;
                            break;
                        }
                        else
                        {
                            isFileSaved = false;
                            break;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                isFileSaved = false;
                Message.ObjLogger.Error("TaskToHtml->SaveAllAttachmentsToDestFolder :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                    fs = null;
                }
            }
            return isFileSaved;
        }

        /// <summary>
        /// Keeps everything before the first backslash, such as "C:", as it is, and cleans only the
        /// rest. Invalid path characters and * " ? / &gt; &lt; : become '_'. For example
        /// "C:\a:b\c?.html" becomes "C:\a_b\c_.html". A path without a backslash makes Substring
        /// throw, which is logged, and both parts stay null, so an empty string is returned.
        /// </summary>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string driveName = null;
            string remainingPath = null;
            try
            {
                driveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                remainingPath = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                foreach (char c in System.IO.Path.GetInvalidPathChars())
                {
                    remainingPath = remainingPath.Replace(c, '_');
                }
                // GetInvalidPathChars does not cover these file-name characters, so each is
                // replaced explicitly. The colon is safe to replace here because the drive prefix
                // has already been split off.
                remainingPath = remainingPath.Replace("*", "_");
                remainingPath = remainingPath.Replace("\"", "_");
                remainingPath = remainingPath.Replace("?", "_");
                remainingPath = remainingPath.Replace("/", "_");
                remainingPath = remainingPath.Replace(">", "_");
                remainingPath = remainingPath.Replace("<", "_");
                remainingPath = remainingPath.Replace(":", "_");
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("TaskToHtml->RemoveInvalidCharsFromFilePath :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace ::" + ex.StackTrace);
            }
            return driveName + remainingPath;
        }
    }
}
