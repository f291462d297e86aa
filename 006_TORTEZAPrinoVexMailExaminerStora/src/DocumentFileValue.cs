using System;
using System.Linq;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// Values of the columns in the document file table.
    /// </summary>
    public class DocumentFileValue
    {
        /// <summary>
        /// Field: Specifies unique file Id..
        /// </summary>
        [Property(DocumentFileInfo.ID)]
        internal int ID 
        { 
            // No setter: m_ID is internal, so only code in this assembly fills it. A new instance
            // reads 0 until that happens.
            get 
            {
                return m_ID;
            }
        }

        /// <summary>
        /// Field: Checks=For SelectAll
        /// </summary>
        [Property(DocumentFileInfo.Select_All)]
        public string Select_All
        {
            // The flag is kept as text. A fresh instance holds an empty string here, not null.
            get { return isSelect; }
            set { isSelect = value; }
        }

        /// <summary>
        /// Field: Checks=For BookMark
        /// </summary>
        [Property(DocumentFileInfo.IsBookmark)]
        public string IsBookmark
        {
            get { return isBookmark; }
            set { isBookmark = value; }
        }
        
        /// <summary>
        /// Field: Checks=For Duplicate
        /// </summary>
        [Property(DocumentFileInfo.IsDuplicate)]
        public string IsDuplicate
        {
            // Mapped to the column "IsDup". The property name and the column name differ, so
            // search by the DocumentFileInfo constant, not by the property name.
            get { return m_IsDuplicate; }
            set { m_IsDuplicate = value; }
        }

        /// <summary>
        /// Field: Checks=For Privilege
        /// </summary>
        [Property(DocumentFileInfo.IsPrivilege)]
        public string IsPrivilege
        {
            get { return m_IsPrivilege; }
            set { m_IsPrivilege = value; }
        }

        /// <summary>
        /// Field: Checks=For commet of Bookmark
        /// </summary>
        [Property(DocumentFileInfo.IsCommitBook)]
        public string IsCommitBookmark
        {
            // The property name differs from the column constant (IsCommitBook). The mapping comes
            // only from the attribute, so renaming the property does not rename the column.
            get { return m_IsCommitBook; }
            set { m_IsCommitBook = value; }
        }

        /// <summary>
        /// Field: Checks=For commet of Privilege
        /// </summary>
        [Property(DocumentFileInfo.IsCommitPriv)]
        public string IsCommitPrivilege
        {
            // Mapped through IsCommitPriv. The property name is spelled out while the column name
            // is not.
            get { return m_IsCommitPriv; }
            set { m_IsCommitPriv = value; }
        }

        /// <summary>
        /// Field: Checks=For Commited Folder
        /// </summary>
        [Property(DocumentFileInfo.IsCommit)]
        public string IsCommit
        {
            get { return isCommit; }
            set { isCommit = value; }
        }

        /// <summary>
        /// Field: Specifies unique file Id..
        /// </summary>
        [Property(DocumentFileInfo.FileID)]
        public string FileID
        {
            get { return fileID; }
            set { fileID = value; }
        }

        /// <summary>
        /// Field: Specifies extension eg: jpg.
        /// </summary>
        [Property(DocumentFileInfo.Extension)]
        public string Extension
        {
            get { return m_Extension; }
            set { m_Extension = value; }
        }

        /// <summary>
        /// Field: Specifies file type eg: Text or Document
        /// </summary>
        [Property(DocumentFileInfo.Category)]
        public string Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        /// <summary>
        /// Field: Specifies which files are part of the folder
        /// </summary>
        [Property(DocumentFileInfo.FileNodeNumber)]
        public string FileNodeNumber
        {
            get { return fileNodeNumber; }
            set { fileNodeNumber = value; }
        }

        /// <summary>
        /// Field: If true then file deleted, else not.
        /// </summary>
        [Property(DocumentFileInfo.Deleted)]
        public string IsDeleted
        {
            // Mapped to the column "Deleted". The property name carries an "Is" prefix that the
            // column lacks.
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        /// <summary>
        /// Field: Specifies file path.
        /// </summary>
        [Property(DocumentFileInfo.FilePath)]
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// Field: Specifies file name eg MS Office document.
        /// </summary>
        [Property(DocumentFileInfo.FileName)]
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Field: Specifies node number of the parent folder.
        /// </summary>
        [Property(DocumentFileInfo.ParentFolderId)]
        public string ParentFolderId
        {
            get { return parentFolderId; }
            set { parentFolderId = value; }
        }

        /// <summary>
        /// Field: Specifies folder path
        /// </summary>
        [Property(DocumentFileInfo.FolderPath)]
        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        /// <summary>
        /// Field: Specifies unique reader id
        /// </summary>
        [Property(DocumentFileInfo.ReaderId)]
        public string ReaderId
        {
            get { return readerID; }
            set { readerID = value; }
        }

        /// <summary>
        /// Field: Specifies reader MD5.
        /// </summary>
        [Property(DocumentFileInfo.ReaderMD5)]
        public string ReaderMD5
        {
            get { return readerMD5; }
            set { readerMD5 = value; }
        }

        /// <summary>
        /// Field: File's id from MailDataSetInfo table. Type:Inter, PK, AutoNo, NN and NoDuplicate.
        /// Specifies relationship between MailDataSetInfo and AttachmentFileInfo tables.
        /// </summary>
        [Property(DocumentFileInfo.CompDocumentId)]
        public string CompDocumentId
        {
            // Held as a string, although the existing summary speaks of an auto-numbered key.
            get { return compDocumentId; }
            set { compDocumentId = value; }
        }

        /// <summary>
        /// File: Specifies Tags eg: Junk, Big Deal, Like the text etc
        /// </summary>
        [Property(DocumentFileInfo.TagList)]
        public string TagList
        {
            get { return m_TagList; }
            set { m_TagList = value; }
        }

        /// <summary>
        /// Field: Specifies CaseId.
        /// </summary>
        [Property(DocumentFileInfo.CaseID)]
        public string CaseId
        {
            get { return caseId; }
            set { caseId = value; }
        }

        /// <summary>
        /// Field: Specifies file's size.
        /// </summary>
        [Property(DocumentFileInfo.DocumentSize)]
        public long DocumentSize
        {
            // A new instance holds 0, which cannot be told apart from an empty file.
            get { return documentSize; }
            set { documentSize = value; }
        }

        /// <summary>
        /// Field: Specifies MD5 has of file.
        /// </summary>
        [Property(DocumentFileInfo.MD5Text)]
        public string MD5Text
        {
            get { return m_MD5Text; }
            set { m_MD5Text = value; }
        }

        /// <summary>
        /// Field: Specifies SH1 has of file.
        /// </summary>
        [Property(DocumentFileInfo.SHA1Text)]
        public string SHA1Text
        {
            get { return m_SHA1Text; }
            set { m_SHA1Text = value; }
        }

        /// <summary>
        /// Field: Specifies file source path.
        /// </summary>
        [Property(DocumentFileInfo.SourceFilePath)]
        public string SourceFilePath
        {
            get { return sourceFilePath; }
            set { sourceFilePath = value; }
        }

        /// <summary>
        /// Field: Specifies file creation date.
        /// </summary>
        [Property(DocumentFileInfo.CreatedDateTime)]
        public string CreatedDateTime
        {
            get { return createdDateTime; }
            set { createdDateTime = value; }
        }

        /// <summary>
        /// Field: Specifies file modification date.
        /// </summary>
        [Property(DocumentFileInfo.ModifiedDateTime)]
        public string ModifiedDateTime
        {
            get { return modifiedDateTime; }
            set { modifiedDateTime = value; }
        }

        /// <summary>
        /// Field: Specifies date whrn file last accessed.
        /// </summary>
        [Property(DocumentFileInfo.LastAccessDateTime)]
        public string LastAccessDateTime
        {
            get { return lastAccessedDateTime; }
            set { lastAccessedDateTime = value; }
        }

        /// <summary>
        /// Field: Specifies reviewer comments/tags eg:Review_Close, Unreviewed etc.
        /// </summary>
        [Property(DocumentFileInfo.Review_Status)]
        public string Review_Status_Document
        {
            // Mapped through DocumentFileInfo.Review_Status, whose column name is
            // "Review_Status_Document".
            get { return review_Status_Document; }
            set { review_Status_Document = value; }
        }

        /// <summary>
        /// Field: Commnet
        /// </summary>
        [Property(DocumentFileInfo.Comments)]
        public string Comments
        {
            // Mapped to the column "Comments_Document". Not set by the constructor, so it is null
            // until assigned.
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>
        /// Field: Importance
        /// </summary>
        [Property(DocumentFileInfo.Importance)]
        public string IsImportance
        {
            // Mapped to the column "Importance_Document". Starts as an empty string.
            get { return isImportance; }
            set { isImportance = value; }
        }

        /// <summary>
        /// Field: Specifies ExchangeDocument class object. No inspection
        /// type-Blob and used to store object in binary
        /// </summary>
        [Property(DocumentFileInfo.MetaDataProperties,true)]
        public object MetaDataProperties
        {
            // The second attribute argument sets TypeIsBlob. The value is typed object, so any
            // object can be assigned, and it is null on a new instance.
            get { return metaDataProperties; }
            set { metaDataProperties = value; }
        }

        /// <summary>
        /// Field: Specifies unique file Id..
        /// </summary>
        internal int m_ID;

        /// <summary>
        /// Field: Checks=For SelectAll
        /// </summary>
        internal string isSelect;

        /// <summary>
        /// Field: Checks=For BookMark
        /// </summary>
        internal string isBookmark;

        /// <summary>
        /// Field: Checks=For Commited Folder
        /// </summary>
        internal string isCommit;

        /// <summary>
        /// Field: Checks=For Importance
        /// </summary>
        internal string isImportance;

        /// <summary>
        /// Field: Checks=For Duplicate
        /// </summary>
        internal string m_IsDuplicate;

        /// <summary>
        /// Field: Checks=For Privilege
        /// </summary>
        internal string m_IsPrivilege;

        /// <summary>
        /// Field: Checks=For commet of Bookmark
        /// </summary>
        internal string m_IsCommitBook;

        /// <summary>
        /// Field: Checks=For commet of Privilege
        /// </summary>
        internal string m_IsCommitPriv;

        /// <summary>
        /// Field: Specifies unique file Id..
        /// </summary>
        internal string fileID;

        /// <summary>
        /// Field: Specifies extension eg: jpg.
        /// </summary>
        internal string m_Extension;

        /// <summary>
        /// Field: Specifies file type eg: Text or Document
        /// </summary>
        internal string m_Category;

        /// <summary>
        /// Field: Specifies which files are part of the folder
        /// </summary>
        internal string fileNodeNumber;
        
        /// <summary>
        /// Field: Specifies file name eg MS Office document.
        /// </summary>
        internal string fileName;
        
        /// <summary>
        /// Field: Specifies file path.
        /// </summary>
        internal string filePath;

        /// <summary>
        /// Field: If true then file deleted, else not.
        /// </summary>
        internal string isDeleted;
        
        /// <summary>
        /// Field: Specifies unique reader id
        /// </summary>
        internal string readerID;
        
        /// <summary>
        /// Field: Specifies node number of the parent folder.
        /// </summary>
        internal string parentFolderId;
        
        /// <summary>
        /// Field: Specifies folder path
        /// </summary>
        internal string folderPath;

        /// <summary>
        /// Field: Specifies reader MD5.
        /// </summary>
        internal string readerMD5;

        /// <summary>
        /// Field: File's id from MailDataSetInfo table. Type:Inter, PK, AutoNo, NN and NoDuplicate.
        /// Specifies relationship between MailDataSetInfo and AttachmentFileInfo tables.
        /// </summary>
        internal string compDocumentId;

        /// <summary>
        /// Field: Specifies CaseId.
        /// </summary>
        internal string caseId;

        /// <summary>
        /// Field: Specifies file's size.
        /// </summary>
        internal long documentSize;

        /// <summary>
        /// Field: Specifies MD5 has of file.
        /// </summary>
        internal string m_MD5Text;

        /// <summary>
        /// Field: Specifies SH1 has of file.
        /// </summary>
        internal string m_SHA1Text;

        /// <summary>
        /// Field: Specifies reviewer comments/tags eg:Review_Close, Unreviewed etc.
        /// </summary>
        internal string review_Status_Document;

        /// <summary>
        /// Field: Specifies file source path.
        /// </summary>
        internal string sourceFilePath;

        /// <summary>
        /// Field: Specifies file creation date.
        /// </summary>
        internal string createdDateTime;
        
        /// <summary>
        /// Field: Specifies file modification date.
        /// </summary>
        internal string modifiedDateTime;

        /// <summary>
        /// Field: Specifies date whrn file last accessed.
        /// </summary>
        internal string lastAccessedDateTime;

        /// <summary>
        /// Field: Commnet
        /// </summary>
        internal string comments;

        /// <summary>
        /// File: Specifies Tags eg: Junk, Big Deal, Like the text etc
        /// </summary>
        internal string m_TagList;

        /// <summary>
        /// Field: Specifies ExchangeDocument class object.
        /// </summary>
        internal object metaDataProperties;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DocumentFileValue()
        {
            // Only the flags, Extension, Category, IsDeleted, the two hashes and TagList start as
            // empty strings. FileID, the names, paths, dates, reader, case and parent ids,
            // Comments and MetaDataProperties stay null, and DocumentSize stays 0. Code reading a
            // fresh instance must handle both null and empty strings.
            isSelect = string.Empty;
            isBookmark = string.Empty;
            isCommit = string.Empty;
            isImportance = string.Empty;
            m_IsDuplicate = string.Empty;
            m_IsPrivilege = string.Empty;
            m_IsCommitBook = string.Empty;
            m_IsCommitPriv = string.Empty;

            m_Extension = string.Empty;
            m_Category = string.Empty;

            isDeleted = string.Empty;
            
            // The hashes start empty rather than null, so comparing them on an unfilled instance
            // does not throw.
            m_MD5Text = string.Empty;
            m_SHA1Text = string.Empty;
            
            m_TagList = string.Empty;
        }
    }
}
