/*
 * Gathers the table name and the column names for folder records, and tags each column constant
 * with a Custom attribute that holds a flag and a CLR type. ID is the only column whose flag is
 * true and whose type is Int32. FolderType is declared as int, and the rest are declared as
 * String, ItemCount included. FolderValue refers to these constants in its Property tags.
 */
using System.Runtime.CompilerServices;
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class FolderInfo
    {
        /// <summary>
        /// Of the column classes in these files, FolderInfo is the only one that declares a table
        /// name.
        /// </summary>
        public const string TableName = "Folder_Table";

        [Custom(true, typeof(Int32))]
        public const string ID = "ID";

        [Custom(false, typeof(String))]
        public const string UniqueFolderId = "UniqueFolderId";

        [Custom(false, typeof(String))]
        public const string MailBoxUniqueId = "MailBoxUniqueId";

        [Custom(false, typeof(String))]
        public const string MailBoxId = "MailBoxId";

        [Custom(false, typeof(String))]
        public const string ParentFolderID = "ParentFolderID";

        [Custom(false, typeof(String))]
        public const string MailboxName = "MailboxName";

        [Custom(false, typeof(String))]
        public const string FolderName = "FolderName";

        [Custom(false, typeof(String))]
        public const string FolderPath = "FolderPath";

        [Custom(false, typeof(int))]
        public const string FolderType = "FolderType";

        [Custom(false, typeof(String))]
        public const string FolderId = "FolderId";

        [Custom(false, typeof(String))]
        public const string ReaderId = "ReaderId";

        /// <summary>
        /// ItemCount is tagged as String, which matches the string ItemCount property in
        /// FolderValue, so its value is carried as text.
        /// </summary>
        [Custom(false, typeof(String))]
        public const string ItemCount = "ItemCount";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FolderInfo()
        { }
    }
}
