/*
 * Converts a mail item into an HTML page with a folder of its attachments under a destination
 * folder, or into an HTML string for callers that set pdfPageDetails. SaveMail is the entry point:
 * when the item has an EML or MSG file on disk, GenerateHtmlFromEml reads it with MailBee,
 * Aspose.Email and Chilkat; otherwise SaveAttachToTempFolder writes the in-memory Mail's
 * attachments to temp storage and GenerateHtmlFromMailObject builds the page. The page is written
 * to temp storage as Sys_Html.html and then copied to the destination. The other helpers sanitize
 * names, add "(n)" suffixes to avoid existing files, and move paths longer than 242 characters
 * into a shorter folder, reporting renames through onExportFileNameChanged and full-disk failures
 * through eDriveFullInfo. The instance keeps state between calls in ExportType, m_diskFullInfo and
 * m_isRaiseLongFilePath, and also writes the shared Message.IssueFilePath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORTEZA.SysMessagingItems;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using MailBee.Mime;
using System.IO;
using TORTEZA.MessagingHelper;
using System.Diagnostics;
using TORTEZA.SysWriterCommon;
using TORTEZA.Writer;
using Chilkat;
using log4net;
using MailBee.Pop3Mail;
using MailBee;
using MailBee.ImapMail;
using System.Collections;
using Aspose.Email;
using Aspose.Email.Mime;
using System.Text.RegularExpressions;

namespace HtmlWriter2
{
    /// <summary>
    /// One instance carries state across calls in ExportType, m_diskFullInfo and
    /// m_isRaiseLongFilePath, so calls on the same instance affect each other. Handlers for the two
    /// events must be attached before SaveMail, because both events are raised during the call.
    /// </summary>
    class MailToHtml
    {
        #region fields
        /// <summary>
        /// Raised with no arguments through raiseEvent when a write fails with one of the two IO
        /// error codes checked in this class, or with a not-enough-space message.
        /// </summary>
        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Receives an ExportFileInfo. OriginalFileName holds the requested path. ChangedFileName
        /// holds the shortened path, or the short folder in two branches of the ref overload of
        /// GetShortFilePathIfExceedsLongPath.
        /// </summary>
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);

        /// <summary>
        /// Copied from the p_diskFullInfo argument on each SaveMail call. GenerateHtmlFromEml
        /// passes it on when it saves attachments, and when it is false the attachment save loops
        /// do not run.
        /// </summary>
        private bool m_diskFullInfo = true;
        /// <summary>
        /// Gates onExportFileNameChanged in the ref overload of GetShortFilePathIfExceedsLongPath.
        /// That method sets it back to true on every exit, so clearing it silences only the next
        /// call.
        /// </summary>
        private bool m_isRaiseLongFilePath = true;
        /// <summary>
        /// SaveMail sets this to "HTML" when the caller gives no temp folder, and nothing resets
        /// it. Later calls on the same instance therefore keep the HTML behavior: links into a
        /// sibling attachment folder, writing Sys_Html.html and copying it to the destination.
        /// </summary>
        string ExportType = string.Empty;

        public event ExportDriveFullInfo eDriveFullInfo;
        public event ExportFileNameChanged onExportFileNameChanged;
        #endregion

        public MailToHtml()
        {
            // Loads log4net settings from the application configuration each time an instance is
            // created. All logging in this class goes through Message.ObjLogger.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Save MIME to HTML 
        /// </summary>
        internal bool SaveMail(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool p_diskFullInfo)
        {
            // IsEmlConverted stays true on the Mail-object route. There, only the attachment copy
            // and the final HTML copy decide the result.
            bool IsCreated = false;
            bool IsEmlConverted = true;
            // Default temp page path. Both Generate methods overwrite it through their out
            // parameter.
            string HtmlCreated = p_Params.TempStorageFolderPath + "\\Sys_Html.html";
            List<string> AttchList = new List<string>();
            SavedFilePath = null;
            m_diskFullInfo = p_diskFullInfo;
            FileNameChanged = false;
            string FileName = null;
            string EmlFile = null;
            Mail mailObj = null;
            Random random = null;
            string strAppDataPath = string.Empty;
            try
            {
                // Invalid file-name characters become '_', e.g. "Re: plan?" gives "Re_ plan_".
                FileName = RemoveInvalidCharsFromFileName(p_Params.DestinationFileNameWithoutExtension);

                string fullpath = "";
                  
                // Rebuilds the destination folder segment by segment. The first segment, such as
                // "C:", is kept as is so its colon survives, and every later segment has invalid
                // file-name characters replaced with '_'. RemoveEmptyEntries drops empty segments,
                // so "C:\out\a|b\" becomes "C:\out\a_b".
                string[] dirs = p_Params.DestinationFolderPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < dirs.Length; i++)
                {
                    if (i == 0)
                    {
                        fullpath = dirs[i];
                    }
                    else
                    {
                        foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                        {
                            dirs[i] = dirs[i].Replace(c, '_');
                        }
                        fullpath = fullpath + "\\" + dirs[i];
                    }

                }
                // The cleaned folder is written back because later steps read it from p_Params,
                // including the MailBee attachment save.
                p_Params.DestinationFolderPath = fullpath;

                // This is the requested HTML path. It may still change below if the file exists or
                // the path is too long.
                SavedFilePath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + FileName + ".html";
                if (p_Params != null)
                {
                    mailObj = (Mail)p_Params.objGenericMsgItem;
                    // The EML path of the item decides the route: when it is set and exists on
                    // disk, the EML/MSG conversion is used instead of the Mail-object conversion.
                    EmlFile = ((Mail)p_Params.objGenericMsgItem).m_strEMLFilePath;
                }

                //To resolve the attachment issue in html
                if (string.IsNullOrEmpty(p_Params.TempStorageFolderPath))
                {
                    ExportType = "HTML";
                    random = new Random();
                    strAppDataPath = p_Params.TempStorageFolderPath + "(" + random.Next() + ")";
                    p_Params.TempStorageFolderPath = null;
                    p_Params.TempStorageFolderPath = strAppDataPath;
                    Directory.CreateDirectory(strAppDataPath);
                }
                #region EML to HTML CONVERSION
                // The EML route handles its own attachments and saves them straight into the
                // destination when ExportType is HTML, so AttchList stays empty on this route.
                if (!string.IsNullOrEmpty(EmlFile) && File.Exists(EmlFile))
                {
                    IsEmlConverted = GenerateHtmlFromEml(out HtmlCreated, EmlFile, p_Params, p_Params.TempStorageFolderPath, true);
                }
                #endregion
                else if (mailObj != null)
                {
                    #region MSG to HTML CONVERSION
                    // Attachments must be in temp storage before the page is built, because the
                    // page links to them and the later copy steps read their paths from AttchList.
                    SaveAttachToTempFolder((Mail)p_Params.objGenericMsgItem, p_Params.TempStorageFolderPath, ref AttchList, p_Params);

                    GenerateHtmlFromMailObject(p_Params, out HtmlCreated);

                    // Copies attachments beside the page only for non-HTML exports without PDF
                    // details. The HTML export copies them later through
                    // SaveAllAttachmentsToDestFolder.
                    if (p_Params.pdfPageDetails == null && ExportType != "HTML")
                    {
                        SaveAllMailObjectAttachmentsToDest(p_Params, AttchList, SavedFilePath, p_diskFullInfo);
                    }
                    #endregion
                }
                // Non-HTML exports stop here with true. Their output stays in temp storage or in
                // p_Params.HtmlContent for the caller.
                if (ExportType != "HTML")
                {
                    return true;
                }

                string AskedFilePath = SavedFilePath;
                // May add a "(n)" suffix or move the file into the short folder. FileNameChanged
                // tells the caller that the saved path differs from the requested one.
                GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref SavedFilePath);
                FileNameChanged = SavedFilePath != AskedFilePath;

                // Attachments from AttchList go into a folder named after the page, beside it. The
                // next line combines this result with the HTML copy and the EML flag, and all
                // three must succeed.
                IsCreated = SaveAllAttachmentsToDestFolder(p_Params, AttchList, SavedFilePath, HtmlCreated, p_diskFullInfo);
                
                // CreateHtml is the left operand of &&, so the page is copied even when copying
                // the attachments failed.
                IsCreated = CreateHtml(SavedFilePath, p_diskFullInfo, HtmlCreated) && IsCreated && IsEmlConverted;

                // Removes the random temp folder created above. Delete failures are ignored so
                // they cannot change the result.
                if (Directory.Exists(strAppDataPath))
                {
                    try
                    { Directory.Delete(strAppDataPath, true);}
                    catch (Exception )
                    { }
                }
                
            }
            catch (Exception e)
            {
                // An exception before the early return leaves IsCreated false and is logged with
                // its stack trace.
                Message.ObjLogger.Error("MailToHtml->SaveMail :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            finally
            {
                p_Params = null;
                mailObj = null;
            }
            return IsCreated;
        }

        /// <summary>
        /// Returns a full path that names no existing file; GetNewFileName, by contrast, returns
        /// only the file name. On an exception, the path reached so far is returned.
        /// </summary>
        internal string CreateNewFileIsFileExistAlready(string p_strFilePath)
        {
            string strDirPath = string.Empty, strFileName = string.Empty;
            string fileExt = string.Empty;
            int fileSuffix = 1;
            try
            {
                strFileName = Path.GetFileNameWithoutExtension(p_strFilePath);
                strDirPath = Path.GetDirectoryName(p_strFilePath);
              
                
                fileExt = Path.GetExtension(p_strFilePath);

                // Tries name(1), name(2), ... with the original directory and extension until no
                // file has that name. E.g. with a.html and a(1).html present, "dir\a.html" becomes
                // "dir\a(2).html". Each candidate is built from the original name, so suffixes do
                // not pile up.
                while (File.Exists(p_strFilePath))
                {
                    p_strFilePath = strDirPath + "\\" + strFileName + "(" + fileSuffix++ + ")" + fileExt;
                }
            }
            catch (Exception )
            {
            }
            return p_strFilePath;
        }


        /// <summary>
        /// Rewrites DestinationFilePath in place. An existing file gets a "(n)" suffix, and a path
        /// over 242 characters is moved into a short folder with its name trimmed to fit. Returns
        /// true only when the path was over 242 characters; the ref value is updated either way.
        /// </summary>
        internal bool GetShortFilePathIfExceedsLongPath(string ShortFolderPath, ref string DestinationFilePath)
        {
            bool IsPathTooLong = false;
            string DestFilePath = DestinationFilePath;
            string FileNameWithoutExtension = null;
            string FileExtension = null;
            try
            {
                if (!string.IsNullOrEmpty(DestFilePath))
                {
                    
                    // De-duplicates first, so the length test below applies to the suffixed name.
                    if (File.Exists(DestFilePath))
                    {
                        DestinationFilePath = CreateNewFileIsFileExistAlready(DestFilePath);
                        DestFilePath = DestinationFilePath;
                    }

                    // Despite its name, this holds the full file name until the dot check below
                    // strips the extension. A name without a dot leaves FileExtension null.
                    FileNameWithoutExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);

                    try
                    {
                        
                        if (FileNameWithoutExtension.Contains("."))
                        {
                            FileNameWithoutExtension = FileNameWithoutExtension.Substring(0, FileNameWithoutExtension.LastIndexOf('.'));
                            FileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                        }
                    }
                    catch (Exception )
                    {}

                    // 242 is the length limit in every long-path check of this class; only
                    // CreateFolder uses 245.
                    if (DestinationFilePath.Length > 242)
                    {
                        IsPathTooLong = true;
                    }
                    if (IsPathTooLong)
                    {
                        #region CREATE FOLDER IN SHORT PATH FOR STORING EXCEPTIONAL LENGHTY FILES

                        // With no short folder configured, the file stays in its own folder and
                        // only its name is trimmed.
                        if (string.IsNullOrEmpty(ShortFolderPath))
                        {
                            // Everything before the last backslash, i.e. the file's own folder.
                            ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                        }
                        else if (!(Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName) ||
                                   Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\")))
                        {
                            // Reached when neither the issue folder nor ShortFolderPath itself
                            // exists. It tries to create the issue folder under ShortFolderPath
                            // and then switches to it, whether or not creation succeeded.
                            try
                            {
                                Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                            }
                            catch (System.IO.IOException ioex)
                            {
                                // The low 16 bits of the HRESULT hold the Win32 error code. Only
                                // 39 and 112 raise eDriveFullInfo; other IO failures here are
                                // ignored.
                                int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                                if (code == 39 || code == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                            // This notification carries the short folder, not the final file path,
                            // as ChangedFileName.
                            if (m_isRaiseLongFilePath)
                            {
                                ExportFileInfo info = new ExportFileInfo();
                                info.OriginalFileName = DestFilePath;
                                info.ChangedFileName = ShortFolderPath;
                                if (onExportFileNameChanged != null) onExportFileNameChanged(info);
                            }
                        }
                        else
                        {
                            // A ShortFolderPath that already contains the issue folder name is
                            // used as is, so the name is not appended twice.
                            if ((ShortFolderPath.TrimEnd('\\') + "\\").Contains(Message.IssueFileFolderName))
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\";
                            }
                            else
                            {
                                ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" +
                                                  Message.IssueFileFolderName;
                            }
                            if (m_isRaiseLongFilePath)
                            {
                                ExportFileInfo info = new ExportFileInfo();
                                info.OriginalFileName = DestFilePath;
                                info.ChangedFileName = ShortFolderPath;
                                if (onExportFileNameChanged != null) onExportFileNameChanged(info);
                            }
                        }

                        // A failure to create the folder is logged, and processing continues with
                        // the computed path.
                        try
                        {
                            if (!Directory.Exists(ShortFolderPath))
                            {
                                Directory.CreateDirectory(ShortFolderPath);
                            }
                        }
                        catch (Exception e)
                        {
                            Message.ObjLogger.Error("MailToHtml->GetShortFilePathIfExceedsLongPath :: ", e);
                            Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        }

                        // Recomposes the path inside the short folder from the base name, before
                        // any trimming.
                        DestFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + FileNameWithoutExtension;

                        int LengthTrim = FileNameWithoutExtension.Length;
                        if (!string.IsNullOrEmpty(FileExtension))
                        {

                            // Drops one character at a time from the end of the base name until
                            // folder + name + extension fits in 242 characters, stopping at a
                            // one-character name. E.g. a 20-character folder, a 250-character name
                            // and ".html" give 276, so the name is cut to 216 characters (20 + 1 +
                            // 216 + 5 = 242).
                            if (DestFilePath.Length + FileExtension.Length > 242)
                            {
                                while (DestFilePath.Length + FileExtension.Length > 242)
                                {
                                    if (LengthTrim == 1)
                                    {
                                        break;
                                    }
                                    DestFilePath = ShortFolderPath.TrimEnd('\\') + "\\" +
                                                          FileNameWithoutExtension.Substring(0, LengthTrim - 1);
                                    LengthTrim--;
                                }
                            }
                            else
                            {
                                // Already short enough with the extension, so the ref value takes
                                // the recomposed path right away.
                                DestinationFilePath = DestFilePath + FileExtension;
                            }
                        }
                        else
                        {
                            // A name without an extension is not trimmed, because FileExtension is
                            // null and the recomposed path is used as built.
                            DestinationFilePath = DestFilePath + FileExtension;
                        }

                        // The trimmed path can match an existing file, so it is de-duplicated once
                        // more with a "(n)" suffix.
                        string tempDestFilePath = DestFilePath + FileExtension;

                        if (File.Exists(tempDestFilePath))
                        {
                            tempDestFilePath = CreateNewFileIsFileExistAlready(tempDestFilePath);
                            DestFilePath = tempDestFilePath;
                        }
                        else
                        {
                            DestFilePath = DestFilePath + FileExtension;
                        }
                        #endregion CREATE FOLDER IN SHORT PATH FOR STORING EXCEPTIONAL LENGHTY FILES
                    }
                    else
                    {
                        DestFilePath = DestinationFilePath;
                    }
                }
                // The caller always receives DestFilePath, so the trimmed or de-duplicated path
                // wins over any earlier assignment to the ref value.
                DestinationFilePath = DestFilePath;
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->GetShortFilePathIfExceedsLongPath :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            // Runs on every exit, including after an exception, so a caller that cleared the flag
            // affects only this one call.
            m_isRaiseLongFilePath = true;
            return IsPathTooLong;
        }

        /// <summary>
        /// Longfilepath method
        /// </summary>
        internal string GetShortFilePathIfExceedsLongPath(string ShortFolderPath, string DestinationFilePath, bool SaveFileDirectlyInShortFolderPath)
        {
            bool IsPathTooLong = false;
            string DestFilePath = DestinationFilePath;
            string FileNameWithoutExtension = null;
            try
            {
                if (!string.IsNullOrEmpty(DestFilePath))
                {
                    if (!SaveFileDirectlyInShortFolderPath)
                    {
                        // The length check is made only when the destination folder already
                        // exists.
                        if (CheckIfFolderIsPresent(DestinationFilePath))
                        {
                            FileNameWithoutExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('\\') + 1);
                            FileNameWithoutExtension = FileNameWithoutExtension.Substring(0, FileNameWithoutExtension.LastIndexOf('.'));
                            string FileExtension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                            if (DestinationFilePath.Length > 242)
                            {
                                IsPathTooLong = true;
                            }
                            if (IsPathTooLong)
                            {
                                ShortFolderPath = CreateIssueFileFolder(ShortFolderPath, DestinationFilePath);
                                string Extension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                                bool saveAttachInNativeFormat = false;
                                DestFilePath = ProcessLongPath(ShortFolderPath, DestinationFilePath, Extension,
                                    saveAttachInNativeFormat);
                            }
                            else
                            {
                                DestFilePath = DestinationFilePath;
                            }
                        }
                        else
                        {
                            string Extension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                            bool saveAttachInNativeFormat = false;
                            DestFilePath = ProcessLongPath(ShortFolderPath, DestinationFilePath, Extension,
                                saveAttachInNativeFormat);
                        }
                    }
                    else
                    {
                        string Extension = DestinationFilePath.Substring(DestinationFilePath.LastIndexOf('.'));
                        bool saveAttachInNativeFormat = false;
                        DestFilePath = ProcessLongPath(ShortFolderPath, DestinationFilePath, Extension,
                            saveAttachInNativeFormat);
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->GetShortFilePathIfExceedsLongPath :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            // On an exception, the last value is returned: the input, unless ProcessLongPath had
            // already replaced it.
            return DestFilePath;
        }

        /// <summary>
        /// To process long file path whose destinatin path length exceeds limit set by windows
        /// </summary>
        private string ProcessLongPath(string ShortFolderPath, string FilePath, string Extension, bool saveAttachInNativeFormat)
        {
            string DestFileName = null;
            string DestFilePath = FilePath;
            try
            {
                ExportFileInfo info = new ExportFileInfo();
                info.OriginalFileName = DestFilePath;
                ShortFolderPath = CreateIssueFileFolder(ShortFolderPath, DestFilePath);
                DestFileName = DestFilePath.Substring(DestFilePath.LastIndexOf("\\") + 1).Trim();

                // Message.IssueFilePath is static shared state. It is set first to the unsuffixed
                // candidate, then to the free name chosen by GetNewFileName.
                Message.IssueFilePath = ShortFolderPath + "\\" + DestFileName;

                String NewFileName = GetNewFileName(Message.IssueFilePath, saveAttachInNativeFormat);

                Message.IssueFilePath = ShortFolderPath + "\\" + NewFileName;

                // GetShortFilePath expects the name without its extension and adds Extension back
                // after trimming.
                String NewFileNameWithoutExt = GetFileNameWithoutExtension(NewFileName);

                DestFilePath = GetShortFilePath(ShortFolderPath, NewFileNameWithoutExt, Extension);
                info.ChangedFileName = DestFilePath;
                if (onExportFileNameChanged != null) onExportFileNameChanged(info);
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->ProcessLongPath :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return DestFilePath;
        }

        /// <summary>
        /// To process long file path whose destinatin path length exceeds limit set by windows
        /// </summary>
        internal String GetShortFilePath(string ShortFolderPath, string FileNameWithoutExtension, string FileExtension)
        {
            string DestFilePath = null;
            try
            {
                DestFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + FileNameWithoutExtension;
                int LengthTrim = FileNameWithoutExtension.Length;
                if (DestFilePath.Length > 242)
                {
                    // Otherwise the name loses one trailing character per pass until folder\name
                    // fits in 242 characters or one character is left.
                    while (DestFilePath.Length > 242)
                    {
                        if (LengthTrim == 1)
                        {
                            break;
                        }
                        DestFilePath = ShortFolderPath.TrimEnd('\\') + "\\" + FileNameWithoutExtension.Substring(0, LengthTrim - 1);
                        LengthTrim--;
                    }
                }
                else
                {
                    return DestFilePath + FileExtension;
                }

                string tempDestFilePath = DestFilePath.Substring(DestFilePath.LastIndexOf("\\") + 1);

                var origFile = tempDestFilePath;
                // Asks for a free name for the trimmed path. A different answer means a "(n)"
                // suffix was added because the trimmed name already existed.
                string NewFileName = GetNewFileName(DestFilePath + FileExtension, false);
                bool fileExists = false;
                if (tempDestFilePath + FileExtension != NewFileName)
                {
                    fileExists = true;
                }

                tempDestFilePath = DestFilePath.Substring(0, DestFilePath.LastIndexOf("\\"));
                // Strips the extension at its last occurrence, e.g. "abc(1).pdf" gives "abc(1)".
                FileNameWithoutExtension = NewFileName.Substring(0, NewFileName.LastIndexOf(FileExtension));
                DestFilePath = tempDestFilePath.TrimEnd('\\') + "\\" + FileNameWithoutExtension;

                // If the suffix pushed the path back over 242 characters, the suffix replaces the
                // same number of trailing characters of the trimmed name. E.g. trimmed "abcdef"
                // with suffix "(1)" becomes "abc(1)", so the length does not change.
                if (DestFilePath.Length > 242)
                {
                    if (fileExists)
                    {
                        var fileSuffix = NewFileName.Substring(NewFileName.LastIndexOf("("),
                            NewFileName.LastIndexOf(")") - NewFileName.LastIndexOf("(") + 1);
                        var shrinkedName = origFile;
                        if (origFile.Length > fileSuffix.Length)
                        {
                            shrinkedName = origFile.Substring(0, origFile.Length - fileSuffix.Length);
                            shrinkedName += fileSuffix;
                        }

                        DestFilePath = tempDestFilePath.TrimEnd('\\') + "\\" + shrinkedName;
                    }
                    else
                    {
                        // A path over the limit without a suffix is returned as it is.
                        return DestFilePath + FileExtension;
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->GetShortFilePath :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            finally
            {
                ShortFolderPath = null;
                FileNameWithoutExtension = null;
            }
            return DestFilePath + FileExtension;
        }

        /// <summary>
        /// Takes the text after the last backslash and drops everything from its last dot, e.g.
        /// "C:\a\b.c.txt" gives "b.c". Null or empty input gives null.
        /// </summary>
        internal string GetFileNameWithoutExtension(string FilePath)
        {
            string FileName = null;
            try
            {
                if (!string.IsNullOrEmpty(FilePath))
                {
                    FileName = FilePath.Substring(FilePath.LastIndexOf('\\') + 1);
                    if (FileName.Contains("."))
                    {
                        FileName = FileName.Substring(0, FileName.LastIndexOf('.'));
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->GetFileNameWithoutExtension :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return FileName;

        }

        /// <summary>
        /// Returns only a file name, not a path, that does not exist in the folder of FilePath,
        /// numbering from (1). E.g. with r.txt and r(1).txt present, "C:\x\r.txt" gives "r(2).txt".
        /// A path without a backslash throws and null is returned.
        /// </summary>
        internal string GetNewFileName(string FilePath, bool saveAttachInNativeFormat)
        {
            string NewFileName = null;
            int count = 0;
            string FilePathWithoutFile = null;
            try
            {
                FilePathWithoutFile = FilePath.Substring(0, FilePath.LastIndexOf('\\'));
                FilePathWithoutFile = FilePathWithoutFile.TrimEnd('\\');

                string FileNameWithoutExt = Path.GetFileNameWithoutExtension(FilePath);
                string Extension = Path.GetExtension(FilePath);
                //NOTIFY Handle Linux File name
                if (!string.IsNullOrEmpty(Extension) && !Extension.Contains("."))
                {
                    Extension = "." + Extension;
                }
                string TempFilePath = FileNameWithoutExt;
                NewFileName = FileNameWithoutExt;
                string filePath = FilePathWithoutFile.TrimEnd('\\') + "\\" + TempFilePath + Extension;
                // Each candidate is rebuilt from the original base name, so the counter replaces
                // the previous suffix instead of extending it.
                while (File.Exists(filePath))
                {
                    count++;
                    TempFilePath = FileNameWithoutExt + "(" + count + ")";

                    filePath = FilePathWithoutFile.TrimEnd('\\') + "\\" + TempFilePath + Extension;

                }
                NewFileName = TempFilePath + Extension;
            }

            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->GetNewFileName :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return NewFileName;
        }

        /// <summary>
        /// Create folder for storing exceptional files whose length violates max length
        /// </summary>
        internal string CreateIssueFileFolder(string ShortFolderPath, string DestinationFilePath)
        {
            string IssueFolderPath = null;
            try
            {
                if (string.IsNullOrEmpty(ShortFolderPath))
                {
                    ShortFolderPath = DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf('\\'));
                }
                else if (!Directory.Exists(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName))
                {
                    try
                    {
                        Directory.CreateDirectory(ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName);
                    }
                    catch (System.IO.IOException ioex)
                    {
                        // A failed creation still returns the issue folder path. Only the two disk
                        // codes raise eDriveFullInfo.
                        int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                        if (code == 39 || code == 112)
                        {
                            raiseEvent();
                        }
                    }
                    ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                }
                else
                {
                    ShortFolderPath = ShortFolderPath.TrimEnd('\\') + "\\" + Message.IssueFileFolderName;
                }

                IssueFolderPath = ShortFolderPath;
            }
            catch (Exception e)
            {

                Message.ObjLogger.Error("MailToHtml->CreateIssueFileFolder :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            finally
            {
                DestinationFilePath = null;
            }
            return IssueFolderPath;
        }

        /// <summary>
        /// True only when the directory part before the last backslash exists. Empty input, or a
        /// path with no backslash, gives false.
        /// </summary>
        private bool CheckIfFolderIsPresent(string DestinationFilePath)
        {
            bool IsFolderpresent = false;
            try
            {
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {
                    if (Directory.Exists(DestinationFilePath.Substring(0, DestinationFilePath.LastIndexOf("\\"))))
                    {
                        IsFolderpresent = true;
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->CheckIfFolderIsPresent :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return IsFolderpresent;
        }

        /// <summary>
        /// this method create html file and save it on desctination path
        /// </summary>
        private bool CreateHtml(string SavedFilePath, bool p_diskFullInfo, string HtmlCreated)
        {
            bool IsHtmlCreated = false;
            while (p_diskFullInfo)
            {
                try
                {
                    File.Copy(HtmlCreated, SavedFilePath, true);
                    IsHtmlCreated = true;
                }
                catch (Exception e)
                {
                    Message.ObjLogger.Error("MailToHtml->CreateHtml :: ", e);
                    Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                    // Disk-space failures are recognised by their message text and also raise
                    // eDriveFullInfo. Any failure returns false.
                    if (e.Message.Contains("There is not enough space on the disk"))
                    {
                        raiseEvent();
                        IsHtmlCreated = false;
                        break;
                    }
                    else
                    {
                        IsHtmlCreated = false;
                        break;
                    }
                }
                break;
            }
            return IsHtmlCreated;
        }

        /// <summary>
        /// Copies the temp attachments listed in AttchList into a folder named after the
        /// destination file, beside SavedFilePath. An empty list, or p_diskFullInfo false, returns
        /// true without copying.
        /// </summary>
        private bool SaveAllMailObjectAttachmentsToDest(CreateParams p_Params, List<string> AttchList, string SavedFilePath, bool p_diskFullInfo)
        {
            bool IsCreated = true;
            string AttachFolderPath = Path.GetDirectoryName(SavedFilePath);
            string AttachDestPath = null;
            try
            {

                while (p_diskFullInfo)
                {
                    try
                    {
                        // With an empty list, no folder is created at all.
                        if (AttchList.Count > 0)
                        {
                            try
                            {
                                AttachFolderPath = AttachFolderPath + "\\" + p_Params.DestinationFileNameWithoutExtension;
                                // Adds a "(n)" suffix to the folder path when a file of that name
                                // exists.
                                AttachFolderPath = GetNewFilePathIfFileAlreadyExists(AttachFolderPath);

                                if (!Directory.Exists(AttachFolderPath))
                                {
                                    Directory.CreateDirectory(AttachFolderPath);
                                }
                            }
                            catch (System.IO.IOException ioex)
                            {
                                int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                                if (code == 39 || code == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception ee)
                            {
                                // Any non-IO failure falls back to an "Attach" folder beside the
                                // page and is logged.
                                AttachFolderPath = Path.GetDirectoryName(SavedFilePath);
                                AttachFolderPath += "\\Attach";
                                if (!Directory.Exists(AttachFolderPath))
                                {
                                    Directory.CreateDirectory(AttachFolderPath);
                                }

                                Message.ObjLogger.Error("MailToHtml->SaveAllAttachmentsToDestFolder :: ", ee);
                                Message.ObjLogger.Error(" StackTrace:: " + ee.StackTrace);
                            }

                            foreach (string AttPath in AttchList)
                            {
                                // Keeps only the file name of the temp copy, then sanitizes it and
                                // makes it unique inside the attachment folder before copying.
                                AttachDestPath = AttPath.Remove(0, AttPath.LastIndexOf("\\") + 1);
                                AttachDestPath = AttachFolderPath + "\\" + AttachDestPath;


                                AttachDestPath = RemoveInvalidCharsFromFilePath(AttachDestPath);
                                AttachDestPath = GetNewFilePathIfFileAlreadyExists(AttachDestPath);
                                // File.Copy may overwrite, but the destination was already made
                                // unique on the previous line.
                                File.Copy(AttPath, AttachDestPath, true);
                            }
                        }

                        IsCreated = true;
                        break;
                    }
                    catch (System.IO.IOException ioex)
                    {
                        // This catch has no break when the code matches, so the while loop
                        // repeats. After an eDriveFullInfo handler returns, the whole copy is
                        // retried; other IO failures return false.
                        int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                        if (code == 39 || code == 112)
                        {
                            raiseEvent();
                        }
                        else
                        {
                            IsCreated = false;
                            break;
                        }
                    }

                    catch (Exception e)
                    {
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            IsCreated = false;
                            break;
                        }
                        else
                        {
                            IsCreated = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                IsCreated = false;
                Message.ObjLogger.Error("MailToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return IsCreated;
        }

        /// <summary>
        /// Counterpart used by the HTML export: the attachment folder and each file path also go
        /// through long-path shortening. Any exception while copying ends the loop with false;
        /// p_diskFullInfo false or an empty list returns true.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, List<string> AttchList, string SavedFilePath, string p_HtmlCreated, bool p_diskFullInfo)
        {
            bool IsCreated = true;
            string AttachFolderPath = Path.GetDirectoryName(SavedFilePath);
            string AttachDestPath = null;
            // Turns rename notifications back on for the shortening calls below.
            m_isRaiseLongFilePath = true;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        // No folder is created when AttchList is empty, which is always the case
                        // on the EML route.
                        if (AttchList.Count > 0)
                        {
                            AttachFolderPath = AttachFolderPath + "\\" + p_Params.DestinationFileNameWithoutExtension;
                            // The folder path may move into the short folder when it is over 242
                            // characters.
                            GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref AttachFolderPath);

                            try
                            {
                                if (!Directory.Exists(AttachFolderPath))
                                {
                                    Directory.CreateDirectory(AttachFolderPath);
                                }
                            }
                            catch (System.IO.IOException ioex)
                            {
                                int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                                if (code == 39 || code == 112)
                                {
                                    raiseEvent();
                                }
                            }
                            catch (Exception e)
                            {
                                Message.ObjLogger.Error("MailToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                            }

                            foreach (string AttPath in AttchList)
                            {
                                AttachDestPath = AttPath.Remove(0, AttPath.LastIndexOf("\\") + 1);
                                AttachDestPath = AttachFolderPath + "\\" + AttachDestPath;
                                AttachDestPath = RemoveInvalidCharsFromFilePath(AttachDestPath);
                                // The order is sanitize, then shorten (which may move the file
                                // into the short folder), then de-duplicate against files already
                                // there.
                                GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref AttachDestPath);
                                AttachDestPath = GetNewFilePathIfFileAlreadyExists(AttachDestPath);
                                File.Copy(AttPath, AttachDestPath, true);
                            }
                        }
                        IsCreated = true;
                        break;
                    }

                    catch (Exception e)
                    {
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            IsCreated = false;
                            break;
                        }
                        else
                        {
                            IsCreated = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                IsCreated = false;
                Message.ObjLogger.Error("MailToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return IsCreated;
        }

        /// <summary>
        /// Saves one MailBee attachment into
        /// DestinationFolderPath\DestinationFileNameWithoutExtension and returns in p_AttachName
        /// the link for the page. In the normal folder the link is relative (folder\name), so it
        /// resolves next to the saved page. In the issue folder it is the absolute folder path plus
        /// the name.
        /// </summary>
        private bool SaveAllAttachmentsToDestFolder(CreateParams p_Params, out string p_AttachName,
            MailBee.Mime.Attachment p_attach, bool p_diskFullInfo)
        {
            bool IsCreated = true;
            p_AttachName = null;
            string ChkPath = null;
            string DestPath = null;
            // Suppresses the rename notification for the folder-shortening call below. That call
            // turns notifications back on, so the file-path call later does notify.
            m_isRaiseLongFilePath = false;
            try
            {
                while (p_diskFullInfo)
                {
                    try
                    {
                        try
                        {
                            DestPath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\" + p_Params.DestinationFileNameWithoutExtension;
                            GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref DestPath);
                            // Sanitizing after shortening keeps the drive intact, because
                            // RemoveInvalidCharsFromFilePath leaves everything before the first
                            // backslash alone.
                            DestPath = RemoveInvalidCharsFromFilePath(DestPath);

                            if (!Directory.Exists(DestPath))
                            {
                                Directory.CreateDirectory(DestPath);
                            }
                        }
                        catch (System.IO.IOException ioex)
                        {
                            int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                            if (code == 39 || code == 112)
                            {
                                raiseEvent();
                            }
                        }
                        catch (Exception)
                        {
                            // Non-IO failures fall back to an "Attach" folder under the
                            // destination folder.
                            DestPath = p_Params.DestinationFolderPath.TrimEnd('\\') + "\\Attach";
                            if (!Directory.Exists(DestPath))
                            {
                                Directory.CreateDirectory(DestPath);
                            }
                        }
                        if (p_attach != null)
                        {
                            // Name preference: Name, then Filename, then "Attachment".
                            if (!string.IsNullOrEmpty(p_attach.Name))
                            {
                                ChkPath = DestPath + "\\" + RemoveInvalidCharsFromFileName(p_attach.Name);
                            }
                            else if (!string.IsNullOrEmpty(p_attach.Filename))
                            {
                                ChkPath = DestPath + "\\" + RemoveInvalidCharsFromFileName(p_attach.Filename);
                            }
                            else
                            {
                                ChkPath = DestPath + "\\Attachment";
                            }

                            ChkPath = RemoveInvalidCharsFromFilePath(ChkPath);
                            // Shortening may move the file into the issue folder; the folder check
                            // after saving detects this.
                            GetShortFilePathIfExceedsLongPath(p_Params.ShortFolderPath, ref ChkPath);
                            ChkPath = GetNewFilePathIfFileAlreadyExists(ChkPath);

                            p_attach.Save(ChkPath, true);

                            // Reads the name of the folder the file actually landed in, to tell
                            // whether it was moved to the issue folder.
                            DestPath = Path.GetDirectoryName(ChkPath);
                            ChkPath = DestPath.Remove(0, DestPath.LastIndexOf("\\") + 1);
                            if (ChkPath != Message.IssueFileFolderName)
                            {
                                if (!string.IsNullOrEmpty(p_attach.Name))
                                {
                                    p_AttachName = ChkPath + "\\" + RemoveInvalidCharsFromFileName(p_attach.Name);
                                }
                                else
                                {
                                    p_AttachName = ChkPath + "\\" + RemoveInvalidCharsFromFileName(p_attach.Filename);
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(p_attach.Name))
                                {
                                    p_AttachName = DestPath + "\\" + RemoveInvalidCharsFromFileName(p_attach.Name);
                                }
                                else
                                {
                                    p_AttachName = ChkPath + "\\" + RemoveInvalidCharsFromFileName(p_attach.Filename);
                                }
                            }
                        }

                        IsCreated = true;
                        break;
                    }
                    catch (Exception e)
                    {
                        Message.ObjLogger.Error("MailToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                        Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        if (e.Message.Contains("There is not enough space on the disk"))
                        {
                            raiseEvent();
                            IsCreated = false;
                            break;
                        }
                        else
                        {
                            IsCreated = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                IsCreated = false;
                Message.ObjLogger.Error("MailToHtml->SaveAllAttachmentsToDestFolder :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            return IsCreated;

        }

        /// <summary>
        /// Returns a free full path for DestinationFilePath using the static GetNewFileName. When
        /// the suffixed path is over 242 characters, the base name is cut by the number of
        /// characters the suffix added and a free name is picked again. If the path is still too
        /// long, TrimFilePath shortens it. An exception before the first path is built returns
        /// null.
        /// </summary>
        internal static string GetNewFilePathIfFileAlreadyExists(string DestinationFilePath)
        {
            string NewFilePath = null;
            try
            {
                string OldFilePath = DestinationFilePath;
                string NewFileName = GetNewFileName(OldFilePath);
                // Folder part of the input; the free name is appended to it.
                NewFilePath = OldFilePath.Substring(0, OldFilePath.LastIndexOf('\\'));
                NewFilePath = NewFilePath + "\\" + NewFileName;

                if (IsLongFilePath(NewFilePath))
                {

                    // NewFilePath.Length - OldFilePath.Length is the length of the added suffix,
                    // e.g. 3 for "(1)".
                    NewFileName = TrimNCharsInFileName(NewFileName, NewFilePath.Length - OldFilePath.Length);
                    NewFilePath = OldFilePath.Substring(0, OldFilePath.LastIndexOf('\\'));
                    NewFilePath = NewFilePath + "\\" + NewFileName;

                    NewFileName = GetNewFileName(NewFilePath);
                    NewFilePath = OldFilePath.Substring(0, OldFilePath.LastIndexOf('\\'));
                    NewFilePath = NewFilePath + "\\" + NewFileName;

                    if (IsLongFilePath(NewFilePath))
                    {
                        NewFilePath = TrimFilePath(NewFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("MailToHtml->GetNewFilePathIfFileAlreadyExists::" + ex.Message);
                Message.ObjLogger.Error("Stack Strace :: " + ex.StackTrace);
            }
            return NewFilePath;
        }


        /// <summary>
        /// Picks a free name for the path, removes trailing characters from its base name until
        /// folder\base fits in 242 characters, then re-appends the extension; the extension is not
        /// counted. A name without a dot makes Substring throw, and null is returned.
        /// </summary>
        internal static string TrimFilePath(string NewFilePath)
        {
            string TrimmedFilePath = null;
            string Extension = null;
            string NewPath = null;
            String NewFileName = null;
            int FilePathlength = 0;
            try
            {
                Extension = Path.GetExtension(NewFilePath);
                //NOTIFY Handle Linux File name
                if (!string.IsNullOrEmpty(Extension) && !Extension.Contains("."))
                {
                    Extension = "." + Extension;
                }

                NewFileName = MailToHtml.GetNewFileName(NewFilePath);
                NewFileName = NewFileName.Substring(0, NewFileName.LastIndexOf('.'));
                NewPath = NewFilePath.Substring(0, NewFilePath.LastIndexOf('\\'));
                FilePathlength = (NewPath + "\\" + NewFileName).Length;
                // Each pass drops the last character of the base name.
                while (FilePathlength > 242)
                {
                    NewFileName = NewFileName.Remove(NewFileName.Length - 1, 1);
                    FilePathlength = (NewPath + "\\" + NewFileName).Length;
                }
                TrimmedFilePath = NewPath + "\\" + NewFileName + Extension;

            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("MailToHtml->TrimFilePath :: ", ex);
                Message.ObjLogger.Error("StackTrace :: ", ex);
            }
            return TrimmedFilePath;
        }

        /// <summary>
        /// True only for a non-empty path longer than 242 characters, the limit also used by
        /// GetShortFilePath and TrimFilePath.
        /// </summary>
        internal static bool IsLongFilePath(string DestinationFilePath)
        {
            bool IsPathTooLong = false;
            try
            {
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {
                    if (DestinationFilePath.Length > 242)
                    {
                        IsPathTooLong = true;
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->IsLongFilePath :: ", e);

            }
            finally
            {
                DestinationFilePath = null;
            }
            return IsPathTooLong;
        }

        /// <summary>
        /// Static twin of the instance GetNewFileName, with the same "(n)" numbering from 1 and the
        /// same name-only result. A FilePath without a backslash throws, and null is returned.
        /// </summary>
        internal static string GetNewFileName(string FilePath)
        {
            string NewFileName = null;
            int count = 0;
            string FilePathWithoutFile = null;
            try
            {
                FilePathWithoutFile = FilePath.Substring(0, FilePath.LastIndexOf('\\'));
                FilePathWithoutFile = FilePathWithoutFile.TrimEnd('\\');

                string FileNameWithoutExt = Path.GetFileNameWithoutExtension(FilePath);
                string Extension = Path.GetExtension(FilePath);

                //NOTIFY Handle Linux File Name
                if (!string.IsNullOrEmpty(Extension) && !Extension.Contains("."))
                {
                    Extension = "." + Extension;
                }

                string TempFilePath = FileNameWithoutExt;
                NewFileName = FileNameWithoutExt;

                // File.Exists is checked for each candidate in turn (name, name(1), name(2), ...)
                // until one is free.
                while (File.Exists(FilePathWithoutFile.TrimEnd('\\') + "\\" + TempFilePath + Extension))
                {
                    count++;
                    TempFilePath = FileNameWithoutExt + "(" + count + ")";
                }
                NewFileName = TempFilePath + Extension;
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->GetNewFileName :: ", e);
                Message.ObjLogger.Error("StackTrace :: ", e);
            }
            return NewFileName;
        }

        /// <summary>
        /// Removes NumOfCharsToTrim characters from the end of the base name and keeps the
        /// extension, e.g. "report(1).pdf" with 3 gives "report.pdf". Null or empty input, or a
        /// name without a dot, gives null.
        /// </summary>
        internal static string TrimNCharsInFileName(string FileName, int NumOfCharsToTrim)
        {

            string NewFileName = null;
            if (!string.IsNullOrEmpty(FileName))
            {
                try
                {
                    string Extension = FileName.Substring(FileName.LastIndexOf('.'));
                    string FileNameWithotExt = FileName.Substring(0, FileName.LastIndexOf('.'));

                    if (FileNameWithotExt.Length > NumOfCharsToTrim)
                    {
                        FileName = FileNameWithotExt.Substring(0, FileNameWithotExt.Length - NumOfCharsToTrim);
                    }

                    NewFileName = FileName + Extension;
                }
                catch (Exception e)
                {
                    Message.ObjLogger.Error("MailToHtml -> TrimNCharsInFileName :: Error due to  " + e.Message);
                    Message.ObjLogger.Error("Stack Strace :: " + e.StackTrace);
                }
            }
            return NewFileName;
        }
        #region NEW EML TO 2 HTML CODE
        /// <summary>
        /// Save attachment to temp folder for html export
        /// </summary>
        private void SaveAttachToTempFolder(Mail p_mail, string p_strTempPath, ref List<string> AttchList
            , CreateParams p_Params)
        {
            MailManipulator objMailManipulator = null;
            MailBee.Outlook.MsgConvert.LicenseKey = "YOUR_MSGCONVERT_LICENSE_KEY";
            MailBee.Outlook.MsgConvert MsgConvertor = null;
            // Each counter counts the attachments of its kind processed so far and becomes the
            // "(n)" suffix when a name collides. It starts at 0, so a collision on the first EML
            // attachment gives "name(0).eml".
            int emlCount = 0;
            int msgCount = 0;
            try
            {
                objMailManipulator = new MailManipulator();
                MsgConvertor = new MailBee.Outlook.MsgConvert();

                // Each written path is added to AttchList. A failure on one attachment is logged
                // and the remaining attachments are still processed.
                if (p_mail.Attachments != null)
                {
                    foreach (TORTEZA.SysMessagingItems.Attachment att in p_mail.Attachments)
                    {
                        try
                        {
                            string attFileName = RemoveInvalidCharsFromFileName(att.FileName);
                            // Embedded messages with an .eml extension are rebuilt as EML files
                            // from their Mail item.
                            if (att.IsEmbeded && att.Extension.ToLower() == ".eml")
                            {
                                Mail objMail = (Mail)att.EmbeddedMessage;
                                string AttachPath = p_strTempPath + "\\" + attFileName + att.Extension;
                                // Only an existing file triggers the counter suffix; the suffixed
                                // path is not checked again.
                                if (File.Exists(AttachPath))
                                {
                                    AttachPath = p_strTempPath + "\\" + attFileName + "(" + emlCount + ")" + att.Extension;
                                }
                                objMailManipulator.convertEmailItemToEml(ref objMail, AttachPath, p_strTempPath);
                                AttchList.Add(AttachPath);

                                emlCount++;
                            }
                            else if (att.Extension.ToLower() == ".msg")
                            {
                                // MSG attachments are written as EML first and then converted to
                                // MSG with MsgConvert. The intermediate EML is deleted after the
                                // conversion.
                                Mail objMail = (Mail)att.EmbeddedMessage;

                                string EmlPath = p_strTempPath + "\\" + attFileName + ".eml";
                                string MsgPath = p_strTempPath + "\\" + attFileName + att.Extension;

                                if (File.Exists(MsgPath))
                                {
                                    MsgPath = p_strTempPath + "\\" + attFileName + "(" + msgCount + ")" + att.Extension;
                                }
                                EmlPath = RemoveInvalidCharsFromFilePath(EmlPath);
                                MsgPath = RemoveInvalidCharsFromFilePath(MsgPath);

                                objMailManipulator.convertEmailItemToEml(ref objMail, EmlPath, p_strTempPath);
                                MsgConvertor.EmlToMsg(EmlPath, MsgPath);
                                AttchList.Add(MsgPath);

                                //Deleting .eml attachment created
                                if (!string.IsNullOrEmpty(EmlPath) && File.Exists(EmlPath))
                                {
                                    File.Delete(EmlPath);
                                }
                                msgCount++;
                            }
                            else
                            {
                                // Other attachments are written from their bytes under their
                                // sanitized file name, the same name that is added to AttchList.
                                saveAttchmentToDisk(att, p_strTempPath);
                                AttchList.Add(p_strTempPath + "\\" + attFileName);
                            }
                        }
                        catch (Exception e)
                        {
                            Message.ObjLogger.Error("MailToHtml->SaveAttachToTempFolder :: ", e);
                            Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->SaveAttachToTempFolder :: ", e);
                Message.ObjLogger.Error(" StackTrace:: " + e.StackTrace);
            }
            finally
            {
                objMailManipulator = null;
                MsgConvertor = null;
            }
        }

        /// <summary>
        /// Save attchment to disk on given folder path
        /// </summary>
        private void saveAttchmentToDisk(TORTEZA.SysMessagingItems.Attachment att, string p_strTempPath)
        {
            string m_strDestPath = null;
            FileStream fileStream = null;

            try
            {
                m_strDestPath = p_strTempPath + "\\" + RemoveInvalidCharsFromFileName(att.FileName);
                m_strDestPath = RemoveInvalidCharsFromFilePath(m_strDestPath);

                // FileMode.Create replaces an existing file. When AsArray is null, an empty file
                // is left behind.
                fileStream = new FileStream(m_strDestPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                if (att.AsArray != null)
                {
                    fileStream.Write(att.AsArray, 0, att.AsArray.Length);
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("MailToHtml->saveAttchmentToDisk :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }
            }
        }


        /// <summary>
        /// Returns PathToCreateFolderIn\FolderName and sets FolderCreated to true in both branches.
        /// The directory is created only when it is missing and the path is under 245 characters.
        /// An IO failure with one of the two disk codes raises eDriveFullInfo and returns null with
        /// FolderCreated false.
        /// </summary>
        internal string CreateFolder(string PathToCreateFolderIn, string FolderName, out bool FolderCreated)
        {
            string TemFolderToCreate = null;
            FolderCreated = false;
            try
            {
                String NewPath = PathToCreateFolderIn + "\\" + FolderName;

                if (!Directory.Exists(NewPath) && NewPath.Length < 245)
                {

                    Directory.CreateDirectory(NewPath);
                    TemFolderToCreate = NewPath;
                    FolderCreated = true;
                }
                else
                {
                    TemFolderToCreate = NewPath;
                    FolderCreated = true;
                }
            }
            catch (System.IO.IOException ioex)
            {
                int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                if (code == 39 || code == 112)
                {
                    raiseEvent();
                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("MailToHtml->CreateFolder :: ", ex);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);

            }
            finally
            {
                PathToCreateFolderIn = null;
                FolderName = null;
            }
            return TemFolderToCreate;
        }



        /// <summary>
        /// Remove invalid characters from file name
        /// </summary>
        /// <param name="filename">File name</param>
        /// <returns>File name with invalid charaters replaced by '_'</returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string sanitisedNamePart = filename;

            try
            {
                // Each character from Path.GetInvalidFileNameChars becomes '_', e.g. "a:b?.txt"
                // gives "a_b_.txt". A null name throws inside the loop, and null is returned.
                foreach (var c in Path.GetInvalidFileNameChars())
                {
                    sanitisedNamePart = sanitisedNamePart.Replace(c, '_');

                }
            }

            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->RemoveInvalidCharsFromFileName :: ", e);
                Message.ObjLogger.Error("StackTrace :: " + e.StackTrace);
            }
            return sanitisedNamePart;
        }


        /// <summary>
        /// Leaves everything before the first backslash (the drive, e.g. "C:") untouched. In the
        /// rest it replaces invalid path characters plus * " ? / &gt; &lt; : with '_' and keeps the
        /// backslashes, e.g. "C:\dir\a:b.txt" gives "C:\dir\a_b.txt". Without a backslash,
        /// Substring throws, both parts stay null, and the result is an empty string.
        /// </summary>
        public string RemoveInvalidCharsFromFilePath(string p_strFilePath)
        {

            string driveName = null;
            string remainingPath = null;
            try
            {

                driveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf(@"\", 0));
                remainingPath = p_strFilePath.Substring(p_strFilePath.IndexOf(@"\", 0));
                foreach (var c in Path.GetInvalidPathChars())
                {
                    remainingPath = remainingPath.Replace(c, '_');
                }

                remainingPath = remainingPath.Replace(@"*", "_");
                remainingPath = remainingPath.Replace(@"""", "_");
                remainingPath = remainingPath.Replace(@"?", "_");
                remainingPath = remainingPath.Replace(@"/", "_");
                remainingPath = remainingPath.Replace(@">", "_");
                remainingPath = remainingPath.Replace(@"<", "_");
                remainingPath = remainingPath.Replace(@":", "_");
            }
            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->RemoveInvalidCharsFromFilePath :: " + e.Message);
                Message.ObjLogger.Error("StackTrace ::" + e.StackTrace);
            }
            return driveName + remainingPath;
        }

        /// <summary>
        /// Escapes only &lt; and &gt;, e.g. "&lt;b&gt;" gives "&amp;lt;b&amp;gt;". Ampersands are
        /// left as they are, and a null argument throws.
        /// </summary>
        private string _FormatHtmlTag(string src)
        {
            src = src.Replace(">", "&gt;");
            src = src.Replace("<", "&lt;");
            return src;
        }

        /// <summary>
        /// Builds the page from the in-memory Mail as a header table followed by the body. Without
        /// pdfPageDetails, the page is written to TempStorageFolderPath\Sys_Html.html and its path
        /// returned. With pdfPageDetails, only p_Params.HtmlContent is set and htmlFileName stays
        /// null.
        /// </summary>
        private bool GenerateHtmlFromMailObject(CreateParams p_Params, out string htmlFileName)
        {
            Mail msg = null;
            bool rStatus = true;
            htmlFileName = null;
            string body = null;
            StringBuilder buf = null;
            char[] delimiter = { ';' };
            string[] allBccLink = null;
            StringBuilder tempBuffer = new StringBuilder();
            try
            {
                msg = (Mail)p_Params.objGenericMsgItem;
                if (msg != null)
                {
                    // BCC is split only to decide whether a Bcc row is needed; the row shows the
                    // whole string.
                    if (msg.BCC != null)
                        allBccLink = msg.BCC.Split(delimiter);
                    body = msg.HTMLBody;
                    // The plain-text body is used when there is no HTML body, with each \n turned
                    // into <br>.
                    if (string.IsNullOrEmpty(body) && !string.IsNullOrEmpty(msg.Body))
                    {
                        body = "<html>" + msg.Body.Replace("\n", "<br>") + "</html>";
                    }
                    buf = new StringBuilder();
                    buf.Append("<html><font face=\"Courier New,Arial\" size=4>");
                    buf.Append("<table>");
                    if (!string.IsNullOrEmpty(msg.SenderName))
                    {
                        buf.Append("<tr><td style = 'vertical-align:top;'><b>From:</b> </td><td>" + _FormatHtmlTag(msg.SenderName) + "</td></tr>");


                    }

                    // The Sent row is always written, using SentOn's default string form.
                    buf.Append("<tr><td><b>Sent:</b> </td><td>" + _FormatHtmlTag(msg.SentOn.ToString()) + "</td></tr>");

                    if (msg.To != null)
                    {
                        buf.Append("<tr><td style = 'vertical-align:top;'><b>To:</b> </td>");
                        buf.Append("<td>" + _FormatHtmlTag(msg.To) + "</td>");
                        buf.Append("</tr>");
                        buf.Append("<br>");
                    }
                    if (msg.CC != null)
                    {
                        buf.Append("<tr><td style = 'vertical-align:top;'><b>Cc:</b> </td>");
                        buf.Append("<td>" + _FormatHtmlTag(msg.CC) + "</td>");
                        buf.Append("</tr>");
                        buf.Append("<br>");
                    }
                    if (allBccLink != null)
                    {
                        buf.Append("<tr><td style = 'vertical-align:top;'><b>Bcc:</b> </td>");


                        buf.Append("<td>" + _FormatHtmlTag(msg.BCC) + "</td>");
                        buf.Append("</tr>");
                        buf.Append("<br>");
                    }
                    if (msg.Subject != null)
                        buf.Append(String.Format("<tr><td style = 'vertical-align:top;'><b>Subject:</b>{0}<br>\r\n</td>", "<td>" + _FormatHtmlTag(msg.Subject) + "</td>"));
                    buf.Append("</tr>");
                    buf.Append("<br>");
                    if (msg.Attachments != null && msg.Attachments.Count > 0)
                    {
                        buf.Append("<tr><td style = 'vertical-align:top;'><b>Attachments:</b></td>");
                        buf.Append("<b>Attachment:</b> ");
                        for (int i = 0; i < msg.Attachments.Count; i++)
                        {
                            string fileName = null;
                            TORTEZA.SysMessagingItems.Attachment att = (TORTEZA.SysMessagingItems.Attachment)msg.Attachments[i];
                            if (att.FileName != null)
                            {
                                fileName = att.FileName;
                            }
                            else if (att.DisplayName != null)
                            {
                                fileName = att.DisplayName;
                            }
                            else
                            {
                                fileName = "Attach";
                            }

                            // An attachment named exactly "winmail.dat" (case-sensitive) gets no
                            // list entry, no cid replacement and no inline image.
                            if (string.Compare(fileName, "winmail.dat") != 0)
                            {

                                // Names longer than 104 characters are cut to their first 96
                                // characters plus the extension, e.g. a 120-character "x...x.pdf"
                                // becomes 96 characters + ".pdf".
                                if (fileName.Length - 4 > 100)
                                {
                                    string sFileName = fileName;
                                    string sFileExtension = string.Empty;
                                    if (sFileName.Contains("."))
                                    {
                                        sFileExtension = sFileName.Substring(sFileName.LastIndexOf("."));
                                    }
                                    fileName = fileName.Substring(0, 96) + sFileExtension;
                                }
                                // The HTML export links relative to the saved page, into the
                                // sibling folder named after the page, using the sanitized
                                // FileName plus Extension for embedded messages. Other exports
                                // link to the temp copy.
                                string attachHref = ExportType == "HTML" ? p_Params.DestinationFileNameWithoutExtension + "\\" + RemoveInvalidCharsFromFileName(att.FileName + (att.IsEmbeded ? att.Extension : ""))
                                    : string.Format("{0}\\{1}", p_Params.TempStorageFolderPath, fileName);
                                // PDF rendering gets plain names without links.
                                if (p_Params.pdfPageDetails == null)
                                {
                                    // A comma follows every entry except the one at the last
                                    // index.
                                    if (i == msg.Attachments.Count - 1)
                                        tempBuffer.Append("<a href='" + attachHref + "'><font color='blue'><u>" + fileName + "</u></font></a>");
                                    else
                                        tempBuffer.Append("<a href='" + attachHref + "'><font color='blue'><u>" + fileName + "</u></font></a>" + ",");
                                }
                                else
                                {
                                    if (i == msg.Attachments.Count - 1)
                                        tempBuffer.Append("<font color='blue'><u>" + fileName + "</u></font>");
                                    else
                                        tempBuffer.Append("<font color='blue'><u>" + fileName + "</u></font>" + ",");
                                }
                                // cid: references to an attachment are pointed at its link. Hidden
                                // attachments without a ContentID are appended under the body as
                                // images.
                                if (!string.IsNullOrEmpty(att.ContentID) && att.ContentID.Length > 0 && body != null)
                                {
                                    body = body.Replace("cid:" + att.ContentID, attachHref);
                                }
                                else if (att.Hidden)
                                {
                                    body += string.Format("<hr><img src=\"{0}\">", attachHref);
                                }
                            }
                        }
                    }
                    buf.Append("<td>" + tempBuffer.ToString() + "</td>");
                    buf.Append("</tr>");
                    buf.Append("</table>");
                    // Rewrites the charset value of any meta tag to utf-8, because the file is
                    // written as UTF-8. A meta tag is prepended only when the body has none, since
                    // after the replacement the pattern still matches any existing charset meta.
                    Regex regex = new Regex(@"(<meta[^>]*charset[ \t]*=[ \t""]*)([^<> \r\n""]*)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    if (body != null)
                    {
                        body = regex.Replace(body, "$1utf-8");

                        if (!regex.IsMatch(body))
                        {
                            buf.Insert(0, "<meta HTTP-EQUIV=\"Content-Type\" Content=\"text-html; charset=utf-8\">");
                        }
                    }
                    // Self-closes meta and IMG tags before the body is wrapped in the page.
                    body = ProcessTags(body);

                    body = buf.ToString() + "<hr>" + "<span style='max-width:700px;word-wrap:break-word;'>" + body + "</span>" + "</table></body></html>";
                }

                if (p_Params.pdfPageDetails == null)
                {
                    if (!Directory.Exists(p_Params.TempStorageFolderPath))
                    {
                        Directory.CreateDirectory(p_Params.TempStorageFolderPath);
                    }
                    htmlFileName = p_Params.TempStorageFolderPath + "\\Sys_Html.html";
                    using (FileStream fs = new FileStream(htmlFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // Encoding.UTF8.GetBytes writes no byte-order mark, so the file relies on
                        // the utf-8 charset in the meta tags.
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
                else
                {
                    p_Params.HtmlContent = null;
                    p_Params.HtmlContent = body;
                }

                msg = null;
            }
            catch (System.IO.IOException ioex)
            {
                // The low 16 bits of the HRESULT are compared with the same two codes used
                // elsewhere to raise eDriveFullInfo.
                int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                if (code == 39 || code == 112)
                {
                    raiseEvent();
                }
            }
            catch (Exception ex)
            {
                // Exceptions other than IOException make the result false and are logged.
                rStatus = false;

                Message.ObjLogger.Error("MailToHtml->convertMailToHtml :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }

            finally
            {
                if (buf != null)
                {
                    buf = null;
                }
                if (tempBuffer != null)
                {
                    tempBuffer = null;
                }
                if (msg != null)
                {
                    msg = null;
                }
            }
            return rStatus;
        }

        /// <summary>
        /// Invokes eDriveFullInfo subscribers, if there are any, and logs an exception thrown by a
        /// handler instead of passing it on; it behaves like raiseEvent.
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
                Message.ObjLogger.Error("MailToHtml->objMethods_eDriveFullInfo :: ", ex);
                Message.ObjLogger.Error(" StackTrace:: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds the page from an EML file, or from an MSG file after converting it to EML beside
        /// the original and recursing. MailBee and Chilkat supply the body, Chilkat the To/Cc/Bcc
        /// display strings, MailBee the sender, subject and attachments, and Aspose.Email the
        /// priority and raw headers. The HTML goes into objWriterParam.HtmlContent, and also into
        /// TempStorageFolderPath\Sys_Html.html when ExportType is HTML. The MailBee To, Cc and Bcc
        /// strings are written back to the Mail item.
        /// </summary>
        public bool GenerateHtmlFromEml(out string htmlFileName, string emlFile, CreateParams objWriterParam
            , string tempFolder, bool p_MailBee)
        {
            bool result = true;
            System.Text.StringBuilder buf = null;
            htmlFileName = string.Empty;
            DateTime timeSent;
            MailBee.Mime.MailMessage emlMessage = null;
            StringBuilder buffer = new StringBuilder();

            // The item must be a Mail. Any other type throws InvalidCastException here, before the
            // try block, so the exception reaches the caller.
            Mail mail = (Mail)objWriterParam.objGenericMsgItem;
            // AttachmentsName is replaced with a fresh list on each call. On non-HTML exports it
            // is filled with the temp attachment paths.
            objWriterParam.AttachmentsName = new System.Collections.ArrayList();
            MailBee.Mime.Attachment att = null;
            int AttachCount;

            //Chilkat eml variables
            Chilkat.Email objChilkatEmailInfo = new Chilkat.Email();

            Aspose.Email.MailMessage emlMessageAspose = new Aspose.Email.MailMessage();

            Aspose.Email.Mime.HeaderCollection headerCollection = null;
            System.Text.StringBuilder hearderbuf = null;
            int count, CCCount;

            //String Instances
            string To, Cc, Bcc, msgBody, Subject, Importance;

            //Collection instances
            ArrayList aspAttachmentCollection;
            MailBee.Mime.AttachmentCollection mimAttachmentCollection;

            try
            {
                if (mail.LastModificationTime.ToString() == "01-01-0001 12.00.00 AM" || mail.LastModificationTime.ToString() == "01-01-0001 12:00:00 AM")
                {
                    timeSent = mail.SentOn;
                }
                else
                {
                    timeSent = mail.SentOn;
                }

                // An .msg input is converted to an .eml with the same base name in the same
                // folder, and the recursive call does the work. The .eml file is left on disk.
                if (emlFile.EndsWith(".msg", StringComparison.OrdinalIgnoreCase))
                {
                    string emlpath = Path.GetDirectoryName(emlFile) +
                        Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(emlFile) + ".eml";
                    MailBee.Global.LicenseKey = "YOUR_MAILBEE_LICENSE_KEY";
                    MailBee.Outlook.MsgConvert MsgConvertor = new MailBee.Outlook.MsgConvert();
                    MsgConvertor.MsgAsUnicode = true;
                    MsgConvertor.MsgToEml(emlFile, emlpath);
                    result = GenerateHtmlFromEml(out htmlFileName, emlpath, objWriterParam, tempFolder, p_MailBee);
                    emlpath = null;
                    return result;
                }
                emlMessage = new MailBee.Mime.MailMessage();

                if (!string.IsNullOrEmpty(emlFile) && File.Exists(emlFile))
                    emlMessage.LoadMessage(emlFile);

                emlMessageAspose = Aspose.Email.MailMessage.Load(emlFile);

                //To Recipent string create
                objChilkatEmailInfo.LoadEml(emlFile);
                count = 0;
                To = string.Empty;
                // Chilkat returns null past the last recipient, which ends the loop. Each address
                // is prefixed with a space, so recipients A and B give " A B", and semicolons then
                // become ", ".
                while (objChilkatEmailInfo.GetTo(count) != null)
                {
                    To = To + " " + objChilkatEmailInfo.GetTo(count);
                    count += 1;
                }
                To = To.Replace(";", ", ");
                //Cc recipent string
                count = 0;
                Cc = string.Empty;
                while (objChilkatEmailInfo.GetCC(count) != null)
                {
                    Cc = Cc + " " + objChilkatEmailInfo.GetCC(count);
                    count += 1;
                }
                Cc = Cc.Replace(";", ", ");
                //Bcc Recipent string
                count = 0;
                Bcc = string.Empty;
                while (objChilkatEmailInfo.GetBcc(count) != null)
                {
                    Bcc = Bcc + " " + objChilkatEmailInfo.GetBcc(count);
                    count += 1;
                }
                Bcc = Bcc.Replace(";", ", ");

                //Body content string Msg email
                msgBody = objChilkatEmailInfo.Body;
                // When neither Chilkat nor MailBee has a body, the last non-empty text part
                // becomes the body.
                if (string.IsNullOrEmpty(msgBody) && string.IsNullOrEmpty(emlMessage.BodyHtmlText))
                {
                    foreach (TextBodyPart txt in emlMessage.BodyParts)
                    {
                        if (!string.IsNullOrEmpty(txt.Text))
                        {
                            msgBody = txt.Text;
                        }
                    }
                }

                // Priority order: MailBee's HTML body; otherwise the chosen text, escaped, with
                // CRLF turned into <br>; otherwise MailBee's plain text.
                if (!string.IsNullOrEmpty(emlMessage.BodyHtmlText))
                {
                    msgBody = emlMessage.BodyHtmlText;
                }
                else if (!string.IsNullOrEmpty(msgBody))
                {
                    msgBody = "<html>" + _FormatHtmlTag(msgBody).Replace("\r\n", "<br>") + "</html>";
                }
                else
                {
                    msgBody = "<html>" + _FormatHtmlTag(emlMessage.BodyPlainText).Replace("\r\n", "<br>") + "</html>";
                }

                buf = new StringBuilder();
                // The name of Aspose's priority value is shown as the Importance row.
                Importance = emlMessageAspose.Priority.ToString();

                // A fixed page head with a UTF-8 content-type meta and the p.test margin style
                // used by the header and body paragraphs.
                buf.Append("<html xmlns:v=urn:schemas-microsoft-com:vmlxmlns:o=urn:schemas-microsoft-com:office:officexmlns:w=urn:schemas-microsoft-com:office:wordxmlns:m=http://schemas.microsoft.com/office/2004/12/ommlxmlns=http://www.w3.org/TR/REC-html40><head><meta http-equiv=Content-Typecontent=text/html;charset=UTF-8></meta>");
                buf.Append("<style> p.test{margin-top: 0.8cm ;margin-left: 0.8cm ;margin-right: 0.8cm ;}</style></head>");
                buf.Append("<body><font face=\"Courier New,Arial\" size=4>");

                buf.Append("<p class='test'>");
                buf.Append("<table>");

                //Sent
                buf.Append("<tr><td style = 'vertical-align:top;'><b>Sent:</b> </td>");
                buf.Append("<td><span style='max-width:700px;word-wrap:break-word;'><dt>" + timeSent.ToString() + "</dt></span></td>");
                buf.Append("</tr>");
                //From
                string Sender = mail.SenderName;
                string From = string.Empty;

                // From comes from MailBee with double quotes removed. The Mail item's SenderName
                // is used only when MailBee has no sender.
                if (emlMessage.From != null)
                {
                    From = emlMessage.From.ToString();
                    From = From.Replace("\"", "");
                }
                else if (mail.SenderName != null && From != mail.SenderName)
                {
                    From = mail.SenderName;
                }
                buf.Append("<tr><td style = 'vertical-align:top;'><b>From:</b> ");

                if (From != null || From.Contains("<") || From.Contains(">"))
                {
                    // A bare "<address>" loses its angle brackets before escaping.
                    if (From.StartsWith("<")) From = From.Trim('<', '>');
                    buf.Append("<td><dt>" + _FormatHtmlTag(From) + "</dt></td>");
                }
                else
                {
                    buf.Append("<td><dt>" + Sender + "</dt></td>");
                }

                buf.Append("</tr>");

                var collectionTo = emlMessage.To;
                var varto = emlMessage.To.ToString();
                AttachCount = collectionTo.Count;

                if (collectionTo != null)
                {
                    // The MailBee recipient strings are written back into the Mail item, while the
                    // page shows the Chilkat strings built above.
                    mail.To = emlMessage.To.ToString();
                    buf.Append("<tr><td style = 'vertical-align:top;'><b>To:</b> </td>");
                    buf.Append("<td><span style='max-width:700px;word-wrap:break-word;'><dt>" + _FormatHtmlTag(To) + "</dt></span></td>");
                    buf.Append("</tr>");

                }

                var collectionCc = emlMessage.Cc;
                var varCc = emlMessage.Cc.ToString();
                CCCount = collectionCc.Count;

                if (collectionCc != null)
                {
                    mail.CC = emlMessage.Cc.ToString();
                    buf.Append("<tr><td style = 'vertical-align:top;'><b>Cc:</b> </td>");
                    buf.Append("<td><span style='max-width:700px;word-wrap:break-word;'><dt>" + _FormatHtmlTag(Cc) + "</dt></span></td>");
                    buf.Append("</tr>");
                }
                if (emlMessage.Bcc != null)
                {
                    mail.BCC = emlMessage.Bcc.ToString();
                    buf.Append("<tr><td style = 'vertical-align:top;'><b>Bcc:</b> </td>");
                    buf.Append("<td><span style='max-width:700px;word-wrap:break-word;'><dt>" + _FormatHtmlTag(Bcc) + "</dt></span></td>");
                    buf.Append("</tr>");
                }

                if (!string.IsNullOrEmpty(Importance))
                {
                    buf.Append("<tr><td style = 'vertical-align:top;'><b>Importance:</b> </td>");
                    buf.Append("<td><span style='max-width:700px;word-wrap:break-word;'><dt>" + Importance + "</dt></span></td>");
                    buf.Append("</tr>");
                }

                //Subject 
                Subject = _FormatHtmlTag(emlMessage.Subject);
                // Unless the subject itself holds a charset meta tag, a UTF-8 meta tag is inserted
                // at the front of buf here.
                Regex subj = new Regex(@"(<meta[^>]*charset[ \t]*=[ \t""]*)([^<> \r\n""]*)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                Subject = subj.Replace(Subject, "$1utf-8");
                if (!subj.IsMatch(Subject))
                {
                    buf.Insert(0, "<meta HTTP-EQUIV=\"Content-Type\" Content=\"text-html; charset=utf-8\">");
                }
                Subject = ProcessTags(Subject);
                // The subject was escaped above and goes through _FormatHtmlTag again. Since only
                // < and > are replaced, the second pass leaves already escaped text unchanged.
                buf.Append(String.Format("<tr> <td style = 'vertical-align:top;'><b>Subject:</b>{0}\r\n</td>", "<td><dt>" + _FormatHtmlTag(Subject) + "</dt></td>"));

                buf.Append("</tr>");
                aspAttachmentCollection = mail.Attachments;
                AttachCount = 0;
                mimAttachmentCollection = emlMessage.Attachments;
                // The count comes from the Mail item and is replaced by MailBee's count when
                // MailBee has attachments. The loop below reads only MailBee attachments and stops
                // when they run out.
                if (aspAttachmentCollection != null && aspAttachmentCollection.Count > 0)
                {
                    AttachCount = aspAttachmentCollection.Count;
                }
                if (mimAttachmentCollection != null && mimAttachmentCollection.Count > 0)
                {
                    AttachCount = mimAttachmentCollection.Count;
                }

                if (AttachCount > 0)
                {

                    // The temp folder is created only when there are attachments to write into it.
                    if (!Directory.Exists(tempFolder))
                        Directory.CreateDirectory(tempFolder);

                    buf.Append("<tr><td style = 'vertical-align:top;'><b>Attachments:</b></td>");
                    for (int i = 0; i < AttachCount; i++)
                    {
                        string fileName = null;


                        if (mimAttachmentCollection.Count > 0 && mimAttachmentCollection.Count > i)
                        {
                            att = emlMessage.Attachments[i];
                        }
                        else break;
                        string attExtension = Path.GetExtension(att.Filename);
                        if (!string.IsNullOrEmpty(att.Filename))
                        {
                            fileName = RemoveInvalidCharsFromFileName(att.Filename);
                        }
                        else
                        {
                            fileName = "Attach";
                        }

                        if (Path.GetExtension(att.Filename) == null || Path.GetExtension(att.Filename) == "")
                        {
                            if (attExtension != null && fileName != null)
                            {
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    if (string.IsNullOrEmpty(Path.GetExtension(fileName)) && !string.IsNullOrEmpty(attExtension))
                                    {
                                        fileName += attExtension;
                                    }
                                }
                                else
                                {
                                    fileName = "Attach.eml";
                                }
                            }
                        }
                        // winmail.dat gets no list entry and no inline handling, as in
                        // GenerateHtmlFromMailObject.
                        if (string.Compare(fileName, "winmail.dat") != 0)
                        {
                            string tempAtt;

                            Path.GetExtension(att.Filename);

                            // Same 104-character rule as the Mail-object route: the first 96
                            // characters plus the extension.
                            if (fileName.Length - 4 > 100)
                            {
                                string sFileName = fileName;
                                string sFileExtension = string.Empty;
                                if (sFileName.Contains("."))
                                {
                                    sFileExtension = sFileName.Substring(sFileName.LastIndexOf("."));
                                }
                                fileName = fileName.Substring(0, 96) + sFileExtension;
                            }
                            // Default link and save path: the temp folder plus the possibly
                            // shortened name.
                            tempAtt = string.Format("{0}\\{1}", tempFolder, fileName);
                            // The HTML export saves the attachment into the destination now and
                            // replaces tempAtt with the returned link, which the list entry and
                            // the cid replacement below both use. A failed save makes result
                            // false.
                            if (ExportType == "HTML")
                            {
                                result = SaveAllAttachmentsToDestFolder(objWriterParam, out tempAtt, att, m_diskFullInfo) && result;
                                // HTML links show the directory separator plus the file name as
                                // their text, e.g. "\report.pdf".
                                if (i == AttachCount - 1)
                                    buffer.Append("<a href='" + tempAtt + "'><font color='blue'><u>" + Path.DirectorySeparatorChar + Path.GetFileName(tempAtt) + "</u></font></a>");
                                else
                                    buffer.Append("<a href='" + tempAtt + "'><font color='blue'><u>" + Path.DirectorySeparatorChar + Path.GetFileName(tempAtt) + "</u></font></a>");
                            }
                            else
                            {
                                // Other exports save only inline attachments and image files to
                                // the temp folder, but record every attachment path in
                                // AttachmentsName.
                                if (att != null)
                                {
                                    if (att.IsInline || (att.IsFile && att.ContentType.Contains("image")))
                                    {
                                        att.Save(tempAtt, true);
                                    }
                                }
                                objWriterParam.AttachmentsName.Add(tempAtt);
                                if (i == AttachCount - 1)
                                    buffer.Append("<font color='blue'><u>" + fileName + "\n</u></font>");
                                else
                                    buffer.Append("<font color='blue'><u>" + fileName + "\n</u></font>" + ",");
                            }

                            // cid: references in the body are pointed at tempAtt. Image
                            // attachments without a ContentID are appended as <img> tags.
                            if (att != null && !string.IsNullOrEmpty(att.ContentID) && att.ContentID.Length > 0)
                            {
                                msgBody = msgBody.Replace("cid:" + att.ContentID, tempAtt);
                            }
                            else if (att != null && string.Compare(att.ContentType, 0, "image/", 0, "image/".Length, true) == 0)
                            {
                                msgBody += string.Format("<hr><img src=\"{0}\">", tempAtt);
                            }
                        }
                    }
                }
                buf.Append("<td>" + buffer.ToString() + "</td>");
                buf.Append("</tr>");
                buf.Append("</table>");

                // Same charset handling as the Mail-object route: existing charset values become
                // utf-8, and a meta tag is prepended only when the body has none.
                Regex regex = new Regex(@"(<meta[^>]*charset[ \t]*=[ \t""]*)([^<> \r\n""]*)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                msgBody = regex.Replace(msgBody, "$1utf-8");
                if (!regex.IsMatch(msgBody))
                {
                    buf.Insert(0, "<meta HTTP-EQUIV=\"Content-Type\" Content=\"text-html; charset=utf-8\">");
                }
                msgBody = ProcessTags(msgBody);
                buf.Append("</p>");
                // The header table and the body each sit in a p.test paragraph, separated by a
                // horizontal rule.
                msgBody = buf.ToString() + "<hr>" + "<p class='test'>" + "<span style='max-width:700px;word-wrap:break-word;'>" + msgBody + "</span>";

                //append header
                if (objWriterParam.pdfPageDetails != null && objWriterParam.pdfPageDetails.MIMEView)
                {
                    // MIME view appends every raw header as "key : value" after the body. For keys
                    // with several values, only the first value is shown.
                    if (!string.IsNullOrEmpty(emlFile) && File.Exists(emlFile))
                    {
                        emlMessageAspose = Aspose.Email.MailMessage.Load(emlFile);
                        headerCollection = emlMessageAspose.Headers;
                        hearderbuf = new System.Text.StringBuilder();
                        hearderbuf.Append("<html><font face=\"Courier New,Arial\" size=4><br><br><br><br>");

                        hearderbuf.Append("<b>Email Header:</b> <br>");
                        for (int i = 0; i < headerCollection.Count; i++)
                        {
                            int insertNewLineAt = 1;
                            string[] HeaderKey = headerCollection.AllKeys;
                            string[] headerValue = headerCollection.GetValues(HeaderKey[i]);

                            if (HeaderKey[i] == "SendTo")
                            {

                                char[] headerChars = headerValue[0].ToCharArray();
                                System.Text.StringBuilder wrappedValue = new System.Text.StringBuilder();
                                foreach (char ch in headerChars)
                                {
                                    wrappedValue.Append(ch);
                                    // insertNewLineAt starts at 1, so the first newline follows
                                    // the 100th character of the SendTo value.
                                    if (insertNewLineAt++ % 100 == 0)
                                    {
                                        wrappedValue.Append("\n");
                                    }
                                }

                                headerValue[0] = wrappedValue.ToString();
                            }
                            if (HeaderKey[i] == "CopyTo")
                            {
                                char[] headerChars = headerValue[0].ToCharArray();
                                StringBuilder wrappedValue = new StringBuilder();
                                foreach (char ch in headerChars)
                                {
                                    wrappedValue.Append(ch);
                                    if (count++ % 100 == 0)
                                    {
                                        wrappedValue.Append("\n");

                                    }
                                }
                                headerValue[0] = wrappedValue.ToString();
                            }
                            if (HeaderKey[i] == "BlindCopyTo")
                            {
                                char[] headerChars = headerValue[0].ToCharArray();

                                System.Text.StringBuilder wrappedValue = new System.Text.StringBuilder();
                                foreach (char ch in headerChars)
                                {
                                    wrappedValue.Append(ch);
                                    if (count++ % 100 == 0)
                                    {
                                        wrappedValue.Append("\n");

                                    }
                                }
                                headerValue[0] = wrappedValue.ToString();
                            }
                            // Header values are escaped for < and > before they are shown.
                            hearderbuf.Append(HeaderKey[i] + " : " + _FormatHtmlTag(headerValue[0]) + "<br>");
                        }
                        hearderbuf.Append("</body></html>");
                        msgBody = msgBody + hearderbuf?.ToString();
                    }
                }
                else
                {
                    // Without MIME view, the paragraph, body and html are closed here.
                    msgBody += "</p></body></html>";
                }

                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                if (ExportType == "HTML")
                {
                    // Same file name as the Mail-object route, so SaveMail's copy step finds the
                    // page on either route.
                    htmlFileName = objWriterParam.TempStorageFolderPath + "\\Sys_Html.html";
                    byte[] bytes = null;
                    using (FileStream fs = new FileStream(htmlFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        bytes = System.Text.Encoding.UTF8.GetBytes(msgBody);
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }

                objWriterParam.HtmlContent = null;
                objWriterParam.HtmlContent = msgBody;
                emlMessage.Dispose();
                emlMessage = null;
                mimAttachmentCollection = null;
                att = null;
            }
            catch (System.IO.IOException ioex)
            {
                int code = System.Runtime.InteropServices.Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
                if (code == 39 || code == 112)
                {
                    raiseEvent();
                }
            }
            catch (Exception ex)
            {
                // Exceptions other than IOException make the result false; the message and stack
                // trace are logged together.
                result = false;
                Message.ObjLogger.Error(ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                if (buf != null)
                {
                    buf = null;
                }
                if (buffer != null)
                {
                    buffer = null;
                }
                if (mail != null)
                {
                    mail = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Handling for strike through effect
        /// </summary>
        private string strikeOutString(String p_str)
        {
            string resultStr = null;
            try
            {
                // Returns one '*' per character, e.g. "abc" gives "***". An empty string gives
                // null, and a null argument is logged and also gives null.
                for (int i = 0; i < p_str.Length; i++)
                {
                    resultStr += "*";
                }
            }

            catch (Exception e)
            {
                Message.ObjLogger.Error("MailToHtml->strikeOutString :: " + e.Message);
                Message.ObjLogger.Error("StackTrace :: " + e.StackTrace);
            }
            return resultStr;
        }

        /// <summary>
        /// To add space if there are extra spaces in HTML data
        /// </summary>
        private String addSpace(int p_SpaceCount)
        {
            String tempSpaceString = "";
            // Returns p_SpaceCount "&nbsp;" entities, e.g. 2 gives "&nbsp;&nbsp;". A count of zero
            // or less gives an empty string.
            for (int i = 0; i < p_SpaceCount; i++)
            {
                tempSpaceString += "&nbsp;";
            }
            return tempSpaceString;
        }

        /// <summary>
        /// Workaround for failure due to XLST meta tags ending
        /// </summary>
        private string ProcessTags(string html)
        {

            string tmp = "/";
            string html_ending = html;
            int search_from = 0;
            int start_index = 0;
            try
            {
                if (string.IsNullOrEmpty(html))
                    return html;

                // For each META tag, inserts "/" just before its closing ">", e.g. "<META
                // charset=x>" becomes "<META charset=x/>". The loop test looks case-sensitively
                // for "META" in the rest of the text, while the search ignores case, so a
                // lowercase meta is handled only while an uppercase "META" remains further on.
                while (html_ending.Contains("META"))
                {
                    start_index = html.IndexOf("meta", search_from, StringComparison.OrdinalIgnoreCase);
                    // If no ">" follows, IndexOf returns -1, Substring then throws, and the text
                    // is returned with the insertions made so far.
                    search_from = html.IndexOf(@">", start_index, StringComparison.OrdinalIgnoreCase);
                    html_ending = html.Substring(search_from);
                    html = html.Insert(search_from, tmp);

                }
                html_ending = html;
                // IMG tags get the same treatment, and the search continues from where the META
                // pass stopped.
                while (html_ending.Contains("IMG"))
                {
                    start_index = html.IndexOf("IMG", search_from, StringComparison.OrdinalIgnoreCase);
                    search_from = html.IndexOf(@">", start_index, StringComparison.OrdinalIgnoreCase);
                    html_ending = html.Substring(search_from);
                    html = html.Insert(search_from, tmp);

                }
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error(ex.Message + "\n" + ex.StackTrace);
            }
            return html;

        }

        /// <summary>
        /// Fires eDriveFullInfo for the disk-full conditions detected by the catch blocks in this
        /// class. An exception thrown by a handler is logged and swallowed, so the caller's own
        /// error handling continues.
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
                Message.ObjLogger.Error("MailToHtml->raiseEvent :: " + ex.Message);
                Message.ObjLogger.Error("StackTrace :: " + ex.StackTrace);
            }
        }

        #endregion
    }
}
