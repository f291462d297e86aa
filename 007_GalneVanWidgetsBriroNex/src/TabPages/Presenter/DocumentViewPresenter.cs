/*
 * Builds the attachment grid for a mail-like object, reading its Attachments and Subject
 * properties through reflection. InitViewDetails loads the extension-to-category map, gets an
 * empty grid with columns from Common, then hands it to insertRows. Before its loop, insertRows
 * rebuilds the category/icon table from the decrypted XML file. For each attachment it picks a
 * name, size and extension, maps the extension to a category (falling back to "other"), and reads
 * that category's icon bytes from disk. Errors are logged and swallowed, so callers get null or a
 * partly filled grid instead of an exception.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter class for the document (attachment) view.
    /// </summary>
    internal class DocumentViewPresenter : ViewPresenter
    {
        #region Private Class Variables

        /// <summary>
        /// Class label passed as the first argument to every LogError call in this class.
        /// </summary>
        private const string CLASS_NAME = "DocumentHexViewPresenter";
        /// <summary>
        /// Lookup of category to icon file path, with string columns Category, IconPath and
        /// ImageIndex. insertRows rebuilds it on every call, and GetCategoryIconImage queries it.
        /// </summary>
        private DataTable m_dtCategoryAndIcon = null;
        /// <summary>
        /// Map from lower-cased extension to category name, filled by
        /// Common.LoadFileExtensionsAndTheirCategory in InitViewDetails. insertRows reads it, so it
        /// must be loaded before rows are inserted.
        /// </summary>
        private Dictionary<string, string> m_objExtWithCategory = null;
        
        #endregion
        
        #region Method [InitViewDetails()]
        /// <summary>
        /// Get the informations about document
        /// </summary>
        /// <param name="p_objectToView">Passed class object as an input</param>
        /// <returns>Grid holding the attachment rows</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // Variable Declarations
            SysDataGridView l_objGridView = null;
            // Reflection runs on p_objectToView before the null check below, so a null input or a
            // missing Attachments property throws here. The exception is logged and null is
            // returned.
            ArrayList objAttachments = null;

            try
            {
                // Getting the attachment list from the passed object
                objAttachments = (ArrayList)p_objectToView.GetType().GetProperty("Attachments").GetValue(p_objectToView, null);

                // Check for non null and non zero records in the list
                if (p_objectToView != null && objAttachments != null && objAttachments.Count > 0)
                {
                    // The grid is only created when there is at least one attachment; with an
                    // empty or null list the method returns null, not an empty grid.
                    GalneVan.Widgets.BriroNex.Infrastructure.Common common = new Infrastructure.Common();
                    common.LoadFileExtensionsAndTheirCategory(ref m_objExtWithCategory);
                    l_objGridView = common.AddColumnsToAttachmentViewTabDataGrid();
                    // insertRows fills the grid in place through the ref parameter, so its return
                    // value is not needed here.
                    insertRows(p_objectToView, ref l_objGridView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Clearing the parameter only drops this method's local reference; the caller's
                // object is untouched.
                p_objectToView = null;
            }
            return l_objGridView;
        }

        /// <summary>
        /// Insert the rows into datasgragrid view.
        /// </summary>
        /// <param name="ItemObj">Mail oibject or attachment object</param>
        /// <param name="sysDGV">Left grid object</param>
        private SysDataGridView insertRows(object ItemObj, ref SysDataGridView sysDGV)
        {
            // Variable Declarations 
            string strMethodName = "insertRows";
            string strFileName = null;
            string strExtension = null;
            int intSize = 0;
            string strMainMailSubject = null;
            ArrayList objAttachments = null;
            byte[] bIcon = null;

            try
            {
                //Fetching attachment details
                Type type = ItemObj.GetType();
                objAttachments = (ArrayList)type.GetProperty("Attachments").GetValue(ItemObj, null);
                // The parent mail's subject is copied into every row; Convert.ToString turns a
                // null subject into an empty string.
                strMainMailSubject = Convert.ToString(type.GetProperty("Subject").GetValue(ItemObj, null));
                
                //Checking for attachment count
                if (objAttachments != null && objAttachments.Count > 0)
                {
                    #region FOR LOOP
                    // A failure on one attachment is caught inside the loop, so later attachments
                    // are still added.
                    Attachment objAttachment = null;

                    // Loading the icon and category base on the file extenion
                    GetBlankCategoryIconDataTable();

                    // Must follow GetBlankCategoryIconDataTable, because loading adds rows to the
                    // table that call creates. Building a fresh table first keeps repeated calls
                    // from piling up duplicate rows.
                    LoadAttachmentCategoryAndIcon(MessageClass.m_AttachIconPathXML);

                    for (int count = 0; count < objAttachments.Count; count++)
                    {
                        try
                        {
                            // An element that is not an Attachment throws on this cast. Only that
                            // item is skipped and logged.
                            objAttachment = (Attachment)objAttachments[count];

                            //Fomatting the size of attachment
                            intSize = (objAttachment.FileSize == 0) ? 1 : objAttachment.FileSize;

                            //Fectching the File-Name
                            strFileName = objAttachment.FileName;

                            //fetcing details if attachment is embedded file
                            if (objAttachment.IsEmbeded)
                            {
                                //Initializing file name
                                strFileName = InitializeFileName(strFileName, false);

                                #region MAIL Type of Embedded Attachment
                                Mail objEmbeddedMessage = null;
                                // The runtime type name is compared in lower case, so only an
                                // object whose exact type is the Mail class is handled here.
                                // Subclasses and other item types keep the attachment's own name
                                // and size.
                                if (objAttachment.EmbeddedMessage != null && objAttachment.EmbeddedMessage.GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                                {
                                    objEmbeddedMessage = (Mail)objAttachment.EmbeddedMessage;
                                }
                                if (objEmbeddedMessage != null)
                                {
                                    // An embedded mail with no file name takes its subject as the
                                    // name, cleaned and given ".eml". If the subject is also
                                    // empty, the name stays empty.
                                    if (string.IsNullOrEmpty(strFileName))
                                    {
                                        strFileName = objEmbeddedMessage.Subject;
                                        strFileName = InitializeFileName(strFileName, false);
                                    }
                                    //Fomatting the size of attachment
                                    intSize = (objEmbeddedMessage.Size == 0) ? 1 : objEmbeddedMessage.Size;
                                    //Set object null
                                    objEmbeddedMessage = null;
                                }
                                
                                #endregion
                            }
                            //Fetching the extension details
                            strExtension = GetExtensionForEmbededFile(objAttachment.IsEmbeded, objAttachment.Extension);

                            //Loading category and icon path based on extension
                            if (string.IsNullOrEmpty(strExtension) || m_objExtWithCategory.ContainsKey(strExtension.ToLower()) == false)
                            {
                                // An unknown or missing extension is shown as "other", so it
                                // shares the icon of the "other" entry when the map has one.
                                strExtension = "other";
                            }
                            //Initializing icon path
                            if (m_objExtWithCategory.ContainsKey(strExtension.ToLower()))
                            {
                                // The map gives the category name, and GetCategoryIconImage reads
                                // that category's icon file into bytes for the icon cell.
                                bIcon = GetCategoryIconImage(m_objExtWithCategory[strExtension.ToLower()]);
                            }

                            //Adding rows to gridview
                            int l_rowIndex = sysDGV.Rows.Add();
                            // Rows.Add() returns the new row's index. Each cell is then set by the
                            // column names that Common defined, starting with the selection
                            // checkbox unchecked.
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SELECT_ALL].Value = false;
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Value = bIcon;
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value = strFileName;
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].Value = strMainMailSubject;
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.EXTENSION].Value = strExtension;
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].Value = "";
                            // Integer division gives kilobytes, with a minimum of 1. For example,
                            // 500 bytes gives 0, shown as 1; 5000 bytes gives 4.
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].Value = (intSize / 1024 == 0) ? 1 : intSize / 1024;
                            // Stores the owning item's id and, in the next cell, the whole
                            // attachment id, so a row can later be resolved back to its item.
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID.m_objItemID;
                            sysDGV.Rows[l_rowIndex].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID;
                        }
                        catch (Exception ex)
                        {
                            // If the failure comes after Rows.Add, the row stays in the grid with
                            // only some cells set.
                            MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
                        }
                        finally
                        {
                            objAttachment = null;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }

            return sysDGV;
        }
        #endregion

        #region Method [GetItems()]
        /// <summary>
        /// Requests the item for the given attachment id.
        /// </summary>
        /// <param name="p_objAttachID">Attachment id</param>
        /// <returns>Requested item</returns>
        internal object GetItems(object p_objAttachID)
        {
            string strMethodName = "GetItems";
            object objItem = null;
            try
            {
                // Delegates to m_OnRequestItem with the attachment id. Any exception it raises is
                // logged and null is returned.
                objItem = m_OnRequestItem(p_objAttachID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
            return objItem;
        }
        #endregion

        #region Method [GetCategoryIconImage()]
        /// <summary>
        /// Get icon image.
        /// </summary>
        /// <param name="Category">Category</param>
        /// <returns>byte[]</returns>
        internal byte[] GetCategoryIconImage(string Category)
        {
            byte[] l_ImageBytes = null;
            try
            {
                // Single quotes are doubled so the name is valid inside a DataTable filter
                // literal. For example, O'Neil becomes O''Neil. A null category throws here; the
                // error is logged and null is returned.
                DataRow[] l_CategoryRows = m_dtCategoryAndIcon.Select("Category='" + Category.Replace("'", "''") + "'");
                // No row for the category means no icon, and the method returns null.
                if (l_CategoryRows != null && l_CategoryRows.Length != 0 && l_CategoryRows[0] != null)
                {
                    // Only the first matching row is used, and the icon file is read from disk on
                    // every call. A missing file throws, which is logged, and null is returned.
                    l_ImageBytes = System.IO.File.ReadAllBytes(Convert.ToString(l_CategoryRows[0]["IconPath"]));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetCategoryIconImage", ex);
            }

            return l_ImageBytes;
        }
        #endregion

        #region Method [LoadAttachmentCategoryAndIcon()]
        /// <summary>
        /// Load the attachments category and icon from XML
        /// </summary>
        /// <param name="CategoryXmlFilePath">XML FilePath</param>
        internal void LoadAttachmentCategoryAndIcon(String CategoryXmlFilePath)
        {
            XmlNodeList l_CategoryElements = null;
            try
            {
                // A missing file raises an exception that the outer catch logs, so the table
                // simply stays empty.
                if (File.Exists(CategoryXmlFilePath))
                {
                    // The file holds protected XML that FileProtection decrypts to text. An empty
                    // result loads nothing, and no error is logged.
                    string strDecryptMsg = new FileProtection().DecryptXMLFile(CategoryXmlFilePath);
                    if (!string.IsNullOrEmpty(strDecryptMsg))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(strDecryptMsg);
                        // GetElementsByTagName finds Category elements at any depth in the
                        // document, not only top-level ones.
                        l_CategoryElements = doc.GetElementsByTagName("Category");

                        if (l_CategoryElements == null || l_CategoryElements.Count == 0)
                        {
                            throw new Exception("Tag Category could not be found in Category Xml File");
                        }

                        //Add all the categories in data table
                        foreach (XmlNode l_CategoryElement in l_CategoryElements)
                        {
                            // Errors are caught for each category, so a category with a missing
                            // attribute is skipped and the rest still load.
                            try
                            {
                                // A Category element with no child nodes adds no row at all.
                                if (l_CategoryElement.HasChildNodes)
                                {
                                    foreach (XmlNode l_ElementNode in l_CategoryElement.ChildNodes)
                                    {
                                        // A Sub_Category child adds a row from its own display
                                        // name and Icon attribute. Any other child node adds a row
                                        // from the parent category's attributes, so duplicates are
                                        // possible, but GetCategoryIconImage only uses the first
                                        // match.
                                        if (l_ElementNode.Name == MessageClass.Attachment.Sub_Category)
                                        {
                                            // The row layout is positional: lower-cased display
                                            // name, icon path, then null for ImageIndex. The icon
                                            // path is the executing assembly's folder plus
                                            // "\Images\" plus the Icon attribute.
                                            m_dtCategoryAndIcon.Rows.Add(new object[] { l_ElementNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value.ToLower(),
                                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images\\" +
                                    l_ElementNode.Attributes["Icon"].Value,null});
                                        }
                                        else
                                        {
                                            m_dtCategoryAndIcon.Rows.Add(new object[] { l_CategoryElement.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value.ToLower(),
                                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images\\" +
                                    l_CategoryElement.Attributes["Icon"].Value,null});
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon[foreach]", ex);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Attachment category and icon file could not be found at location '" + CategoryXmlFilePath + "'");
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon", ex);
            }
            finally
            {
                // Only clears the local list reference.
                l_CategoryElements = null;
            }
        }
        #endregion

        #region Method [GetBlankCategoryIconDataTable()]
        /// <summary>
        /// Get blank data table
        /// </summary>
        internal void GetBlankCategoryIconDataTable()
        {
            try
            {
            // Replaces any earlier table, discarding the rows it held.
            m_dtCategoryAndIcon = new DataTable();
            // The column order Category, IconPath, ImageIndex must match the positional object
            // arrays added in LoadAttachmentCategoryAndIcon.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Category";
            m_dtCategoryAndIcon.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "IconPath";
            m_dtCategoryAndIcon.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "ImageIndex";
            m_dtCategoryAndIcon.Columns.Add(column);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetBlankCategoryIconDataTable", ex);
            }
        }
        #endregion

        #region Method [InitializeFileName()]
        /// <summary>
        /// Removes invalid characters from Filename(if any)
        /// </summary>
        /// <param name="FileName">File Name</param>
        /// <param name="CheckForExtensionInFileName">Check for extension in Filename</param>
        /// <returns>string</returns>
        private static string InitializeFileName(string FileName, bool CheckForExtensionInFileName)
        {
            try
            {
                // A null or empty name is returned as is, without ".eml".
                if (!string.IsNullOrEmpty(FileName))
                {
                    // Invalid characters are replaced and the name is capped at 250 characters
                    // before ".eml" is added, so the result can be up to 254 characters.
                    FileName = RemoveInvalidCharsFromFileName(FileName);
                    FileName = FileName.TrimEnd('\0');
                    string strFileExtension = null;
                    // With true, an existing extension is swapped for ".eml", so "memo.txt"
                    // becomes "memo.eml". A name with no extension falls through to the append
                    // below.
                    if (CheckForExtensionInFileName)
                    {
                        strFileExtension = Path.GetExtension(FileName);
                        if (!string.IsNullOrEmpty(strFileExtension))
                        {
                            FileName = Path.GetFileNameWithoutExtension(FileName);
                            FileName = FileName + ".eml";
                        }
                    }
                    else
                    { strFileExtension = null; }
                    // Reached with a null extension whenever the flag is false, so ".eml" is
                    // appended to the whole name.
                    if (string.IsNullOrEmpty(strFileExtension))
                    {
                        FileName = FileName + ".eml";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitializeFileName", ex);
            }
            return FileName;
        }
        /// <summary>
        /// Removes invalid characters from Filename(if any)
        /// </summary>
        /// <param name="filename">File Name</param>
        /// <returns>string</returns>
        public static string RemoveInvalidCharsFromFileName(string filename)
        {
            string l_FileName = filename;
            try
            {
                // Every character that Path reports as invalid in file names becomes '_'; for
                // example, "a:b" becomes "a_b" on Windows. A null input throws on Replace, is
                // logged, and null is returned.
                char[] invalidFileChars = Path.GetInvalidFileNameChars();

                //Replace invalid characters with '_'
                foreach (char invalidChar in invalidFileChars)
                {
                    l_FileName = l_FileName.Replace(invalidChar, '_');
                }
                // Names longer than 250 characters keep only their first 250.
                if (l_FileName.Length > 250)
                {
                    l_FileName = l_FileName.Substring(0, 250);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RemoveInvalidCharsFromFileName", ex);
            }
            return l_FileName;
        }
        #endregion

        #region Method [GetExtensionForEmbededFile()]
        /// <summary>
        /// Gets the Extension for Embedded attachments
        /// if the Attachment extension is empty because there is no attachment name provided in Parent Mail
        /// </summary>
        /// <param name="Embeded">Is Embedded</param>
        /// <param name="Extension">File Extension</param>
        /// <returns>File extension</returns>
        private static string GetExtensionForEmbededFile(bool Embeded, string Extension)
        {
            try
            {
                // For embedded if there is no Name so as consider .eml file extension
                if (Embeded && string.IsNullOrEmpty(Extension))
                {
                    // Only embedded attachments get the default. A non-embedded attachment with an
                    // empty extension keeps it empty, which insertRows then shows as "other".
                    Extension = ".eml";
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionForEmbededFile", ex);
            }
            return Extension;
        }
        #endregion

    }
}
