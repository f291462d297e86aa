/*
 * Fills a grid with one row per attachment of a mail-like item, showing a category icon, a cleaned
 * name, the subject, the extension and a size. InitViewDetails reads the item's Attachments list
 * by reflection, loads the extension-to-category map and the grid columns through Common, and
 * hands the grid to insertRows. For each call, insertRows first rebuilds m_dtCategoryAndIcon from
 * the encrypted category XML. It then works out each attachment's display name and extension, maps
 * the extension to a category, and maps the category to icon bytes read from disk. GetItems
 * forwards an attachment ID to the base class's m_OnRequestItem handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Widgets.BriroNex.Infrastructure;
using static GalneVan.MessageClass;
using Attachment = TORTEZA.SysMessagingItems.Attachment;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class AttachmentViewPresenter : ViewPresenter
    {
        static string CLASS_NAME = "HexViewPresenter";
        /// <summary>
        /// Category-to-icon-path table. On every insertRows call it is recreated by
        /// GetBlankCategoryIconDataTable and then filled by LoadAttachmentCategoryAndIcon, in that
        /// order.
        /// </summary>
        DataTable m_dtCategoryAndIcon = null;
        /// <summary>
        /// Map from extension to category name. It is passed by ref to
        /// LoadFileExtensionsAndTheirCategory so that call can assign it, and insertRows looks it
        /// up with a lower-cased extension.
        /// </summary>
        Dictionary<string, string> m_objExtWithCategory = null;

        public AttachmentViewPresenter()
        {
            try
            {
                // Overwrites the static name with the runtime type name. Because the field is
                // static, the value is shared by all instances and by the static helpers' log
                // calls.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excep);
            }
        }

        internal override object InitViewDetails(object p_objectToView)
        {
            GalneVan.Tools.SysDataGridView.SysDataGridView dgvAttachments = null;
            ArrayList arrAttachments = null;
            try
            {
                // Attachments is read by reflection, so any object with an ArrayList property of
                // that name can be shown. A missing property or a null argument throws, is logged,
                // and leads to null being returned.
                arrAttachments = (ArrayList)p_objectToView.GetType().GetProperty("Attachments").GetValue(p_objectToView, null);
                // An empty or null list leaves dgvAttachments null, so callers get null rather
                // than an empty grid.
                if (p_objectToView != null && arrAttachments != null && arrAttachments.Count > 0)
                {
                    Common objCommon = new Common();
                    objCommon.LoadFileExtensionsAndTheirCategory(ref m_objExtWithCategory);
                    dgvAttachments = objCommon.AddColumnsToAttachmentViewTabDataGrid();
                    // The grid is filled in place through the ref parameter. insertRows reads
                    // Attachments and Subject again from the same object.
                    insertRows(p_objectToView, ref  dgvAttachments);
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excep);
            }
            finally
            {
                p_objectToView = null;
            }
            return dgvAttachments;
        }

        private GalneVan.Tools.SysDataGridView.SysDataGridView insertRows(object ItemObj,
                                    ref GalneVan.Tools.SysDataGridView.SysDataGridView sysDGV)
        {
            string strfuncName = "insertRows";
            string fileName = null;
            string strExtenstion = null;
            int intAttchmentSize = 0;
            string mailSubject = null;
            ArrayList arrAttachments = null;
            byte[] attChmentIcon = null;
            try
            {
                Type tItemType = ItemObj.GetType();
                arrAttachments = (ArrayList)tItemType.GetProperty("Attachments").GetValue(ItemObj, null);
                mailSubject = Convert.ToString(tItemType.GetProperty("Subject").GetValue(ItemObj, null));

                Attachment objAttachment = null;
                if (arrAttachments != null && arrAttachments.Count > 0)
                {
                    // The table must exist before loading, because LoadAttachmentCategoryAndIcon
                    // adds rows to it; rebuilding it here also drops rows from an earlier call.
                    GetBlankCategoryIconDataTable();

                    LoadAttachmentCategoryAndIcon(MessageClass.m_AttachIconPathXML);

                    for (int i = 0; i < arrAttachments.Count; i++)
                    {
                        // Each attachment is handled in its own try block, so a failure on one is
                        // logged and the remaining attachments still get rows.
                        try
                        {
                            objAttachment = (Attachment)arrAttachments[i];
                            // A zero size is raised to 1 byte, so the kilobyte figure below never
                            // shows 0.
                            intAttchmentSize = objAttachment.FileSize == 0 ? 1 : objAttachment.FileSize;
                            fileName = objAttachment.FileName;
                            // Each character that is invalid in a file name becomes '_', so
                            // "a/b:c.txt" becomes "a_b_c.txt". The null-conditional keeps a null
                            // FileName null.
                            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                            {
                                fileName = fileName?.Replace(c, '_');
                            }

                            // Embedded items get an .eml name when their name has no extension.
                            // Names that already have an extension pass through InitializeFileName
                            // and only have invalid characters replaced and trailing NUL
                            // characters trimmed.
                            if (objAttachment.IsEmbeded)
                            {
                                if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
                                {
                                    fileName = InitializeFileName(fileName, false);
                                }
                                else
                                {
                                    fileName = InitializeFileName(fileName, true);
                                }

                                Mail objMail = null;
                                // The embedded message is treated as a Mail only when its runtime
                                // type name matches exactly, ignoring case. Other message types
                                // keep the attachment's own name and size.
                                if (objAttachment.EmbeddedMessage != null &&
                                    objAttachment.EmbeddedMessage.GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                                {
                                    objMail = (Mail)objAttachment.EmbeddedMessage;
                                }

                                if (objMail != null)
                                {
                                    // With no usable name, the embedded mail's subject becomes the
                                    // name, so subject "Invoice" gives "Invoice.eml"; an empty or
                                    // null subject is left as it is.
                                    if (string.IsNullOrEmpty(fileName))
                                    {
                                        fileName = objMail.Subject;
                                        fileName = InitializeFileName(fileName, false);
                                    }

                                    // The embedded mail's size replaces the attachment's size. If
                                    // the mail's size is 0, the attachment's FileSize is used when
                                    // it is above 1, and 1 is used otherwise.
                                    intAttchmentSize = objMail.Size == 0 ? 1 : objMail.Size;
                                    if (intAttchmentSize == 1 && objMail.Size == 0 && objAttachment.FileSize > 1)
                                        intAttchmentSize = objAttachment.FileSize;

                                    objMail = null;
                                }
                            }

                            // The extension comes from the attachment's Extension property, not
                            // from fileName. Embedded items without one are given ".eml".
                            strExtenstion = GetExtensionForEmbededFile(objAttachment.IsEmbeded, objAttachment.Extension);

                            // Empty extensions and extensions that are absent from the category
                            // map both collapse to "other".
                            if (String.IsNullOrEmpty(strExtenstion))
                            {
                                strExtenstion = "other";
                            }
                            else if (m_objExtWithCategory.ContainsKey(strExtenstion.ToLower()) == false)
                            {
                                strExtenstion = "other";
                            }

                            // The icon is looked up only when the final extension is a key in the
                            // map.
                            if (m_objExtWithCategory.ContainsKey(strExtenstion.ToLower()))
                            {
                                attChmentIcon = GetCategoryIconImage(m_objExtWithCategory[strExtenstion.ToLower()]);
                            }

                            // Cells are addressed by the names in constants.AttachmentsDTCols, so
                            // those names have to exist among the columns created by
                            // AddColumnsToAttachmentViewTabDataGrid.
                            int l_rowIndex = sysDGV.Rows.Add();
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.SELECT_ALL].Value = false;

                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.ATTACHMENT_ICON].Value = attChmentIcon;
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.ATTACHMENT_NAME].Value = fileName;
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.MAIL_SUBJECT].Value = mailSubject;
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.EXTENSION].Value = strExtenstion;
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.SOURCE_FILE_NAME].Value = "";
                            // Size is shown in whole kilobytes with a floor of 1: 3000 bytes gives
                            // 2, and 800 bytes gives 0 and so 1.
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.ATTACHMENT_SIZE].Value = (intAttchmentSize / 1024 == 0) ? 1 : intAttchmentSize / 1024;
                            // The row stores the item ID held inside the attachment's ID and the
                            // ID object itself, alongside the displayed values, rather than the
                            // attachment object.
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID.m_objItemID;
                            sysDGV.Rows[l_rowIndex].Cells[constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID;
                            objAttachment = null;
                        }
                        catch (Exception excep)
                        {
                            MainUserControl.LogError(CLASS_NAME, strfuncName, excep);
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, strfuncName, excep);
            }
            return sysDGV;
        }

        internal object GetItems(object p_objAttachID)
        {
            string strfuncName = "GetItems";
            object objAttach = null;
            try
            {
                // Forwards the ID unchanged to the base class's m_OnRequestItem handler. If that
                // handler throws, the error is logged and null is returned.
                objAttach = m_OnRequestItem(p_objAttachID);
            }

            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, strfuncName, excep);
            }
            return objAttach;
        }

        internal byte[] GetCategoryIconImage(string Category)
        {
            byte[] byteFileArray = null;
            try
            {
                // Single quotes are doubled because the category is placed inside a DataTable
                // filter expression. A null category is matched as an empty string.
                DataRow[] objCategoryAndIcon = m_dtCategoryAndIcon.Select("Category='" + (Category ?? string.Empty).Replace("'", "''") + "'");

                if (objCategoryAndIcon != null && objCategoryAndIcon.Length > 0)
                {
                    if (objCategoryAndIcon[0] != null)
                    {
                        // Only the first matching row is used, and its icon file is read from disk
                        // on every call. A missing file throws, is logged, and null is returned.
                        byteFileArray = File.ReadAllBytes(Convert.ToString(objCategoryAndIcon[0]["IconPath"]));
                    }
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "GetCategoryIconImage", excep);
            }
            return byteFileArray;
        }

        internal void LoadAttachmentCategoryAndIcon(string CategoryXmlFilePath)
        {
            try
            {
                // A missing file throws to the outer catch, which logs it and leaves the table
                // without rows.
                if (System.IO.File.Exists(CategoryXmlFilePath))
                {
                    // FileProtection decrypts the file to XML text before parsing. Empty text
                    // leaves the table empty without raising an error.
                    string XmlData = new FileProtection().DecryptXMLFile(CategoryXmlFilePath);

                    if (!string.IsNullOrEmpty(XmlData))
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(XmlData);

                        // GetElementsByTagName matches Category elements at any depth in the
                        // document.
                        XmlNodeList childNodeList = xmlDocument.GetElementsByTagName("Category");

                        if (childNodeList == null || childNodeList.Count == 0)
                        {
                            throw new Exception("Tag Category could not be found in Category Xml File");
                        }
                        foreach (XmlNode childNode in childNodeList)
                        {
                            // A missing attribute throws inside this try, so the rest of that
                            // Category's children are skipped while later Category elements are
                            // still read.
                            try
                            {
                                // A Category element without child nodes adds no row.
                                if (childNode.HasChildNodes)
                                {
                                    foreach (XmlNode subChildNode in childNode.ChildNodes)
                                    {
                                        // Each child adds one row. A Sub_Category child uses its
                                        // own attributes, and any other child uses the parent
                                        // Category's attributes. Names are lower-cased, and icon
                                        // paths point into the Images folder beside the executing
                                        // assembly.
                                        if (subChildNode.Name == MessageClass.Attachment.Sub_Category)
                                        {
                                            // Values are positional: category, icon path, and then
                                            // null for ImageIndex, matching the column order set
                                            // up in GetBlankCategoryIconDataTable.
                                            m_dtCategoryAndIcon.Rows.Add(new object[]
                                            {
                                                subChildNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value.ToLower(),
                                                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Images\\" + subChildNode.Attributes["Icon"].Value,null
                                            });
                                        }
                                        else
                                        {
                                            m_dtCategoryAndIcon.Rows.Add(new object[]
                                            {
                                                childNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value.ToLower(),
                                                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Images\\" + childNode.Attributes["Icon"].Value,null
                                            });
                                        }
                                    }
                                }
                            }
                            catch (Exception excep)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon[foreach]", excep);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Attachment category and icon file could not be found at location '" + CategoryXmlFilePath + "'");
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon", excep);
            }
        }

        internal void GetBlankCategoryIconDataTable()
        {
            try
            {
                // A new table replaces any earlier one and discards its rows. All three columns
                // are strings.
                m_dtCategoryAndIcon = new DataTable();
                DataColumn dtCol = new DataColumn();
                dtCol.DataType = System.Type.GetType("System.String");
                dtCol.ColumnName = "Category";
                m_dtCategoryAndIcon.Columns.Add(dtCol);

                dtCol = new DataColumn();
                dtCol.DataType = System.Type.GetType("System.String");
                dtCol.ColumnName = "IconPath";
                m_dtCategoryAndIcon.Columns.Add(dtCol);

                dtCol = new DataColumn();
                dtCol.DataType = System.Type.GetType("System.String");
                dtCol.ColumnName = "ImageIndex";
                m_dtCategoryAndIcon.Columns.Add(dtCol);
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "GetBlankCategoryIconDataTable", excep);
            }
        }

        private static string InitializeFileName(string FileName, bool CheckForExtensionInFileName)
        {
            try
            {
                // A null or empty name is returned unchanged, with no extension added.
                if (!string.IsNullOrEmpty(FileName))
                {
                    // This step also truncates the name to 250 characters, before trailing NUL
                    // characters are trimmed.
                    FileName = RemoveInvalidCharsFromFileName(FileName);
                    FileName = FileName.TrimEnd(new char[] { '\0' });
                    string FileExtension = null;
                    // When the check is requested, a name that already has an extension is kept,
                    // so "scan.pdf" stays "scan.pdf". With false, ".eml" is always appended, so
                    // "Meeting notes" becomes "Meeting notes.eml".
                    if (CheckForExtensionInFileName)
                    {
                        FileExtension = Path.GetExtension(FileName);
                        if (string.IsNullOrEmpty(FileExtension))
                        {
                            FileName = Path.GetFileNameWithoutExtension(FileName);
                            FileName += ".eml";
                        }
                    }
                    else
                    {
                        FileExtension = null;
                    }
                    if (string.IsNullOrEmpty(FileExtension))
                    {
                        FileName += ".eml";
                    }
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitializeFileName", excep);
            }
            return FileName;
        }

        public static string RemoveInvalidCharsFromFileName(string filename)
        {
            string sanitisedNameAll = filename;
            try
            {
                // Each invalid file-name character is replaced by '_'. A null input throws here,
                // is logged, and null is returned.
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    sanitisedNameAll = sanitisedNameAll.Replace(c, '_');
                }

                // Names longer than 250 characters keep only their first 250, so a 300-character
                // name loses its last 50, extension included.
                if (sanitisedNameAll.Length > 250)
                {
                    sanitisedNameAll = sanitisedNameAll.Substring(0, 250);
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "RemoveInvalidCharsFromFileName", excep);
            }

            return sanitisedNameAll;
        }

        private static string GetExtensionForEmbededFile(bool Embeded, string Extension)
        {
            try
            {
                // Only embedded items with no extension get ".eml". Every other value, including
                // null for items that are not embedded, is returned as given.
                if (Embeded && string.IsNullOrEmpty(Extension))
                {
                    Extension = ".eml";
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionForEmbededFile", excep);
            }
            return Extension;
        }
    }
}
