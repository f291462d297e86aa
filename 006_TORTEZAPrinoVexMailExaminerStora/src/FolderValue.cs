/*
 * Holds one folder record. Each property is tagged with a FolderInfo constant rather than a
 * literal, so the tags follow whatever text those constants hold. Most properties are public
 * pass-throughs to internal m_ fields. The exception is MailBoxID, which is internal, read-only
 * and reads m_ID under the ID tag. The constructor sets every string field to an empty string and
 * FolderType to zero, and leaves m_ID at its default of zero.
 */
using System;
using System.Runtime.CompilerServices;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class FolderValue
    {
        /// <summary>
        /// The property is named MailBoxID but is tagged with FolderInfo.ID and backed by m_ID. It
        /// is internal and has no setter, so only assembly code that writes m_ID directly can
        /// change the value.
        /// </summary>
        [Property(FolderInfo.ID)]
        internal Int32 MailBoxID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ID; }
        }

        /// <summary>
        /// The constructor never assigns this field, so it keeps the Int32 default of 0 until
        /// assembly code sets it.
        /// </summary>
        internal Int32 m_ID;

        /// <summary>
        /// The property is named MailboxUniqId, while its tag is FolderInfo.MailBoxUniqueId, whose
        /// text is "MailBoxUniqueId", so the property name and the tag text differ.
        /// </summary>
        [Property(FolderInfo.MailBoxUniqueId)]
        public string MailboxUniqId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MailboxUniqId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MailboxUniqId = value; }
        }

        internal String m_MailboxUniqId;

        [Property(FolderInfo.MailboxName)]
        public string MailboxName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MailboxName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MailboxName = value; }
        }

        internal String m_MailboxName;

        [Property(FolderInfo.FolderName)]
        public string FolderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_FolderName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_FolderName = value; }
        }

        internal String m_FolderName;

        [Property(FolderInfo.ParentFolderID)]
        public string ParentFolderID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ParentFolderID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ParentFolderID = value; }
        }

        internal String m_ParentFolderID;

        [Property(FolderInfo.FolderPath)]
        public string FolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_FolderPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_FolderPath = value; }
        }

        internal String m_FolderPath;

        /// <summary>
        /// FolderType is the only public int property here. It matches the typeof(int) that
        /// FolderInfo declares for this column, and the constructor starts it at 0.
        /// </summary>
        [Property(FolderInfo.FolderType)]
        public int FolderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_FolderType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_FolderType = value; }
        }

        internal int m_FolderType;

        [Property(FolderInfo.FolderId)]
        public string FolderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_FolderId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_FolderId = value; }
        }

        internal String m_FolderId;

        /// <summary>
        /// The string MailBoxId is a separate member from the internal Int32 MailBoxID above; the
        /// two names differ only in letter case, and C# treats them as distinct.
        /// </summary>
        [Property(FolderInfo.MailBoxId)]
        public string MailBoxId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MailBoxId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MailBoxId = value; }
        }

        internal String m_MailBoxId;

        [Property(FolderInfo.ReaderId)]
        public string ReaderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ReaderId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ReaderId = value; }
        }

        internal String m_ReaderId;

        [Property(FolderInfo.UniqueFolderId)]
        public string UniqueFolderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_UniqueFolderId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_UniqueFolderId = value; }
        }

        internal String m_UniqueFolderId;

        /// <summary>
        /// The value is stored as text to match the String type FolderInfo declares for ItemCount,
        /// so a new instance returns an empty string, not "0".
        /// </summary>
        [Property(FolderInfo.ItemCount)]
        public string ItemCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ItemCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ItemCount = value; }
        }

        internal String m_ItemCount;

        /// <summary>
        /// Explicitly sets m_FolderType to 0, which is already its default, and does not touch
        /// m_ID, so both int fields start at zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FolderValue()
        {
            this.m_MailboxUniqId = string.Empty;
            this.m_MailboxName = string.Empty;
            this.m_FolderName = string.Empty;
            this.m_ParentFolderID = string.Empty;
            this.m_FolderPath = string.Empty;
            this.m_FolderType = 0;
            this.m_FolderId = string.Empty;
            this.m_MailBoxId = string.Empty;
            this.m_ReaderId = string.Empty;
            this.m_UniqueFolderId = string.Empty;
            this.m_ItemCount = string.Empty;

        }
    }
}
