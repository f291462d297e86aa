using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// Defines column for DocumentFolder_Table.
    /// </summary>
    public class DocumentFolderInfo
    {
        /// <summary>
        /// Name of table.
        /// </summary>
        public const string TableName = "DocumentFolder_Table";

        /// <summary>
        /// Field: Specifies id for table.
        /// </summary>
        [Custom(true, typeof(Int32))]
        public const string ID = "ID";

        /// <summary>
        /// Field: Specifies unique folder id.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FolderID = "FolderID";

        /// <summary>
        /// Field: Specifies node number of the folder.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FolderNodeNumber = "FolderNodeNumber";

        /// <summary>
        /// Field: Specifies unique id of the mail box.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MailBoxUniqueId = "MailBoxUniqueId";

        /// <summary>
        /// Field: Specifies mail box name.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MailboxName = "MailboxName";

        /// <summary>
        /// Field: Specifies folder name.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FolderName = "FolderName";

        /// <summary>
        /// Field: Specifies folder path.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FolderPath = "FolderPath";

        /// <summary>
        /// Field: If true then folder deleted.
        /// </summary>
        [Custom(false, typeof(Boolean))]
        public const string Deleted = "Deleted";

        /// <summary>
        /// Field: Specifies node number of the parent folder. If folder is in PST Extract then its parent
        /// will be "ROOT" else it will be parent FolderID.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ParentFolderId = "ParentFolderId";

        /// <summary>
        /// Field: Specifies type of folder eg: Mailbox Folder, Mail Folder.
        /// </summary>
        [Custom(false, typeof(Int32))]
        public const string FolderType = "FolderType";

        /// <summary>
        /// Field: Specifies mailboxid
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MailBoxId = "MailBoxId";

        /// <summary>
        /// Field: Specifies readerid
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ReaderId = "ReaderId";

        /// <summary>
        /// Field: Specifies unique id of the folder.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string UniqueFolderId = "UniqueFolderId";

        /// <summary>
        /// Field: Specifies item count.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ItemCount = "ItemCount";

    }
}
