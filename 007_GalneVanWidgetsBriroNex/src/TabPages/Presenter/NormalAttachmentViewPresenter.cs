/*
 * Prepares an email attachment or a document item for preview by putting its content into the
 * shared preview directory and returning a PreviewAttachmentsDetails that describes the result.
 * InitViewDetails passes attachments to WriteAttachmentArrayInFile and document items to
 * WriteDocumentArrayInFile. Each of those first deletes the files in the preview directory and
 * picks a free name such as Attachment.docx, Attachment0.docx or Attachment1.docx. It then writes
 * or copies the content, and PDF content goes back as bytes in the details instead. Finally it
 * asks CheckIsOfficeFile whether the locally installed Office can open the file. That check reads
 * the Word, Excel and PowerPoint install folders from the App Paths registry keys, stores what it
 * finds in the static OFFICEINSTALLED, and compares it with the format generation implied by the
 * file extension.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using Microsoft.Win32;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter for non-PDF and PDF attachment previews. Most of its methods log exceptions
    /// through MainUserControl.LogError and return a default value, so callers see false, null or
    /// NONE rather than an exception.
    /// </summary>
    internal class NormalAttachmentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// One enum serves two purposes. It describes the Office generation detected as installed
        /// for an application, and it describes the format generation that a file extension belongs
        /// to.
        /// </summary>
        internal enum OfficeComponent
        {
            /// <summary>
            /// Returned by GetOfficeComponentPath when no install path is found in the registry, or
            /// when the registry read fails outright.
            /// </summary>
            NONE,
            WORD2003ORBELOW,
            WORD2007ORABOVE,
            EXCEL2003ORBELOW,
            EXCEL2007ORABOVE,
            PPT2003ORBELOW,
            PPT2007ORABOVE
        };

        /// <summary>
        /// Holds the three results of GetOfficeComponentPath, one for each of Word, Excel and
        /// PowerPoint. Each field contains NONE, or the 2003ORBELOW or 2007ORABOVE value for its
        /// own application.
        /// </summary>
        internal class OfficeComponentVersion
        {
            internal OfficeComponent word, excel, ppt;

            internal OfficeComponentVersion(OfficeComponent word, OfficeComponent excel, OfficeComponent ppt)
            {
                this.word = word;
                this.excel = excel;
                this.ppt = ppt;
            }
        }

        /// <summary>
        /// Static, so every presenter instance shares it. CheckIsOfficeFile rebuilds it from the
        /// registry on each call whose path has a recognised Office extension, and it stays null
        /// until the first such call.
        /// </summary>
        internal static OfficeComponentVersion OFFICEINSTALLED;

        /// <summary>
        /// Application family of a file, taken from its extension in GetMSOfficeFileVersionAndType;
        /// no entry in that table maps to None.
        /// </summary>
        internal enum MSOfficeFileType
        {
            Word,
            Powerpoint,
            Excel,
            None
        }

        /// <summary>
        /// One row of the extension table: the extension without its dot, the application family
        /// and the format generation.
        /// </summary>
        internal class MSOfficeFileDetails
        {
            internal string extension = string.Empty;
            internal MSOfficeFileType FileType;
            /// <summary>
            /// This initial value is always replaced, because the constructor below assigns
            /// OfficeVersion from its argument.
            /// </summary>
            internal OfficeComponent OfficeVersion = OfficeComponent.EXCEL2007ORABOVE;

            internal MSOfficeFileDetails(string ext, MSOfficeFileType filetype, OfficeComponent officeVer)
            {
                extension = ext;
                FileType = filetype;
                OfficeVersion = officeVer;
            }
        }

        #region Variables

        /// <summary>
        /// Name passed to every LogError call; the constructor replaces it with the runtime type
        /// name, so a derived presenter logs under its own name.
        /// </summary>
        private string CLASS_NAME = "NormalAttachmentViewPresenter";

        #endregion

        #region Constructor

        public NormalAttachmentViewPresenter()
        {
            try
            {
                // GetType().Name gives the runtime type name; for this class it equals the literal
                // above.
                CLASS_NAME = GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Takes either an Attachment or a DocumentItem and returns what the view should display:
        /// the attachment itself when it carries only an embedded message, otherwise the
        /// PreviewAttachmentsDetails filled by the matching write method. Any other object type
        /// fails the DocumentItem cast; the exception is logged and null is returned.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            Attachment objAttachment = null;
            DocumentItem objDocumentItem;
            PreviewAttachmentsDetails attachmentDetails = null;
            try
            {
                if (p_objectToView is Attachment)
                {
                    objAttachment = (Attachment)p_objectToView;
                    // Attachment holds an embedded message. Send it directly
                    if (objAttachment.AsArray == null && objAttachment.EmbeddedMessage != null)
                    {
                        return objAttachment;
                    }
                    // The boolean result does not change what is returned. On an early false, the
                    // details object may already exist but have no FilePath, because
                    // WriteAttachmentArrayInFile creates it before its extension checks.
                    if (WriteAttachmentArrayInFile(objAttachment, out attachmentDetails))
                    {
                    }
                }
                else
                {
                    // Anything that is not an Attachment is assumed to be a DocumentItem here; a
                    // different type throws InvalidCastException, which the catch below logs.
                    objDocumentItem = (DocumentItem)p_objectToView;
                    WriteDocumentArrayInFile(objDocumentItem, out attachmentDetails);
                }
                return attachmentDetails;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                objAttachment = null;
            }
            // Reached only after a logged exception; attachmentDetails then holds whatever the
            // write method had assigned before the exception, or null.
            return attachmentDetails;
        }

        #endregion

        /// <summary>
        /// Returns true when the extension of FilePath, with its dot removed, matches one of the
        /// listed Office extensions without regard to case. A null or empty path, or a path with no
        /// extension, throws inside the try; the exception is logged and false is returned.
        /// </summary>
        private bool IsFileOfTypeMSOffice(string FilePath)
        {
            bool retVal = false;
            // These 22 extensions are exactly the keys of the table in
            // GetMSOfficeFileVersionAndType. A path that passes this check therefore always finds
            // an entry there.
            string[] extarr = { "docx", "docm", "dotx", "dotm", "xlsx", "xlsm", "xltx", "xltm", "xlsb", "xlam", "xll", "pptx"
                             , "pptm", "potx", "potm", "ppam", "ppsx", "ppsm" , "doc" , "xls" , "csv", "ppt" };

            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                // Path.GetExtension keeps the leading dot, so "report.XLSX" yields ".XLSX"; after
                // TrimStart and ToLower it compares as "xlsx".
                string ext = Path.GetExtension(FilePath);

                if (string.IsNullOrEmpty(ext))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                ext = ext.TrimStart(new char[] { '.' });
                for (int i = 0; i < extarr.Length; i++)
                {
                    try
                    {
                        if (extarr[i] != "" && extarr[i].ToLower() == ext.ToLower())
                        {
                            retVal = true;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsFileOfTypeMSOffice", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the installed generation for one application. The argument must be one of the
        /// three 2003ORBELOW values, which the switch maps to the executable name used under the
        /// App Paths registry key. The folder stored in that key's Path value is then reduced to
        /// its last segment, and the last two characters of that segment are read as a number. Any
        /// other argument leaves the executable name empty and ends in NONE.
        /// </summary>
        private OfficeComponent GetOfficeComponentPath(OfficeComponent p_officeComponent)
        {
            var officePath = string.Empty;
            var officeComponentExe = string.Empty;

            try
            {
                switch (p_officeComponent)
                {
                    case OfficeComponent.WORD2003ORBELOW:
                        officeComponentExe = "winword.exe";
                        break;

                    case OfficeComponent.EXCEL2003ORBELOW:
                        officeComponentExe = "excel.exe";
                        break;

                    case OfficeComponent.PPT2003ORBELOW:
                        officeComponentExe = "powerpnt.exe";
                        break;
                }

                // The current-user key is tried first. If the key exists but has no Path value,
                // GetValue returns null and ToString throws; that exception is logged and
                // officePath stays empty.
                var regMSWord = Registry.CurrentUser;
                try
                {
                    regMSWord = regMSWord.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + officeComponentExe, false);
                    if (regMSWord != null)
                    {
                        officePath = regMSWord.GetValue("Path").ToString();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                }

                // The local-machine key is consulted only when the current-user lookup produced no
                // path.
                regMSWord = Registry.LocalMachine;
                if (string.IsNullOrEmpty(officePath))
                {
                    try
                    {
                        regMSWord = regMSWord.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + officeComponentExe, false);
                        if (regMSWord != null)
                        {
                            officePath = regMSWord.GetValue("Path").ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }
                }
                // Only the key held in regMSWord at this point is closed, which is either the
                // opened local-machine subkey or the LocalMachine root.
                if (regMSWord != null)
                    regMSWord.Close(); 
            }
            catch (Exception)
            {
                // Any exception not caught by the inner handlers ends the lookup with NONE and is
                // not logged.
                return OfficeComponent.NONE;
            }
            if (!string.IsNullOrEmpty(officePath))
            {
                var officeVersion = string.Empty;
                var OfficeType = 0;
                // Removing the trailing backslash makes the last segment the folder name. For
                // example, "C:\Program Files\Microsoft Office\Office12\" becomes "...\Office12",
                // and the segment is "Office12".
                officePath = officePath.TrimEnd(new char[] { '\\' });
                if (officePath.LastIndexOf('\\') != -1)
                {
                    // Substring from the last backslash keeps that backslash ("\Office12"), so the
                    // Trim on the next line removes it.
                    officeVersion = officePath.Substring(officePath.LastIndexOf('\\'));
                    officeVersion = officeVersion.Trim(new char[] { '\\' });
                    // A bare "Office" folder is treated as version 11, which falls below the
                    // threshold of 12 used in the switch that follows.
                    if (officeVersion.ToUpper() == "OFFICE")
                    {
                        officeVersion = "11";
                    }

                    try
                    {
                        // Only the last two characters are parsed: "Office12" gives "12", so
                        // OfficeType is 12. A segment ending in letters, such as "Microsoft
                        // Office" giving "ce", throws a FormatException that is logged, and
                        // OfficeType stays 0. A one-character segment is skipped, and OfficeType
                        // also stays 0.
                        if (officeVersion.Length >= 2)
                        {
                            officeVersion = officeVersion.Substring(officeVersion.Length - 2);
                            OfficeType = Convert.ToInt32(officeVersion);
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }

                    // An OfficeType of 12 or more selects the 2007ORABOVE value. Anything lower,
                    // including the 0 left by a failed parse, selects 2003ORBELOW, so a found path
                    // never yields NONE here.
                    switch (p_officeComponent)
                    {
                        case OfficeComponent.WORD2003ORBELOW:
                            if (OfficeType >= 12)
                                return OfficeComponent.WORD2007ORABOVE;
                            return OfficeComponent.WORD2003ORBELOW;

                        case OfficeComponent.EXCEL2003ORBELOW:
                            if (OfficeType >= 12)
                                return OfficeComponent.EXCEL2007ORABOVE;
                            return OfficeComponent.EXCEL2003ORBELOW;

                        case OfficeComponent.PPT2003ORBELOW:
                            if (OfficeType >= 12)
                                return OfficeComponent.PPT2007ORABOVE;
                            else
                                return OfficeComponent.PPT2003ORBELOW;
                    }
                }
            }
            // Reached when no registry path was found or when the path contains no backslash.
            return OfficeComponent.NONE;
        }

        /// <summary>
        /// Looks up the extension of FilePath in a fixed table and returns its family and format
        /// generation. It returns null for a null or empty path, for a missing extension (both
        /// logged), or for an extension that is not in the table.
        /// </summary>
        public MSOfficeFileDetails GetMSOfficeFileVersionAndType(string FilePath)
        {
            // The table is rebuilt on every call. Its keys are unique, so none of the Add calls
            // throw for a duplicate key.
            var extVers2007Dic = new Dictionary<string, MSOfficeFileDetails>();
            MSOfficeFileDetails FileType = null;
            //Adding word files
            try
            {
                extVers2007Dic.Add("docx", new MSOfficeFileDetails("docx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                extVers2007Dic.Add("docm", new MSOfficeFileDetails("docm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                extVers2007Dic.Add("dotx", new MSOfficeFileDetails("dotx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                extVers2007Dic.Add("dotm", new MSOfficeFileDetails("dotm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));

                //Adding excel extensions
                extVers2007Dic.Add("xlsx", new MSOfficeFileDetails("xlsx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                extVers2007Dic.Add("xlsm", new MSOfficeFileDetails("xlsm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                extVers2007Dic.Add("xltx", new MSOfficeFileDetails("xltx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                extVers2007Dic.Add("xltm", new MSOfficeFileDetails("xltm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                extVers2007Dic.Add("xlsb", new MSOfficeFileDetails("xlsb", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                extVers2007Dic.Add("xlam", new MSOfficeFileDetails("xlam", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                extVers2007Dic.Add("xll", new MSOfficeFileDetails("xll", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));

                //Adding PPT extensions
                extVers2007Dic.Add("pptx", new MSOfficeFileDetails("pptx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                extVers2007Dic.Add("pptm", new MSOfficeFileDetails("pptm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                extVers2007Dic.Add("potx", new MSOfficeFileDetails("potx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                extVers2007Dic.Add("potm", new MSOfficeFileDetails("potm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                extVers2007Dic.Add("ppam", new MSOfficeFileDetails("ppam", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                extVers2007Dic.Add("ppsx", new MSOfficeFileDetails("ppsx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                extVers2007Dic.Add("ppsm", new MSOfficeFileDetails("ppsm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));

                // Adding Office versions before 2007
                extVers2007Dic.Add("doc", new MSOfficeFileDetails("doc", MSOfficeFileType.Word, OfficeComponent.WORD2003ORBELOW));
                extVers2007Dic.Add("ppt", new MSOfficeFileDetails("ppt", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2003ORBELOW));
                extVers2007Dic.Add("csv", new MSOfficeFileDetails("csv", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
                extVers2007Dic.Add("xls", new MSOfficeFileDetails("xls", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }
            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                string FileExt = Path.GetExtension(FilePath);

                if (string.IsNullOrEmpty(FileExt))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }
                FileExt = FileExt.TrimStart(new char[] { '.' });
                // Keys are lower case without a dot, so ".DOCX" is trimmed to "DOCX" and then
                // lowered to "docx" before the lookup.
                if (extVers2007Dic.ContainsKey(FileExt.ToLower()))
                {
                    FileType = extVers2007Dic[FileExt.ToLower()];
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }
            return FileType;
        }

        /// <summary>
        /// Decides whether the file can be opened with the installed Office. A file in the 2007
        /// format needs that application detected as 2007ORABOVE. A file in the 2003 format only
        /// needs the application to be detected at all. A file whose application is not detected
        /// returns false. A path that is not an Office file returns false. If an exception is
        /// thrown, it is logged and true is returned.
        /// </summary>
        internal bool CheckIsOfficeFile(string p_filePath)
        {
            try
            {
                if(IsFileOfTypeMSOffice(p_filePath)){
                    bool isWord2007 = false;
                    bool isExcel2007 = false;
                    bool isPPt2007 = false;
                    // Three registry lookups run on every call that reaches this point, and their
                    // results overwrite the shared static field before it is read below.
                    OFFICEINSTALLED = new OfficeComponentVersion(
                        GetOfficeComponentPath(OfficeComponent.WORD2003ORBELOW),
                        GetOfficeComponentPath(OfficeComponent.EXCEL2003ORBELOW),
                        GetOfficeComponentPath(OfficeComponent.PPT2003ORBELOW));
                    // Never null when reached through IsFileOfTypeMSOffice, because both methods
                    // accept the same set of extensions.
                    MSOfficeFileDetails fileDetails = GetMSOfficeFileVersionAndType(p_filePath);
                    if (fileDetails != null)
                    {
                        // Example: a .docx file maps to WORD2007ORABOVE, so it returns true only
                        // if Word was detected as WORD2007ORABOVE. A .doc file maps to
                        // WORD2003ORBELOW and returns true for either detected Word generation.
                        if (fileDetails.FileType == MSOfficeFileType.Word)
                        {
                            if (OFFICEINSTALLED.word != OfficeComponent.NONE)
                            {
                                if(OFFICEINSTALLED.word == OfficeComponent.WORD2007ORABOVE){
                                    isWord2007 = true;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.WORD2007ORABOVE)
                                {
                                    if (isWord2007)
                                        return true;
                                    return false;
                                }
                                else if (fileDetails.OfficeVersion == OfficeComponent.WORD2003ORBELOW)
                                {
                                    if (isWord2007)// We can view old version files in Newer Version by converting it to Newer version. So anyway File will be opened.
                                        return true;
                                    if(!isWord2007)// Opening in Old Version too then
                                        return true;
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (fileDetails.FileType == MSOfficeFileType.Excel)
                        {
                            // Excel follows the same rules as Word: xlsx and the other 2007
                            // extensions need EXCEL2007ORABOVE installed, while xls and csv need
                            // only some Excel. An undetected Excel falls through to the false
                            // below.
                            if (OFFICEINSTALLED.excel != OfficeComponent.NONE)
                            {
                                if(OFFICEINSTALLED.excel == OfficeComponent.EXCEL2007ORABOVE){
                                    isExcel2007 = true;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    if (isExcel2007)// Will open definitely
                                        return true;
                                    return false;
                                }
                                else if (fileDetails.OfficeVersion == OfficeComponent.EXCEL2003ORBELOW)
                                {
                                    if (isExcel2007)// We can view old version files in Newer Version by converting it to Newer version. So anyway File will be opened.
                                        return true;
                                    if(!isExcel2007)// Opening in Old Version too then
                                        return true;
                                    return false;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            return false;
                        }
                        else if (fileDetails.FileType == MSOfficeFileType.Powerpoint)
                        {
                            // PowerPoint uses the same rules: pptx and the other 2007 extensions
                            // need PPT2007ORABOVE, while ppt needs only some PowerPoint to be
                            // detected.
                            if (OFFICEINSTALLED.ppt != OfficeComponent.NONE)
                            {
                                if(OFFICEINSTALLED.ppt == OfficeComponent.PPT2007ORABOVE){
                                    isPPt2007 = true;
                                }
                                if (fileDetails.OfficeVersion == OfficeComponent.PPT2007ORABOVE)
                                {
                                    if (isPPt2007)
                                        return true;
                                    return false;
                                }
                                else if (fileDetails.OfficeVersion == OfficeComponent.PPT2003ORBELOW)
                                {
                                    if (isPPt2007)// We can view old version files in Newer Version by converting it to Newer version. So anyway File will be opened.
                                        return true;
                                    if(!isPPt2007)// Opening in Old Version too then
                                        return true;
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // The table produces only Word, Excel or Powerpoint, so this branch is
                            // reached only if the table changes.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else{
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsOfficeFile", ex);
            }
            // This line is reached only when the try block ends without returning, that is after a
            // logged exception; true is the result in that case.
            return true;
        }

        #region Write Byte Array to File and to Textbox

        /// <summary>
        /// Produces a preview file for an attachment. It returns false when the attachment is null,
        /// when no extension can be found, or when a write fails. It returns true in every other
        /// case, including after a logged exception, so callers should also check the details. PDF
        /// content is not written to disk; its bytes are placed in the details, and FilePath names
        /// the file path that was computed for it.
        /// </summary>
        public bool WriteAttachmentArrayInFile(Attachment p_objAttachmentobj, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            string filename = string.Empty;
            string extention = string.Empty;
            string attachmentFilePath = string.Empty;
            p_attachmnetDetails = null;
            try
            {
                // The preview directory is cleared before each preview, so "Attachment" plus the
                // extension is normally free. The renaming branch below handles files that could
                // not be deleted.
                DeletePreviewFiles();

                if (p_objAttachmentobj != null)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    extention = p_objAttachmentobj.Extension;
                    // Attachment.Extension is used with its leading dot, matching what
                    // Path.GetExtension returns. When FileName or Extension is missing, the
                    // extension is taken from Attachment_Path, and that happens only when the
                    // attachment also carries a byte array.
                    if (string.IsNullOrEmpty(p_objAttachmentobj.FileName) ||
                        string.IsNullOrEmpty(p_objAttachmentobj.Extension))
                    {
                        if(p_objAttachmentobj.AsArray!=null && !string.IsNullOrEmpty(p_objAttachmentobj.Attachment_Path)){
                            extention = Path.GetExtension(p_objAttachmentobj.Attachment_Path);
                        }else{
                            return false;
                        }
                        if (string.IsNullOrEmpty(extention))
                        {
                            return false;
                        }
                       
                    }
                    // The supported-extension list is filled on first use; this method initialises
                    // it but does not consult it.
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    // Every attachment is stored under the same base name, so a ".xlsx" extension
                    // gives "Attachment.xlsx" inside the preview directory.
                    filename = "Attachment" + extention;

                    // When this condition fails, nothing is written, and the method still returns
                    // true with a details object that has no path set.
                    if ((p_objAttachmentobj.AsArray != null) || (extention.ToUpper() == ".eml" ))
                    {
                        string strNewFilePath = string.Empty;
                        try
                        {
                            attachmentFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath, filename);
                            // Taken when a file with this name survived DeletePreviewFiles; a
                            // numbered name is chosen instead of overwriting that file.
                            if (File.Exists(attachmentFilePath))
                            {
                                try
                                {
                                    // The name is split at its last dot into the base "Attachment"
                                    // and the directory with a trailing backslash, which are the
                                    // pieces the name search puts back together.
                                    string p_strfilename = filename.Substring(0, filename.LastIndexOf("."));
                                    string f_strOldFilePath = attachmentFilePath.Substring(0, attachmentFilePath.LastIndexOf("\\"));
                                    f_strOldFilePath += "\\";
                                    // In this branch a .eml attachment is written with the .mht
                                    // extension, and FileExtension in the details reports ".mht".
                                    if (extention.ToLower().Equals(".eml"))
                                    {
                                        extention = ".mht";
                                    }
                                    // strNewFilePath receives the first free path, for example
                                    // "Attachment0.docx" when "Attachment.docx" is taken. The
                                    // filename and extension references are not changed.
                                    CalCulateFileNameAndExtention(ref p_strfilename, ref extention, f_strOldFilePath, ref strNewFilePath);
                                    if (extention.ToLower().Equals(".pdf"))
                                    {   
                                        p_attachmnetDetails.IsPDFFile = true;
                                        p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                    }
                                    else
                                    {
                                        if (!WriteFile(strNewFilePath, p_objAttachmentobj.AsArray))
                                        {
                                            return false;
                                        }
                                    }
                                    attachmentFilePath = strNewFilePath;
                                }
                                catch (Exception)
                                {
                                    // When this branch fails, the new path is still reported
                                    // through m_FileCreated. attachmentFilePath keeps the
                                    // original, existing path, and that path goes into the
                                    // details.
                                    m_FileCreated(strNewFilePath);
                                }
                            }
                            else
                            {
                                try
                                {
                                    if (extention.ToLower().Equals(".pdf"))
                                    {
                                        p_attachmnetDetails.IsPDFFile = true;
                                        p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                    }
                                    else
                                    {
                                        // In the fresh-file branch a .eml attachment keeps the
                                        // attachment's own base name with .mht appended, while
                                        // extention stays ".eml" for FileExtension. FileName must
                                        // be set for this branch to be reached.
                                        if (extention.ToLower().Equals(".eml"))
                                        {
                                            filename = Path.GetFileNameWithoutExtension(p_objAttachmentobj.FileName);
                                            filename += ".mht";
                                            attachmentFilePath = MessageClass.str_AppFilePreviewPath + "\\" + filename;
                                        }
                                        if (!WriteFile(attachmentFilePath, p_objAttachmentobj.AsArray))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    return false;
                                }
                                
                            }
                            // Set for PDF and non-PDF files alike. For a PDF no file exists at
                            // this path, and CheckIsOfficeFile returns false because .pdf is not
                            // an Office extension.
                            p_attachmnetDetails.FilePath = attachmentFilePath;
                            p_attachmnetDetails.FileExtension = extention;
                            p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(attachmentFilePath);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
            }
            // Also reached after a logged exception, because both catch blocks fall through to
            // this line.
            return true;
        }

        /// <summary>
        /// The DocumentItem counterpart of WriteAttachmentArrayInFile. It copies the file at
        /// FilePath instead of writing bytes, and it rejects any extension that is not in the
        /// supported preview list. PDFs are read into AttachmentFileByteArray rather than copied.
        /// Its return values follow the same rules, including true after a logged exception.
        /// </summary>
        public bool WriteDocumentArrayInFile(DocumentItem p_objDocumentItem, out PreviewAttachmentsDetails p_attachmnetDetails)
        {
            string filename = string.Empty;
            string extention = string.Empty;
            string attachmentFilePath = string.Empty;
            p_attachmnetDetails = null;
            try
            {
                DeletePreviewFiles();

                if (p_objDocumentItem != null)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    // FileExtension is assigned before validation, so a rejected item still
                    // returns details that carry its extension.
                    p_attachmnetDetails.FileExtension = extention = Path.GetExtension(p_objDocumentItem.FileName);
                    if (string.IsNullOrEmpty(p_objDocumentItem.FileName) ||
                        string.IsNullOrEmpty(extention))
                    {
                        return false;
                    }
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    // The lookup uses the upper-cased extension with its dot, for example ".DOCX".
                    if (!(MessageClass.m_objSupportedPrevieFileExtention.Contains(extention.ToUpper())))
                    {
                        return false;
                    }
                    filename = "Attachment" + extention;
                    string strNewFilePath = string.Empty;
                    try
                    {
                        attachmentFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath, filename);

                        // Reached when a leftover file occupies "Attachment" plus the extension;
                        // the copy goes to the next free numbered name.
                        if (File.Exists(attachmentFilePath))
                        {
                            try
                            {
                                string p_strfilename = filename.Substring(0, filename.LastIndexOf("."));
                                string f_strOldFilePath = attachmentFilePath.Substring(0, attachmentFilePath.LastIndexOf("\\"));
                                f_strOldFilePath += "\\";
                                if (extention.ToLower().Equals(".eml"))
                                {
                                    extention = ".mht";
                                }
                                CalCulateFileNameAndExtention(ref p_strfilename, ref extention, f_strOldFilePath, ref strNewFilePath);
                                if (extention.ToLower().Equals(".pdf"))
                                {
                                    p_attachmnetDetails.IsPDFFile = true;
                                    p_attachmnetDetails.AttachmentFileByteArray = File.ReadAllBytes(p_objDocumentItem.FilePath);
                                }
                                else{
                                    // File.Copy is called without overwrite, which is why a free
                                    // name from the search is needed. m_FileCreated is called only
                                    // after the copy succeeds.
                                    File.Copy(p_objDocumentItem.FilePath, strNewFilePath);
                                    m_FileCreated(strNewFilePath);
                                }
                                attachmentFilePath = strNewFilePath;
                            }
                            catch
                            {
                                // A failed read or copy is not logged. The computed path is still
                                // passed to m_FileCreated, and the details keep the original path.
                                m_FileCreated(strNewFilePath);
                            }
                        }
                        else
                        {
                            try
                            {
                                if (extention.ToLower().Equals(".pdf"))
                                {
                                    p_attachmnetDetails.IsPDFFile = true;
                                    p_attachmnetDetails.AttachmentFileByteArray = File.ReadAllBytes(p_objDocumentItem.FilePath);
                                }
                                else
                                {
                                    if (extention.ToLower().Equals(".eml"))
                                    {
                                        // As with attachments, a .eml item is copied under its own
                                        // base name with .mht appended.
                                        filename = Path.GetFileNameWithoutExtension(p_objDocumentItem.FileName);
                                        filename += ".mht";
                                        attachmentFilePath = MessageClass.str_AppFilePreviewPath + "\\" + filename;
                                    }
                                    // Copying onto an existing file throws; the catch below turns
                                    // that into a false return.
                                    File.Copy(p_objDocumentItem.FilePath, attachmentFilePath);
                                    m_FileCreated(attachmentFilePath);
                                }
                            }
                            catch (Exception)
                            {
                                return false;
                            }   
                        }
                        p_attachmnetDetails.FilePath = attachmentFilePath;
                        p_attachmnetDetails.FileExtension = extention;
                        p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(attachmentFilePath);
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, " WriteDocumentArrayInFile", ex);
                    }
                }
                else{
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteDocumentArrayInFile", ex);
            }
            return true;
        }

        /// <summary>
        /// Writes the bytes to the path and reports the path through m_FileCreated. Any failure,
        /// including a null array, which File.WriteAllBytes rejects, is logged and returns false,
        /// and m_FileCreated is then not called.
        /// </summary>
        public bool WriteFile(string f_strMovedFilePath, byte[] p_byteFileArray)
        {
            try
            {
                File.WriteAllBytes(f_strMovedFilePath, p_byteFileArray);
                m_FileCreated(f_strMovedFilePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                return false;
            }
            finally
            {
                // These assignments change only the method's own parameter copies; the caller's
                // path string and array are unaffected.
                f_strMovedFilePath = string.Empty;
                p_byteFileArray = null;
            }
            return true;
        }

        /// <summary>
        /// Finds the first path in f_strOldFilePath that does not exist. It tries the plain name
        /// first and then appends 0, 1, 2 and so on before the extension. The directory must end
        /// with a backslash, because the parts are joined by plain concatenation.
        /// </summary>
        private void CalCulateFilePathForPDFExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int IncrementID = 0;
            try
            {
                string filepath = string.Empty;
                string tempfilename = p_strfilename;

                filepath = f_strOldFilePath;
                filepath = filepath + p_strfilename + p_strFileExtention;

                // Example with "dir\", "Attachment" and ".pdf": if Attachment.pdf and
                // Attachment0.pdf exist, the loop tries Attachment0.pdf, then Attachment1.pdf, and
                // stops at the first one that is missing.
                while (File.Exists(filepath))
                {
                    tempfilename = p_strfilename;
                    tempfilename += IncrementID.ToString();
                    tempfilename += p_strFileExtention;

                    filepath = f_strOldFilePath + tempfilename;
                    IncrementID = IncrementID + 1;
                }
                // Any exception is swallowed without logging, and f_newFilePath keeps the value it
                // was given.
                f_newFilePath = filepath;
            }
            catch (Exception)
            {
            }          
        }

        /// <summary>
        /// Same search as CalCulateFilePathForPDFExtention, and it is the one both write methods
        /// call. The first candidate is the unnumbered name, and numbering starts at 0, so the
        /// results run Attachment.docx, Attachment0.docx, Attachment1.docx.
        /// </summary>
        private void CalCulateFileNameAndExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int IncrementID = 0;
            try{
                string filepath = string.Empty;
                string tempfilename = p_strfilename;

                filepath = f_strOldFilePath;
                filepath = filepath + p_strfilename + p_strFileExtention;

                // The loop checks existence only. A file created between this check and the later
                // write or copy is not detected here.
                while (File.Exists(filepath))
                {
                    tempfilename = p_strfilename;
                    tempfilename += IncrementID.ToString();
                    tempfilename += p_strFileExtention;

                    filepath = f_strOldFilePath + tempfilename;
                    IncrementID++;
                }
                // On an exception this line is skipped, and the caller's path stays as passed in;
                // both callers pass an empty string.
                f_newFilePath = filepath;
            }catch(Exception){
            }            
        }

        /// <summary>
        /// Deletes the files directly inside the preview directory; Directory.GetFiles without a
        /// SearchOption does not descend into subfolders. A missing directory is not an error.
        /// </summary>
        internal void DeletePreviewFiles()
        {
            try
            {
                if (Directory.Exists(MessageClass.str_AppFilePreviewPath))
                {
                    string[] arrFilesPaths = Directory.GetFiles(MessageClass.str_AppFilePreviewPath, "*.*");
                    DeleteFiles(arrFilesPaths);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeletePreviewFiles", ex);
            }
        }

        /// <summary>
        /// Deletes one file if it exists; failures are logged and not rethrown.
        /// </summary>
        internal void DeleteFile(string FilePath)
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFile", ex);
            }
        }

        /// <summary>
        /// Deletes each non-null path. A file that cannot be deleted is skipped silently so that
        /// the rest are still attempted, which is how leftover files reach the renaming branches of
        /// the write methods.
        /// </summary>
        internal void DeleteFiles(string[] FilesPaths)
        {
            try
            {
                if (FilesPaths != null && FilesPaths.Length > 0)
                {
                    for (var i = 0; i < FilesPaths.Length; i++)
                    {
                        try
                        {
                            if (FilesPaths[i] != null)
                            {
                                File.Delete(FilesPaths[i]);
                            }
                        }
                        catch (Exception)
                        {
                            /*
                             * Directly catch 
                             * No Logging needed
                             */
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFiles", ex);
            }
        }

        #endregion

    }
}
