using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// Value of the column in the Document folder table.
    /// </summary>
    public class DocumentFolderValue
    {
        /// <summary>
        /// Field: Specifies id for table.
        /// </summary>
        [Property(DocumentFolderInfo.ID)]
        internal Int32 ID
        {
            // No setter: id is internal and is 0 on a new instance until code in this assembly
            // fills it.
            get 
            {
                return id;
            }
        }

        /// <summary>
        /// Field: Specifies unique id of the mail box.
        /// </summary>
        [Property(DocumentFolderInfo.MailBoxUniqueId)]
        public string MailboxUniqId
        {
            get { return m_MailboxUniqId; }
            set { m_MailboxUniqId = value; }
        }

        /// <summary>
        /// Field: Specifies mail box name.
        /// </summary>
        [Property(DocumentFolderInfo.MailboxName)]
        public string MailboxName
        {
            get { return m_MailboxName; }
            set { m_MailboxName = value; }
        }

        /// <summary>
        /// Field: Specifies node number of the folder.
        /// </summary>
        [Property(DocumentFolderInfo.FolderNodeNumber)]
        public string FolderNodeNumber
        {
            get { return folderNodeNumber; }
            set { folderNodeNumber = value; }
        }

        /// <summary>
        /// Field: If true then folder deleted.
        /// </summary>
        [Property(DocumentFolderInfo.Deleted)]
        public bool IsDeleted
        {
            // Held as bool, unlike the string flags of DocumentFileValue. A new instance reads
            // false.
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        /// <summary>
        /// Field: Specifies folder name.
        /// </summary>
        [Property(DocumentFolderInfo.FolderName)]
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }

        /// <summary>
        /// Field: Specifies folder path.
        /// </summary>
        [Property(DocumentFolderInfo.FolderPath)]
        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        /// <summary>
        /// Field: Specifies type of folder eg: Mailbox Folder, Mail Folder.
        /// </summary>
        [Property(DocumentFolderInfo.FolderType)]
        public Int32 FolderType
        {
            // Held as an int and set to 0 by the constructor.
            get { return m_FolderType; }
            set { m_FolderType = value; }
        }

        /// <summary>
        /// Field: Specifies unique folder id.
        /// </summary>
        [Property(DocumentFolderInfo.FolderID)]
        public string FolderId
        {
            get { return m_FolderId; }
            set { m_FolderId = value; }
        }

        /// <summary>
        /// Field: Specifies mailboxid
        /// </summary>
        [Property(DocumentFolderInfo.MailBoxId)]
        public string MailBoxId
        {
            get { return m_MailBoxId; }
            set { m_MailBoxId = value; }
        }

        /// <summary>
        /// Field: Specifies node number of the parent folder. If folder is in PST Extract then its parent
        /// will be "ROOT" else it will be parent FolderID.
        /// </summary>
        [Property(DocumentFolderInfo.ParentFolderId)]
        public string ParentFolderId
        {
            // Not set by the constructor, so it is null until assigned.
            get { return parentFolderId; }
            set { parentFolderId = value; }
        }

        /// <summary>
        /// Field: Specifies readerid
        /// </summary>
        [Property(DocumentFolderInfo.ReaderId)]
        public string ReaderId
        {
            get { return readerID; }
            set { readerID = value; }
        }

        /// <summary>
        /// Field: Specifies unique id of the folder.
        /// </summary>
        [Property(DocumentFolderInfo.UniqueFolderId)]
        public string UniqueFolderId
        {
            get { return m_UniqueFolderId; }
            set { m_UniqueFolderId = value; }
        }

        /// <summary>
        /// Field: Specifies item count.
        /// </summary>
        [Property(DocumentFolderInfo.ItemCount)]
        public string ItemCount
        {
            // The count is kept as text. It starts as an empty string, not "0", so parse it before
            // using it as a number.
            get { return m_ItemCount; }
            set { m_ItemCount = value; }
        }

        /// <summary>
        /// Field: Specifies id for table.
        /// </summary>
        internal Int32 id;

        /// <summary>
        /// Field: Specifies unique id of the mail box.
        /// </summary>
        internal string m_MailboxUniqId;

        /// <summary>
        /// Field: Specifies mail box name.
        /// </summary>
        internal string m_MailboxName;

        /// <summary>
        /// Field: Specifies node number of the folder.
        /// </summary>
        internal string folderNodeNumber;

        /// <summary>
        /// Field: Specifies folder name.
        /// </summary>
        internal string folderName;

        /// <summary>
        /// Field: Specifies folder path.
        /// </summary>
        internal string folderPath;

        /// <summary>
        /// Field: Specifies mailboxid
        /// </summary>
        internal string m_MailBoxId;

        /// <summary>
        /// Field: Specifies type of folder eg: Mailbox Folder, Mail Folder.
        /// </summary>
        internal int m_FolderType;

        /// <summary>
        /// Field: If true then folder deleted.
        /// </summary>
        internal bool isDeleted;

        /// <summary>
        /// Field: Specifies readerid
        /// </summary>
        internal string readerID;

        /// <summary>
        /// Field: Specifies node number of the parent folder. If folder is in PST Extract then its parent
        /// will be "ROOT" else it will be parent FolderID.
        /// </summary>
        internal string parentFolderId;

        
        /// <summary>
        /// Field: Specifies unique folder id.
        /// </summary>
        internal string m_FolderId;

        /// <summary>
        /// Field: Specifies unique id of the folder.
        /// </summary>
        internal string m_UniqueFolderId;

        /// <summary>
        /// Field: Specifies item count.
        /// </summary>
        internal string m_ItemCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentFolderValue()
        {
            // Only the mailbox ids and name, the folder ids and ItemCount start as empty strings.
            // FolderNodeNumber, FolderName, FolderPath, ParentFolderId and ReaderId stay null, and
            // IsDeleted stays false.
            m_MailboxUniqId = string.Empty;
            m_MailboxName = string.Empty;
            m_MailBoxId = string.Empty;
            // Explicitly 0, the same value an int field already has.
            m_FolderType = 0;

            m_FolderId = string.Empty;
            m_UniqueFolderId = string.Empty;
            m_ItemCount = string.Empty;
        }
    }
}
