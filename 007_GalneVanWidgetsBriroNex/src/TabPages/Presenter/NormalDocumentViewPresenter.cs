/*
 * Prepares a document attachment for preview. It clears the preview folder, writes the
 * attachment's bytes there under a generated name (or keeps PDF bytes in memory), and reports
 * whether the written file is an Office document that the registered Office application can open.
 * InitViewDetails is the entry point and hands the attachment to WriteAttachmentArrayInFile, which
 * calls DeletePreviewFiles first, then WriteFile, and finally CheckIsOfficeFile on the resulting
 * path. CheckIsOfficeFile combines an extension table with the Office version read from the
 * registry App Paths keys, and stores the detected versions in the static OFFICEINSTALLED, which
 * every instance shares. Most methods catch their own exceptions, log them through
 * MainUserControl.LogError and return a fallback value instead of throwing.
 */
using TORTEZA.SysMessagingItems;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class NormalDocumentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Detected Word, Excel and PowerPoint versions. Being static, it is shared by all
        /// instances; it stays null until CheckIsOfficeFile first passes its extension check, and
        /// it is replaced on each such call.
        /// </summary>
        internal static OfficeComponentVersion OFFICEINSTALLED;
        /// <summary>
        /// Name passed to every LogError call in this class; the constructor replaces the literal
        /// with the runtime type name, so a subclass logs under its own name.
        /// </summary>
        string CLASS_NAME = "NormalDocumentViewPresenter";
        public NormalDocumentViewPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the literal default name is kept.
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Expects p_objectToView to be an Attachment; a failed cast is logged and null is
        /// returned. Otherwise it returns the details filled by WriteAttachmentArrayInFile and
        /// discards that method's boolean result, so a caller can get a non-null object with unset
        /// fields when the write stopped early, or null when the attachment itself was null.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            Attachment attachment = null;
            PreviewAttachmentsDetails AttachmentDetails = null;
            try
            {
                attachment = (Attachment)p_objectToView;
                WriteAttachmentArrayInFile(attachment, out AttachmentDetails);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                attachment = null;

            }
            return AttachmentDetails;
        }

        #region HelperMethods

        /// <summary>
        /// Matches the extension, without its dot and ignoring case, against the same 22 extensions
        /// as the table in GetMSOfficeFileVersionAndType; for example 'C:\x\Report.DOCX' gives
        /// 'DOCX', which matches 'docx'. A null or empty path, or a path without an extension,
        /// throws inside the try, is logged, and yields false.
        /// </summary>
        private bool IsFileOfTypeMSOffice(string FilePath)
        {
            bool isOfficeFile = false;
            String[] MSOfficeExtensions = new String[] { "docx", "docm" , "dotx", "dotm"
                                                               , "xlsx", "xlsm", "xltx", "xltm", "xlsb", "xlam", "xll"
                                                               , "pptx", "pptm", "potx", "potm", "ppam", "ppsx", "ppsm"
                                                               , "doc", "xls", "csv", "ppt"
                                                               };
            try
            {
                if (string.IsNullOrEmpty(FilePath))
                {
                    throw new Exception("File Path is null.");
                }
                string FileExtention = Path.GetExtension(FilePath);

                if (string.IsNullOrEmpty(FileExtention))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }

                FileExtention = FileExtention.TrimStart('.');
                for(int i =0;i < MSOfficeExtensions.Length;i++)
                {
                    try
                    {
                        if (MSOfficeExtensions[i] != "")
                        {
                            if (MSOfficeExtensions[i].ToLower() == FileExtention.ToLower())
                            {
                                isOfficeFile = true;
                                break;
                            }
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
            return isOfficeFile;
        }

        /// <summary>
        /// Treats one of the three 2003-or-below values as a request for that application and finds
        /// its install folder from the App Paths registry key, checking the current user first and
        /// then the local machine. It then returns that application's 2003-or-below or
        /// 2007-or-above value, or NONE when no folder is found or the folder path has no
        /// backslash.
        /// </summary>
        private OfficeComponent GetOfficeComponentPath(OfficeComponent p_officeComponent)
        {
            string OfficeComponentPath = string.Empty;
            string ComponentExecutableName = string.Empty;
            try
            {
                // Any other input leaves the executable name empty, and the final switch then
                // falls to its default, so the result is NONE.
                switch (p_officeComponent)
                {
                    case OfficeComponent.WORD2003ORBELOW:
                        ComponentExecutableName = "winword.exe";
                        break;
                    case OfficeComponent.EXCEL2003ORBELOW:
                        ComponentExecutableName = "excel.exe";
                        break;
                    case OfficeComponent.PPT2003ORBELOW:
                        ComponentExecutableName = "powerpnt.exe";
                        break;
                    default:
                        break;
                }

                RegistryKey RootKey = Registry.CurrentUser;
                try
                {
                    // The 'Path' value holds the application's folder. If the key exists but has
                    // no such value, GetValue returns null, ToString throws, and the error is
                    // logged with the path left empty.
                    RootKey = RootKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + ComponentExecutableName, false);
                    if (RootKey != null)
                    {
                        OfficeComponentPath = RootKey.GetValue("Path").ToString();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                }

                RootKey = Registry.LocalMachine;
                // The machine-wide key is consulted only when the per-user key gave no folder.
                if (string.IsNullOrEmpty(OfficeComponentPath))
                {
                    try
                    {
                        RootKey = RootKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + ComponentExecutableName, false);
                        if (RootKey != null)
                        {
                            OfficeComponentPath = RootKey.GetValue("Path").ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }
                }

                if (RootKey != null)
                    RootKey.Close();
            }
            catch (Exception)
            {
                // An unexpected error anywhere above reports no Office component.
                return OfficeComponent.NONE;
            }

            if (!string.IsNullOrEmpty(OfficeComponentPath))
            {
                string OfficeProduct = string.Empty;
                int OfficeVerion = 0;
                // Derives the version from the last folder name: 'C:\Program Files\Microsoft
                // Office\Office12\' is trimmed so that it ends in 'Office12', and the last two
                // characters of that segment give 12.
                OfficeComponentPath = OfficeComponentPath.TrimEnd('\\');
                if (OfficeComponentPath.LastIndexOf('\\') != -1)
                {
                    OfficeProduct = OfficeComponentPath.Substring(OfficeComponentPath.LastIndexOf('\\'));
                    OfficeProduct = OfficeProduct.Trim('\\');
                    // A folder named just 'Office' is treated as version 11.
                    if (OfficeProduct.ToUpper() == "OFFICE")
                        OfficeProduct = "11";
                    try
                    {
                        // A last segment shorter than two characters, or ending in non-digits (the
                        // conversion throws and is logged), leaves the version at 0, which then
                        // maps to the 2003-or-below value.
                        if (OfficeProduct.Length >= 2)
                        {
                            OfficeProduct = OfficeProduct.Substring(OfficeProduct.Length - 2);
                            OfficeVerion = Convert.ToInt32(OfficeProduct);
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "GetOfficeComponentPath", ex);
                    }

                    // Version 12 or higher maps to the 2007-or-above value of the same
                    // application; for example 16 gives WORD2007ORABOVE for a Word request, while
                    // 11 keeps WORD2003ORBELOW.
                    switch (p_officeComponent)
                    {
                        case OfficeComponent.WORD2003ORBELOW:
                            if (OfficeVerion >= 12)
                            {
                                return OfficeComponent.WORD2007ORABOVE;
                            }
                            else
                            {
                                return OfficeComponent.WORD2003ORBELOW;
                            }

                        case OfficeComponent.EXCEL2003ORBELOW:
                            if (OfficeVerion >= 12)
                            {
                                return OfficeComponent.EXCEL2007ORABOVE;
                            }
                            else
                            {
                                return OfficeComponent.EXCEL2003ORBELOW;
                            }

                        case OfficeComponent.PPT2003ORBELOW:
                            if (OfficeVerion >= 12)
                            {
                                return OfficeComponent.PPT2007ORABOVE;
                            }
                            else
                            {
                                return OfficeComponent.PPT2003ORBELOW;
                            }

                        default:
                            break;
                    }
                }
            }
            return OfficeComponent.NONE;
        }

        /// <summary>
        /// Application family of a file extension, used by CheckIsOfficeFile to pick which detected
        /// installation to compare against.
        /// </summary>
        internal enum MSOfficeFileType
        {
            Word,
            Powerpoint,
            Excel,
            None
        }
        /// <summary>
        /// Table entry pairing an extension with its application family and its format era
        /// (2003-or-below or 2007-or-above); the only constructor overwrites the EXCEL2007ORABOVE
        /// default on every instance.
        /// </summary>
        internal class MSOfficeFileDetails
        {
            internal MSOfficeFileType FileType;
            internal string extension = string.Empty;
            internal  OfficeComponent OfficeVersion = OfficeComponent.EXCEL2007ORABOVE;
            internal MSOfficeFileDetails(string ext, MSOfficeFileType filetype, OfficeComponent officeVer)
            {
                this.extension = ext;
                this.FileType = filetype;
                this.OfficeVersion = officeVer;
            }
        }

        /// <summary>
        /// Holds the result of GetOfficeComponentPath for Word, Excel and PowerPoint; each field is
        /// NONE or one of that application's two era values.
        /// </summary>
        internal class OfficeComponentVersion
        {
            internal OfficeComponent word;
            internal OfficeComponent excel;
            internal OfficeComponent ppt;
            internal OfficeComponentVersion(OfficeComponent word, OfficeComponent excel, OfficeComponent ppt)
            {
                this.word = word;
                this.excel = excel;
                this.ppt = ppt;
            }
        }
        /// <summary>
        /// NONE means no installation was found or no application matched; each other value names
        /// an application and whether its detected version is 12 or newer (2007-or-above) or older.
        /// </summary>
        internal enum OfficeComponent
        {
            NONE,
            WORD2003ORBELOW,
            WORD2007ORABOVE,
            EXCEL2003ORBELOW,
            EXCEL2007ORABOVE,
            PPT2003ORBELOW,
            PPT2007ORABOVE
        }

        /// <summary>
        /// Returns the table entry for the path's extension, or null for an unknown extension, a
        /// null or empty path, or a path without an extension; the table is rebuilt on every call.
        /// For 'Budget.XLSB' the key 'xlsb' yields Excel with EXCEL2007ORABOVE, while 'data.csv'
        /// yields Excel with EXCEL2003ORBELOW. Errors are logged under the name
        /// isMSOfficeFileOfVersion2007.
        /// </summary>
        public MSOfficeFileDetails GetMSOfficeFileVersionAndType(string FilePath)
        {
            Dictionary<string, MSOfficeFileDetails> MSOfficeExtensions = new Dictionary<string, MSOfficeFileDetails>();
            MSOfficeFileDetails mSOfficeFileDetails =null;

            try
            {
                MSOfficeExtensions.Add("docx", new MSOfficeFileDetails("docx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOfficeExtensions.Add("docm", new MSOfficeFileDetails("docm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOfficeExtensions.Add("dotx", new MSOfficeFileDetails("dotx", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOfficeExtensions.Add("dotm", new MSOfficeFileDetails("dotm", MSOfficeFileType.Word, OfficeComponent.WORD2007ORABOVE));
                MSOfficeExtensions.Add("xlsx", new MSOfficeFileDetails("xlsx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("xlsm", new MSOfficeFileDetails("xlsm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("xltx", new MSOfficeFileDetails("xltx", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("xltm", new MSOfficeFileDetails("xltm", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("xlsb", new MSOfficeFileDetails("xlsb", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("xlam", new MSOfficeFileDetails("xlam", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("xll", new MSOfficeFileDetails("xll", MSOfficeFileType.Excel, OfficeComponent.EXCEL2007ORABOVE));
                MSOfficeExtensions.Add("pptx", new MSOfficeFileDetails("pptx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("pptm", new MSOfficeFileDetails("pptm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("potx", new MSOfficeFileDetails("potx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("potm", new MSOfficeFileDetails("potm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("ppam", new MSOfficeFileDetails("ppam", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("ppsx", new MSOfficeFileDetails("ppsx", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("ppsm", new MSOfficeFileDetails("ppsm", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2007ORABOVE));
                MSOfficeExtensions.Add("doc", new MSOfficeFileDetails("doc", MSOfficeFileType.Word, OfficeComponent.WORD2003ORBELOW));
                MSOfficeExtensions.Add("ppt", new MSOfficeFileDetails("ppt", MSOfficeFileType.Powerpoint, OfficeComponent.PPT2003ORBELOW));
                MSOfficeExtensions.Add("csv", new MSOfficeFileDetails("csv", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
                MSOfficeExtensions.Add("xls", new MSOfficeFileDetails("xls", MSOfficeFileType.Excel, OfficeComponent.EXCEL2003ORBELOW));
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
                string FileExtention = Path.GetExtension(FilePath);

                if (string.IsNullOrEmpty(FileExtention))
                {
                    throw new Exception("Invalid File. File does not have any extension");
                }

                FileExtention = FileExtention.TrimStart('.');
                // All table keys are lower case, so lower-casing the extension makes the lookup
                // ignore case.
                if (MSOfficeExtensions.ContainsKey(FileExtention.ToLower()))
                {
                    mSOfficeFileDetails = MSOfficeExtensions[FileExtention.ToLower()];
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "isMSOfficeFileOfVersion2007", ex);
            }
            return mSOfficeFileDetails;
        }

        /// <summary>
        /// Returns false in three cases: the extension is not an Office extension, the file's
        /// application has no detected installation, or the file uses the newer format while only a
        /// 2003-or-below installation is found. Older-format files are accepted with either
        /// installation. Example: a .docx with Word found under Office11 gives false, the same file
        /// with Office16 gives true, and a .doc gives true in both cases.
        /// </summary>
        internal bool CheckIsOfficeFile(string p_filePath)
        {
            try
            {
                if (IsFileOfTypeMSOffice(p_filePath))
                {
                    bool AppSupported = false;
                    bool AttachTypeSupported = false;
                    bool presentInit = false;
                    MSOfficeFileDetails officeFile = null;

                    // Probes the registry for all three applications on every call, refreshing the
                    // static OFFICEINSTALLED before the file is classified.
                    OFFICEINSTALLED = new OfficeComponentVersion( GetOfficeComponentPath(OfficeComponent.WORD2003ORBELOW),
                                                                  GetOfficeComponentPath(OfficeComponent.EXCEL2003ORBELOW)
                                                                , GetOfficeComponentPath(OfficeComponent.PPT2003ORBELOW));
                    officeFile = GetMSOfficeFileVersionAndType(p_filePath);
                    if (officeFile != null)
                    {
                        if (officeFile.FileType == MSOfficeFileType.Word)
                        {
                            if (OFFICEINSTALLED.word != OfficeComponent.NONE)
                            {
                                if (OFFICEINSTALLED.word == OfficeComponent.WORD2007ORABOVE)
                                {
                                    AppSupported = true;
                                }
                                // Word entries in the table are only WORD2007ORABOVE or
                                // WORD2003ORBELOW, so one of these two branches is taken.
                                if (officeFile.OfficeVersion == OfficeComponent.WORD2007ORABOVE)
                                {
                                    return AppSupported;
                                }
                                else if (officeFile.OfficeVersion == OfficeComponent.WORD2003ORBELOW)
                                {
                                    // Both branches return true, so an older-format file is
                                    // accepted whatever era of Word was detected.
                                    if (AppSupported)
                                    {
                                        return true;
                                    }
                                    else if (!AppSupported)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (officeFile.FileType == MSOfficeFileType.Excel)
                        {
                            if (OFFICEINSTALLED.excel != OfficeComponent.NONE)
                            {
                                if (OFFICEINSTALLED.excel == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    AttachTypeSupported = true;
                                }
                                // Excel follows the Word rules, with an explicit false for any
                                // other era value.
                                if (officeFile.OfficeVersion == OfficeComponent.EXCEL2007ORABOVE)
                                {
                                    return AttachTypeSupported;
                                }
                                else if (officeFile.OfficeVersion == OfficeComponent.EXCEL2003ORBELOW)
                                {
                                    if (AttachTypeSupported)
                                    {
                                        return true;
                                    }
                                    else if (!AttachTypeSupported)
                                    {
                                        return true;
                                    }
                                    else
                                    {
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
                                return false;
                            }
                        }
                        else if (officeFile.FileType == MSOfficeFileType.Powerpoint)
                        {
                            // PowerPoint follows the same rules as Word.
                            if (OFFICEINSTALLED.ppt != OfficeComponent.NONE)
                            {
                                if (OFFICEINSTALLED.ppt == OfficeComponent.PPT2007ORABOVE)
                                {
                                    presentInit = true;
                                }
                                if (officeFile.OfficeVersion == OfficeComponent.PPT2007ORABOVE)
                                {
                                    return presentInit;
                                }
                                else if (officeFile.OfficeVersion == OfficeComponent.PPT2003ORBELOW)
                                {
                                    if (presentInit)
                                    {
                                        return true;
                                    }
                                    else if (!presentInit)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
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
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsOfficeFile", ex);
            }
            // Reached after a logged exception, or whenever no branch above returned; an error
            // during the check therefore reports the file as an Office file.
            return true;
        }

        /// <summary>
        /// Takes a document attachment, clears old preview files and writes the attachment to the preview folder.
        /// </summary>
        /// <param name="p_objAttachmentobj"></param>
        /// <param name="p_attachmnetDetails"></param>
        public bool WriteAttachmentArrayInFile(Attachment p_objAttachmentobj, out PreviewAttachmentsDetails p_attachmnetDetails)
        {

            // Returns false when the attachment is null, has no usable extension, has an extension
            // outside the supported preview list, is embedded, or cannot be written; otherwise it
            // returns true, including after an exception logged by the outer catches. The details
            // object is created as soon as the attachment is non-null, so it can be non-null even
            // when false is returned.
            string strPreviewFileName = string.Empty;
            string strAttachmentOrignalExtension = string.Empty;

            string strNewMovedFile = string.Empty;
            bool bIsEmbedded = false;
            p_attachmnetDetails = null;
            try
            {
                // Clears the preview folder before anything is written, so only the current
                // attachment's file is expected there; a file left behind sends the flow into the
                // renaming path below.
                DeletePreviewFiles();
                if (p_objAttachmentobj != null)
                {
                    p_attachmnetDetails = new PreviewAttachmentsDetails();
                    strAttachmentOrignalExtension = p_objAttachmentobj.Extension;
                    // When the file name or the extension is empty, the extension is taken from
                    // Attachment_Path instead, but only if the attachment also has a byte array;
                    // for example, an Attachment_Path of 'C:\tmp\a.xlsx' gives '.xlsx'. An
                    // attachment with an extension but no file name also goes through this branch.
                    if (string.IsNullOrEmpty(p_objAttachmentobj.FileName) || string.IsNullOrEmpty(p_objAttachmentobj.Extension))
                    {
                        if (p_objAttachmentobj.AsArray != null && !string.IsNullOrEmpty(p_objAttachmentobj.Attachment_Path))
                        {
                            strAttachmentOrignalExtension = Path.GetExtension(p_objAttachmentobj.Attachment_Path);
                        }
                        else
                        {
                            return false;
                        }
                        if (string.IsNullOrEmpty(strAttachmentOrignalExtension))
                        {
                            return false;
                        }
                    }
                    // The supported-extension list is filled lazily on first use.
                    if (MessageClass.m_objSupportedPrevieFileExtention == null)
                    {
                        MessageClass.AddSupportedExtension();
                    }
                    if (!MessageClass.m_objSupportedPrevieFileExtention.Contains((strAttachmentOrignalExtension.ToUpper())))
                    {
                        return false;
                    }
                    bIsEmbedded = p_objAttachmentobj.IsEmbeded;
                    // Fixed preview name built from the extension; for example '.docx' gives
                    // 'Attachment.docx'.
                    strPreviewFileName = "Attachment" + strAttachmentOrignalExtension;
                    // An attachment with neither a byte array nor the embedded flag skips this
                    // block, and the method returns true with an otherwise empty details object.
                    if ((p_objAttachmentobj.AsArray != null || strAttachmentOrignalExtension.ToUpper() == (".eml")) | bIsEmbedded)
                    {
                        string strFileName = string.Empty;
                        try
                        {
                            // Embedded attachments are not written; they end at the else branch
                            // below with false.
                            if (!bIsEmbedded)
                            {
                                strNewMovedFile = Path.Combine(MessageClass.str_AppFilePreviewPath, strPreviewFileName);
                                // A leftover 'Attachment' file that DeletePreviewFiles could not
                                // remove leads to a numbered name instead of overwriting that
                                // file.
                                if (File.Exists(strNewMovedFile))
                                {

                                    try
                                    {
                                        // Splits off the base name 'Attachment' and the folder
                                        // with a trailing backslash, because
                                        // CalCulateFileNameAndExtention concatenates its parts
                                        // directly.
                                        string strFName = strPreviewFileName.Substring(0, strPreviewFileName.LastIndexOf("."));
                                        string strFPath = strNewMovedFile.Substring(0, strNewMovedFile.LastIndexOf("\\"));
                                        strFPath += "\\";
                                        // An .eml attachment is stored with the .mht extension,
                                        // and that changed extension is also what ends up in
                                        // FileExtension.
                                        if (strAttachmentOrignalExtension.ToLower().Equals(".eml"))
                                        {
                                            strAttachmentOrignalExtension = ".mht";
                                        }
                                        CalCulateFileNameAndExtention(ref strFName, ref strAttachmentOrignalExtension, strFPath, ref strFileName);
                                        // PDF bytes are kept in memory for the viewer instead of
                                        // being written; FilePath is still set to the computed
                                        // name.
                                        if (strAttachmentOrignalExtension.ToLower().Equals(".pdf"))
                                        {
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                            if(!WriteFile(strFileName, p_objAttachmentobj.AsArray))
                                            {
                                                return false;
                                            }
                                        }
                                        strNewMovedFile = strFileName;
                                    }
                                    catch (Exception)
                                    {
                                        // On failure the computed name is still passed to
                                        // m_FileCreated, and processing continues on to fill the
                                        // details.
                                        m_FileCreated(strFileName);
                                    }
                                }
                                else
                                {
                                    try
                                    {

                                        if (strAttachmentOrignalExtension.ToLower().Equals(".pdf"))
                                        {
                                            p_attachmnetDetails.IsPDFFile = true;
                                            p_attachmnetDetails.AttachmentFileByteArray = p_objAttachmentobj.AsArray;
                                        }
                                        else
                                        {
                                            if (strAttachmentOrignalExtension.ToLower().Equals(".eml"))
                                            {
                                                // An .eml attachment is named after its original
                                                // file name with .mht instead of 'Attachment.eml';
                                                // for example, 'Offer.eml' becomes 'Offer.mht' in
                                                // the preview folder.
                                                strPreviewFileName = Path.GetFileNameWithoutExtension(p_objAttachmentobj.FileName);
                                                strPreviewFileName += ".mht";
                                                strNewMovedFile = MessageClass.str_AppFilePreviewPath + "\\" + strPreviewFileName;
                                            }
                                            if(!WriteFile(strNewMovedFile, p_objAttachmentobj.AsArray))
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
                            }
                            else
                            {
                                return false;
                            }

                            // The recorded path is where the file was written or, for a PDF, the
                            // name that would have been used. IsOfficeFile comes from that path's
                            // extension and the detected Office versions, so a PDF path gives
                            // false.
                            p_attachmnetDetails.FilePath = strNewMovedFile;
                            p_attachmnetDetails.FileExtension = strAttachmentOrignalExtension;
                            p_attachmnetDetails.IsOfficeFile = CheckIsOfficeFile(strNewMovedFile);
                        }
                        catch (Exception e)
                        {
                            MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", e);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", e);
            }
            return true;
        }


        /// <summary>
        /// Writes the bytes, replacing any existing file, then raises m_FileCreated with the path.
        /// Any failure, including a null array or path, is logged and returns false without the
        /// notification; an exception from the notification also returns false even though the file
        /// was written.
        /// </summary>
        public bool WriteFile(string f_strMovedFilePath, byte[] p_byteFileArray)
        {
            try
            {
                File.WriteAllBytes(f_strMovedFilePath, p_byteFileArray);
                // Key Action Raise 
                m_FileCreated(f_strMovedFilePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " WriteAttachmentArrayInFile", ex);
                return false;
            }
            finally
            {
                f_strMovedFilePath = string.Empty;

                p_byteFileArray = null;
            }
            
            return true;
        }

        /// <summary>
        /// Finds the first free file name in f_strOldFilePath, which must end with a separator
        /// because the parts are concatenated directly: 'Attachment.pdf' is tried first, then
        /// 'Attachment0.pdf', 'Attachment1.pdf' and so on. Only f_newFilePath is assigned; the name
        /// and extension refs are left unchanged, and on an exception f_newFilePath keeps its
        /// incoming value.
        /// </summary>
        private void CalCulateFilePathForPDFExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int iCount = 0;
            try
            {
                string strUpated = string.Empty;
                string strModify = p_strfilename;

                strUpated = f_strOldFilePath;
                strUpated += p_strfilename + p_strFileExtention;
                while (true)
                {
                    if (File.Exists(strUpated) == true)
                    {
                        strModify = p_strfilename;
                        strModify += iCount.ToString();
                        strModify += p_strFileExtention;
                        strUpated = f_strOldFilePath + strModify;
                        iCount++;
                    }
                    else
                    {
                        break;
                    }

                }
                f_newFilePath = strUpated;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Performs the same search as CalCulateFilePathForPDFExtention: with 'Attachment.docx' and
        /// 'Attachment0.docx' present, the result is the folder plus 'Attachment1.docx'. The loop
        /// ends only when a free name is found.
        /// </summary>
        private void CalCulateFileNameAndExtention(ref string p_strfilename, ref string p_strFileExtention, string f_strOldFilePath, ref string f_newFilePath)
        {
            int iCount = 0;
            try
            {
                string strUpated = string.Empty;
                string strModify = p_strfilename;

                strUpated = f_strOldFilePath;
                strUpated += p_strfilename + p_strFileExtention;
                while (true)
                {
                    if (File.Exists(strUpated) == true)
                    {
                        strModify = p_strfilename;
                        strModify += iCount.ToString();
                        strModify += p_strFileExtention;
                        strUpated = f_strOldFilePath + strModify;
                        iCount++;
                    }
                    else
                    {
                        break;
                    }
                }
                f_newFilePath = strUpated;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the files directly inside the preview folder without searching subfolders; a
        /// missing folder leaves nothing to do.
        /// </summary>
        internal void DeletePreviewFiles()
        {
            try
            {
                if (Directory.Exists(MessageClass.str_AppFilePreviewPath))
                {
                    string[] filesForDeletion = Directory.GetFiles(MessageClass.str_AppFilePreviewPath, "*.*");
                    DeleteFiles(filesForDeletion);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeletePreviewFiles", ex);
            }
        }

        /// <summary>
        /// Deletes one file if it exists; errors such as a locked file are logged, not thrown.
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
        /// Deletes as many as it can: null entries are skipped, and a file that cannot be deleted
        /// is ignored silently so the rest are still attempted.
        /// </summary>
        internal void DeleteFiles(string[] FilesPaths)
        {
            try
            {
                if (FilesPaths != null && FilesPaths.Length > 0)
                {
                    for (int i = 0; i < FilesPaths.Length; i++)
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
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "DeleteFiles", ex);
            }
        }
    }


    #endregion

 
    /// <summary>
    /// Plain data holder with public fields; the source and destination strings start as null and
    /// the coordinates as empty strings.
    /// </summary>
    public class IPDetails
    {
        public string SourceIP = null;
        public string DestinationDomainName = null;
        public string Latitude = string.Empty;
        public string Longitude = string.Empty;
    }
}
