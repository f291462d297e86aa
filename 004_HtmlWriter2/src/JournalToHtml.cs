/*
 * Renders a journal item as an HTML table and writes it, with its attachments, into a destination
 * folder. SaveJournal reads the item's properties by reflection and stages the HTML in a randomly
 * named temp file. It then resolves the final path through GetShortFilePathIfExceedsLongPath,
 * saves the attachments into a folder named after the file, cleans the path and copies the temp
 * file over. Paths longer than 242 characters are moved under ShortFolderPath plus
 * Message.IssueFileFolderName and their names are trimmed, and names that already exist get a
 * "(n)" suffix. The shared flag m_isRaiseLongFilePath lets the attachment pass silence
 * onExportFileNameChanged for one call, because every path-shortening call resets it to true, and
 * out-of-space failures are reported through eDriveFullInfo rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using log4net;
using TORTEZA.MessagingHelper;

namespace HtmlWriter2
{
    class JournalToHtml
    {
        /// <summary>
        /// Parameterless callback used to tell subscribers that a write failed because the disk had
        /// no free space.
        /// </summary>
        public delegate void ExportDriveFullInfo();

        /// <summary>
        /// Raised through raiseEvent when copying the journal, or creating a folder or attachment
        /// file, fails for lack of space; exceptions thrown by handlers are logged and not passed
        /// on.
        /// </summary>
        public event ExportDriveFullInfo eDriveFullInfo; //event for FullInfo 

        private bool m_diskFullInfo;

        /// <summary>
        /// Callback that receives the path that was asked for and the folder it was redirected to
        /// when a path was over the length limit.
        /// </summary>
        public delegate void ExportFileNameChanged(TORTEZA.Writer.ExportFileInfo p_exportFileNameChangedInfo);

        /// <summary>
        /// Raised only from GetShortFilePathIfExceedsLongPath, when a too-long path is redirected
        /// into ShortFolderPath and m_isRaiseLongFilePath is true at that moment.
        /// </summary>
        public event ExportFileNameChanged onExportFileNameChanged;

        /// <summary>
        /// When false, the next GetShortFilePathIfExceedsLongPath call skips
        /// onExportFileNameChanged. That method sets the flag back to true on exit, so a caller
        /// wanting silence must clear it before each call, as the attachment loop does.
        /// </summary>
        private bool m_isRaiseLongFilePath;

        /// <summary>
        /// Both flags start true, so the first path shortening reports a name change unless a
        /// caller clears the flag first.
        /// </summary>
        public JournalToHtml()
        {
            m_diskFullInfo = true;
            m_isRaiseLongFilePath = true;
            // Loads log4net settings from the application's XML configuration each time an
            // instance is created.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Same body as raiseEvent: invokes eDriveFullInfo if anyone subscribed and logs a handler
        /// exception instead of rethrowing it.
        /// </summary>
        private void objMethods_eDriveFullInfo()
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
                Message.ObjLogger.Error("JournalToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Single place every out-of-space branch calls, so a throwing subscriber cannot abort the
        /// save that is running.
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
            catch (Exception _exe)
            {
                Message.ObjLogger.Error("JournalToHtml->raiseEvent :: " + _exe.Message);
                Message.ObjLogger.Error("StackTrace :: " + _exe.StackTrace);
            }
        }

        /// <summary>
        /// The RemoveInvalidCharsFromFileName function is used to remove invalid characters from file name and returns valid file string.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // Works on a copy, so a failure leaves the caller's string and returns whatever was
            // replaced so far.
            string sanitised = filename;

            try
            {
                // Path separators count as invalid file-name characters, so "a\b:c" becomes
                // "a_b_c". A null input throws inside the try and null comes back.
                foreach (char invalidFileChar in System.IO.Path.GetInvalidFileNameChars())
                {
                    sanitised = sanitised.Replace(invalidFileChar, '_');
                }
            }
            catch (Exception _excp)
            {
                Message.ObjLogger.Error("JournalToHtml->RemoveInvalidCharsFromFileName :: ", _excp);
                Message.ObjLogger.Error("StackTrace :: " + _excp.StackTrace);
            }

            return sanitised;
        }

        /// <summary>
        /// The ConvertRTFtoPlainUsingMailManipulator function is used to convert Rich Text Format using MailManipulator method available in MessagingHelper.
        /// </summary>
        public string ConvertRTFtoPlainUsingMailManipulator(string p_strPropValue)
        {
            // The converter's output is HTML, not plain text; SaveJournal inserts it into the page
            // without encoding for that reason.
            string _result = "";
            try
            {
                MailManipulator objMailManipulator = new MailManipulator();
                _result = objMailManipulator.convertRTF_To_HTML(p_strPropValue); 
                // The input is overwritten only after a successful conversion, so on any exception
                // the original RTF string is returned unchanged.
                p_strPropValue = _result;
            }
            catch (Exception)
            {
            }
            finally
            {
                _result = null;
            }
            return p_strPropValue;
        }

        /// <summary>
        /// The SaveJournal function is used to save journal in html format.
        /// </summary>
        internal bool SaveJournal(TORTEZA.Writer.CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool f_diskFullInfo)
        {
            bool _result = false;
            SavedFilePath = null;
            FileNameChanged = false;
            string _strFileName = null;
            StringBuilder _objbuild = null;
            byte[] _arr_b = null;
            Random _objRandom = new Random();
            // Random.Next yields a non-negative int, giving a name like "1234567.html" in the temp
            // folder; the finally block deletes this staging file whatever the outcome.
            string _htmlFilePath = p_Params.TempStorageFolderPath + Path.DirectorySeparatorChar + _objRandom.Next() + ".html";
            try
            {
                _strFileName = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                // The first target is DestinationFolderPath with any trailing backslashes
                // stripped, plus the cleaned name and ".html". It may be replaced later by the
                // long-path and duplicate-name handling.
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + _strFileName + ".html";
                // The cast throws for any item that is not a journal item; the outer catch logs it
                // and the method returns false.
                TORTEZA.SysMessagingItems.JournalItem objItem = (TORTEZA.SysMessagingItems.JournalItem)p_Params.objGenericMsgItem;

                _objbuild = new StringBuilder();
                System.Reflection.PropertyInfo[] items = objItem.GetType().GetProperties();
                _objbuild.Append("<html><font face=\"Courier New,Arial\" size=4>");
                // The subject is HTML-encoded as the page heading, so markup characters in it
                // appear as text.
                _objbuild.Append("<h1 align ='center'>" + System.Net.WebUtility.HtmlEncode(objItem.Subject) + "</h1>");
                _objbuild.Append("<body><font face=\"Courier New,Arial\" size=4>");
                _objbuild.Append("<table border ='1' align ='center'>");
                foreach (System.Reflection.PropertyInfo item in items)
                {
                    try
                    {
                        string _strPropName = item.Name;
                        // Properties whose names contain "_ID", "ICSPath" or "Attachments" get no
                        // table row; attachments are written as separate files instead.
                        if (!_strPropName.Contains("_ID") && !_strPropName.Contains("ICSPath") && !_strPropName.Contains("Attachments"))
                        {
                            // RTF body properties are converted to HTML and appended without
                            // encoding, then continue skips the encoded path below. A null value
                            // throws on ToString and the bare catch drops just that row.
                            if (_strPropName.Contains("RTFBody"))
                            {
                                try
                                {
                                    object _objPropValue = objItem.GetType().GetProperty(_strPropName).GetValue(objItem, null);                                                                        
                                    _objPropValue = ConvertRTFtoPlainUsingMailManipulator(_objPropValue.ToString());
                                    if (!string.IsNullOrEmpty(_strPropName) && _objPropValue != null)
                                    {
                                        AppendProperty(_strPropName, ref _objbuild, _objPropValue.ToString());
                                    }
                                    continue;
                                }
                                catch { continue; }
                            }
                            // Every other non-null property becomes one row with its ToString
                            // value HTML-encoded; null values produce no row.
                            object strPropValue = objItem.GetType().GetProperty(_strPropName).GetValue(objItem, null);
                            if (!string.IsNullOrEmpty(_strPropName) && strPropValue != null)
                            {
                                AppendProperty(_strPropName, ref _objbuild, System.Net.WebUtility.HtmlEncode(strPropValue.ToString()));
                            }
                        }
                    }
                    catch (Exception _exc)
                    {
                        Message.ObjLogger.Error("JournalToHtml->SaveJournal :: " + _exc.Message);
                        Message.ObjLogger.Error("StackTrace :: " + _exc.StackTrace);
                    }
                }
                _objbuild.Append("</table></html>");

                using (FileStream _objFile = new FileStream(_htmlFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // Encoding.GetBytes emits no byte-order mark, so the file holds only the UTF-8
                    // bytes of the markup.
                    _arr_b = Encoding.UTF8.GetBytes(_objbuild.ToString()); //prevent for junk char
                    _objFile.Write(_arr_b, 0, _arr_b.Length);
                }
                _arr_b = null;

                // Keeps the requested path so FileNameChanged can report whether shortening or
                // duplicate numbering altered it.
                string AskedFilePath = SavedFilePath;
                GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                FileNameChanged = SavedFilePath != AskedFilePath;
                // Attachments are saved before the journal copy, into a folder named after the
                // destination file; their success becomes the method's result only if the copy
                // below also succeeds.
                bool _attachmentsSaved = SaveAllAttachmentsToDestFolder(p_Params, null, SavedFilePath, f_diskFullInfo);
                // Cleaning runs after shortening, on the part after the first backslash, so the
                // drive prefix such as "C:" keeps its colon.
                SavedFilePath = RemoveInvalidCharsFromFilePath(SavedFilePath);

                // The loop body always breaks on its first pass, so it acts as a single guarded
                // attempt. When f_diskFullInfo is false nothing is copied and the result stays
                // false.
                while (f_diskFullInfo)
                {
                    try
                    {
                        // Overwrites any file at the target; by now the target name has already
                        // been numbered if a file existed.
                        File.Copy(_htmlFilePath, SavedFilePath, true);
                        _result = _attachmentsSaved;
                        break;
                    }
                    catch (Exception e)
                    {
                        Message.ObjLogger.Error("JournalToHtml->SaveJournal :: ", e);
                        Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        // Out-of-space is recognised by the exception's message text, which
                        // depends on the system's language; any other error just yields false.
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            this.raiseEvent();
                            _result = false;
                            break;
                        }
                        else
                        {
                            _result = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("JournalToHtml->SaveJournal :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
            finally
            {
                // Runs even after a failure, so no staging HTML files remain in the temp folder.
                if (File.Exists(_htmlFilePath))
                {
                    File.Delete(_htmlFilePath);
                }
                _objbuild = null;
                _objRandom = null;
            }

            return _result;
        }

        /// <summary>
        /// The AppendProperty function is used to append property with its value in fiven stirng builder content.
        /// </summary>
        internal void AppendProperty(string p_PropertyName, ref StringBuilder p_objbuild, string p_item)
        {
            p_objbuild.Append("<tr><td style='vertical-align:top;'><b>" + p_PropertyName + ":</b> </td>");
            p_objbuild.Append("<td><span style='word-wrap;'>" + p_item + "</span></td>");
            p_objbuild.Append("</tr>");
        }

        /// <summary>
        /// The GetShortFilePathIfExceedsLongPath function is used to get file short path if its exceed MAX_PATH value.
        /// </summary>
        public bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            // The return value only says whether the path was over 242 characters; the new path
            // comes back through DestinationFilePath.
            bool _result = false;
            string _retValue = DestinationFilePath;
            string FileName = null;
            string extension = null;
            try
            {
                if (!string.IsNullOrEmpty(_retValue))
                {
                    // An existing file is never overwritten: "C:\x\a.html" becomes
                    // "C:\x\a(1).html" before any length check.
                    if (File.Exists(_retValue))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(_retValue);
                        _retValue = DestinationFilePath;
                    }
                    // Splits the last path segment into name and extension. If the name has no
                    // dot, Substring gets -1 and throws, the empty catch swallows it, and
                    // extension stays null and adds nothing when appended.
                    FileName = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                    try
                    {
                        FileName = FileName.Substring(0, FileName.LastIndexOf('.'));
                        extension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                    }
                    catch (Exception) { }
                    // The length test counts the whole path, extension included.
                    if (DestinationFilePath.Length > 242)
                    {
                        _result = true;
                    }
                    if (_result)
                    {
                        // Without a short folder the file stays in its own directory and only its
                        // name is trimmed below.
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else
                        {
                            // The redirect target is ShortFolderPath joined with
                            // Message.IssueFileFolderName; it is created on first use.
                            if (!System.IO.Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                            {
                                try
                                {
                                    System.IO.Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                                }
                                catch (IOException ioex)
                                {
                                    // Masking with 0xFFFF keeps the low 16 bits of the HRESULT,
                                    // which hold the Windows error code. Other IO errors are
                                    // ignored, and the path is still redirected.
                                    var error = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                                    if (error == 39 || error == 112)
                                    { // DISK_FULL or NO_SPACE
                                        raiseEvent();
                                    }
                                }
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    TORTEZA.Writer.ExportFileInfo _objFileExportsInfo = new TORTEZA.Writer.ExportFileInfo();
                                    // The event reports the full requested path and the redirect
                                    // folder, not the final file name.
                                    _objFileExportsInfo.OriginalFileName = _retValue;
                                    _objFileExportsInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                    {
                                        onExportFileNameChanged(_objFileExportsInfo);
                                    }
                                }
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                                if (m_isRaiseLongFilePath)
                                {
                                    TORTEZA.Writer.ExportFileInfo _objFileExportsInfo = new TORTEZA.Writer.ExportFileInfo();
                                    _objFileExportsInfo.OriginalFileName = _retValue;
                                    _objFileExportsInfo.ChangedFileName = ShortFolderPath;
                                    if (onExportFileNameChanged != null)
                                    {
                                        onExportFileNameChanged(_objFileExportsInfo);
                                    }
                                }
                            }
                        }
                        // Rebuilds the path from the chosen folder and the bare name; the
                        // extension is added back only after trimming.
                        _retValue = ShortFolderPath.TrimEnd('\\') + "\\" + FileName;
                        int _nameLength = FileName.Length;
                        if (_retValue.Length > 242)
                        {
                            // Drops one trailing character per pass until the extension-less path
                            // is at most 242 characters or one character is left. Example: a
                            // 230-character folder and a 20-character name give 251, trimmed to an
                            // 11-character name (242), then ".html" makes 247.
                            while (_retValue.Length > 242)
                            {
                                if (_nameLength == 1)
                                {
                                    break;
                                }
                                _retValue = ShortFolderPath.TrimEnd('\\') + "\\" + FileName.Substring(0, _nameLength - 1);
                                _nameLength--;
                            }
                        }
                        else
                        {
                            DestinationFilePath = _retValue + extension;
                        }
                        string strFilePath = _retValue + extension;
                        // A trimmed name can clash with an existing file, so it is numbered the
                        // same way as the requested path.
                        if (File.Exists(strFilePath))
                        {
                            strFilePath = CreateNewFileIsFileExistAlready(strFilePath);
                            _retValue = strFilePath;
                        }
                        else
                        {
                            _retValue = _retValue + extension;
                        }
                    }
                    else
                    {
                        _retValue = DestinationFilePath;
                    }
                }
                DestinationFilePath = _retValue;
            }
            catch (Exception _exc)
            {
                Message.ObjLogger.Error("JournalToHtml->GetShortFilePathIfExceedsLongPath :: ", _exc);
                Message.ObjLogger.Error(" StackTrace:: " + _exc.StackTrace);
            }
            // Clears any suppression a caller set, so the next call raises the event again by
            // default.
            m_isRaiseLongFilePath = true;
            return _result;
        }

        /// <summary>
        /// The CreateNewFileIsFileExistAlready function is used to create or get file path value if given file do not exists.
        /// </summary>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string _dirName = string.Empty;
            string _filename = string.Empty;
            string _extension = string.Empty;
            // Numbering starts at 1 and each attempt is built from the original name, giving
            // "a(1)", "a(2)", never "a(1)(2)".
            int i = 1;
            try
            {
                _filename = Path.GetFileNameWithoutExtension(p_strFilePath);
                _dirName = Path.GetDirectoryName(p_strFilePath);
                _extension = Path.GetExtension(p_strFilePath);
                // Returns the input itself when it does not exist. The check only reads the disk,
                // so a file created between this test and the write is not seen.
                while (File.Exists(p_strFilePath))
                {
                    // Rebuilds with a literal backslash and Path.GetExtension's value, which
                    // includes the dot or is empty.
                    p_strFilePath = _dirName + @"\" + _filename + "(" + i++ + ")" + _extension;
                }
            }
            catch (Exception)
            {
            }
            return p_strFilePath;
        }

        /// <summary>
        /// The SaveAllAttachmentsToDestFolder function is used to save attachments to given destination folder path.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(TORTEZA.Writer.CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            // Starts true, so an item with no attachments reports success without touching the
            // disk.
            bool _result = true;
            string _strAttachmentPath = null;
            FileStream objFileStream = null;
            try
            {
                // As in SaveJournal, every branch breaks, so this is a single attempt; a false
                // p_diskFullInfo skips attachments entirely and returns true.
                while (p_diskFullInfo)
                {
                    try
                    {
                        if (p_Params.objGenericMsgItem.Attachments != null && p_Params.objGenericMsgItem.Attachments.Count > 0)
                        {
                            // Silences the name-change event for the folder lookup;
                            // GetShortFilePathIfExceedsLongPath turns it back on when it returns.
                            m_isRaiseLongFilePath = false;
                            // The folder path repeats the journal's destination path without
                            // ".html", so "Notes.html" gets a sibling folder "Notes".
                            _strAttachmentPath = p_Params.DestinationFolderPath.TrimEnd('\\');
                            _strAttachmentPath = _strAttachmentPath + "\\" + RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);
                            // With no dot in the folder name, the extension stays null and the
                            // folder path is still shortened and numbered if needed.
                            GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref _strAttachmentPath);
                            _strAttachmentPath = RemoveInvalidCharsFromFilePath(_strAttachmentPath);
                            try
                            {
                                if (!Directory.Exists(_strAttachmentPath))
                                    Directory.CreateDirectory(_strAttachmentPath);
                            }
                            catch (IOException ioex)
                            {
                                // A disk-full error while creating the folder is reported but not
                                // fatal; writing the first attachment will then fail and end the
                                // loop.
                                var error = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                                if (error == 39 || error == 112)
                                { // DISK_FULL or NO_SPACE
                                    raiseEvent();
                                }
                            }
                            catch (Exception _excp)
                            {
                                Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ", _excp);
                                Message.ObjLogger.Error(" StackTrace:: " + _excp.StackTrace);
                            }
                            string storedFileName = null;
                            foreach (TORTEZA.SysMessagingItems.Attachment oAttachment in p_Params.objGenericMsgItem.Attachments)
                            {
                                // Cleared again for each attachment because each shortening call
                                // below resets it.
                                m_isRaiseLongFilePath = false;
                                storedFileName = null;
                                string _attachmentName = null;
                                // Keeps the file name when it already has an extension; otherwise
                                // appends the attachment's own Extension value.
                                if (!string.IsNullOrEmpty(Path.GetExtension(oAttachment.FileName)))
                                {
                                    _attachmentName = oAttachment.FileName;
                                }
                                else
                                {
                                    _attachmentName = oAttachment.FileName + oAttachment.Extension;
                                }
                                _attachmentName = GetAttachmentFileName(_attachmentName);
                                // Each attachment gets its own full path inside the folder,
                                // cleaned and then shortened, so duplicates become "name(1).ext".
                                storedFileName = _strAttachmentPath + "\\" + _attachmentName;
                                storedFileName = RemoveInvalidCharsFromFilePath(storedFileName);
                                GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref storedFileName); //for getting the path if exceeds MAX_PATH value
                                // Embedded messages are compared by their runtime type name. Only
                                // mail items are converted; other embedded types fall to the
                                // raw-byte branch.
                                if (oAttachment.IsEmbeded && oAttachment.EmbeddedMessage.GetType().ToString() == "TORTEZA.SysMessagingItems.Mail")
                                {
                                    MailManipulator objMailManipulator = new MailManipulator();
                                    // An empty extension or ".eml" produces an EML file; only
                                    // ".msg" reaches the MSG branch, so other extensions produce
                                    // no file at all.
                                    if (string.IsNullOrEmpty(oAttachment.Extension) || oAttachment.Extension.ToLower() == ".eml")
                                    {
                                        TORTEZA.SysMessagingItems.Mail obj = (TORTEZA.SysMessagingItems.Mail)oAttachment.EmbeddedMessage;
                                        objMailManipulator.convertEmailItemToEml(ref obj, storedFileName, storedFileName);
                                    }
                                    else if (string.IsNullOrEmpty(oAttachment.Extension) || oAttachment.Extension.ToLower() == ".msg")
                                    {
                                        TORTEZA.SysMessagingItems.Mail obj = (TORTEZA.SysMessagingItems.Mail)oAttachment.EmbeddedMessage;
                                        objMailManipulator.convertEmailItemToMsg(ref obj, storedFileName, storedFileName);
                                    }
                                }
                                else
                                {
                                    // FileMode.Create truncates any file at that path; an
                                    // attachment with null AsArray leaves an empty file.
                                    using (objFileStream = new FileStream(storedFileName, FileMode.Create
                                    , FileAccess.ReadWrite, FileShare.ReadWrite))
                                    {
                                        if (oAttachment.AsArray != null)
                                        {
                                            objFileStream.Write(oAttachment.AsArray, 0, oAttachment.AsArray.Length);
                                        }
                                    }
                                }
                            }
                        }
                        _result = true;
                        break;
                    }
                    catch (Exception e)
                    {
                        // The first exception stops all remaining attachments; only out-of-space,
                        // detected by message text, raises eDriveFullInfo.
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            this.raiseEvent();
                            _result = false;
                            break;
                        }
                        else
                        {
                            _result = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                _result = false;
                Message.ObjLogger.Error("JournalToHtml->SaveAllAttachmentsToDestFolder :: ", _e);
                Message.ObjLogger.Error(" StackTrace:: " + _e.StackTrace);
            }
            finally
            {
                // The using block has already disposed the stream; this only releases it again if
                // an exception left the reference set.
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                    objFileStream = null;
                }
            }
            return _result;
        }

        /// <summary>
        /// Reduces an attachment name to a single file name within the attachment folder.
        /// </summary>
        private string GetAttachmentFileName(string p_strName)
        {
            // Null or empty names come back unchanged, and the caller then forms a path ending in
            // a backslash.
            if (string.IsNullOrEmpty(p_strName))
            {
                return p_strName;
            }
            // Separators become underscores, so "..\x.txt" stays inside the folder as ".._x.txt".
            string _name = RemoveInvalidCharsFromFileName(p_strName);
            // A name made only of dots and spaces, such as "..", would refer to a directory, so
            // its dots become underscores: ".." gives "__".
            if (_name.Trim('.', ' ').Length == 0)
            {
                _name = _name.Replace('.', '_');
            }
            return _name;
        }

        /// <summary>
        /// The RemoveInvalidCharsFromFilePath function is used to remove invalid characters from file path and returns valid string.
        /// </summary>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {
            string _diskname = null;
            string _remainingstr = null;
            try
            {
                // Everything before the first backslash, such as "C:", is kept as is. With no
                // backslash Substring throws, both parts stay null, and the method returns an
                // empty string.
                _diskname = p_strFilePath.Substring(0, p_strFilePath.IndexOf("\\", 0));
                _remainingstr = p_strFilePath.Substring(p_strFilePath.IndexOf("\\", 0));
                foreach (char invalidFileChar in System.IO.Path.GetInvalidPathChars())
                {
                    // GetInvalidPathChars leaves out several characters that are invalid in names,
                    // so the extra replacements below cover them; "C:\a:b\c?.html" becomes
                    // "C:\a_b\c_.html".
                    _remainingstr = _remainingstr.Replace(invalidFileChar, '_');
                }
                _remainingstr = _remainingstr.Replace("*", "_");
                _remainingstr = _remainingstr.Replace("\"", "_");
                _remainingstr = _remainingstr.Replace("?", "_");
                _remainingstr = _remainingstr.Replace("/", "_");
                _remainingstr = _remainingstr.Replace(">", "_");
                _remainingstr = _remainingstr.Replace("<", "_");
                _remainingstr = _remainingstr.Replace(":", "_");
            }
            catch (Exception _exe)
            {
                Message.ObjLogger.Error("JournalToHtml->RemoveInvalidCharsFromFilePath :: " + _exe.Message);
                Message.ObjLogger.Error("StackTrace ::" + _exe.StackTrace);
            }
            // Joining the untouched prefix and the cleaned rest keeps separators but does not
            // check length or whether the result exists.
            return _diskname + _remainingstr;
        }
    }
}
