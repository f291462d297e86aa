using System;
using System.Linq;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// Mailinfo class for all the columns in the table.
    /// </summary>
    public class DocumentFileInfo
    {
        /// <summary>
        /// Field: Specifies unique file Id..
        /// </summary>
        [Custom(true, typeof(Int32))]
        public const string ID = "ID";

        /// <summary>
        /// Field: Specifies unique file Id..
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FileID = "FileID";

        /// <summary>
        /// Field: Checks=For BookMark
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IsBookmark = "IsBookmark";

        /// <summary>
        /// Field: Checks=For Commited Folder
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IsCommit = "IsCommit";

        /// <summary>
        /// Field: Checks=For SelectAll
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string Select_All = "Select_All";

        /// <summary>
        /// Field: Checks=For Duplicate
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IsDuplicate = "IsDup";

        /// <summary>
        /// Field: Checks=For Privilege
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IsPrivilege = "IsPrivilege";

        /// <summary>
        /// Field: Checks=For commet of Bookmark
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IsCommitBook = "IsCommitBook";

        /// <summary>
        /// Field: Checks=For commet of Privilege
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IsCommitPriv = "IsCommitPriv";

        /// <summary>
        /// Field: Specifies which files are part of the folder
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FileNodeNumber = "FileNodeNumber";

        /// <summary>
        /// Field: Specifies file name eg MS Office document.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FileName = "FileName";

        /// <summary>
        /// Field: Specifies file creation date.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string CreatedDateTime = "CreatedDateTime";

        /// <summary>
        /// Field: Specifies date whrn file last accessed.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string LastAccessDateTime = "LastAccessDateTime";

        /// <summary>
        /// Field: Specifies file modification date.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ModifiedDateTime = "ModifiedDateTime";

        /// <summary>
        /// Field: Specifies file source path.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string SourceFilePath = "SourceFilePath";

        /// <summary>
        /// Field: Specifies file path.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FilePath = "FilePath";

        /// <summary>
        /// Field: Specifies file's size.
        /// </summary>
        [Custom(false, typeof(double))]
        public const string DocumentSize = "DocumentSize";

        /// <summary>
        /// Field: Specifies MD5 has of file.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";

        /// <summary>
        /// Field: Specifies SH1 has of file.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string SHA1Text = "SHA1Text";

        /// <summary>
        /// Field: Specifies reviewer comments/tags eg:Review_Close, Unreviewed etc.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string Review_Status = "Review_Status_Document";

        /// <summary>
        /// Field: Commnet
        /// </summary>
        [Custom(false, typeof(string))]
        public const string Comments = "Comments_Document";

        /// <summary>
        /// Field: Importance
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string Importance = "Importance_Document";

        /// <summary>
        /// Field: File's id from MailDataSetInfo table. Type:Inter, PK, AutoNo, NN and NoDuplicate.
        /// Specifies relationship between MailDataSetInfo and AttachmentFileInfo tables.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string CompDocumentId = "CompDocumentId";

        /// <summary>
        /// Field: Specifies extension eg: jpg.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string Extension = "Extension";

        /// <summary>
        /// Field: Specifies file type eg: Text or Document
        /// </summary>
        [Custom(false, typeof(string))]
        public const string Category = "Category";

        /// <summary>
        /// Field: If true then file deleted, else not.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string Deleted = "Deleted";

        /// <summary>
        /// Field: Specifies node number of the parent folder.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ParentFolderId = "ParentFolderId";

        /// <summary>
        /// Field: Specifies folder path
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FolderPath = "FolderPath";

        /// <summary>
        /// Field: Specifies unique reader id
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ReaderId = "ReaderId";

        /// <summary>
        /// Field: Specifies reader MD5.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ReaderMD5 = "ReaderMD5";

        /// <summary>
        /// Field: Specifies CaseId.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";

        /// <summary>
        /// Field: Specifies ExchangeDocument class object.
        /// </summary>
        [Custom(false, typeof(Object))]
        public const string MetaDataProperties = "MetaDataProperties";

        /// <summary>
        /// File: Specifies Tags eg: Junk, Big Deal, Like the text etc
        /// </summary>
        [Custom(false, typeof(string))]
        public const string TagList = "TagList";

        /// <summary>
        /// The string value, not the constant's name, is the column name. IsDuplicate maps to
        /// "IsDup", Review_Status to "Review_Status_Document", Comments to "Comments_Document" and
        /// Importance to "Importance_Document". Changing one of these strings changes the column
        /// that every mapped property reads and writes.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string TagDescription = "TagDescription";
    }
}
