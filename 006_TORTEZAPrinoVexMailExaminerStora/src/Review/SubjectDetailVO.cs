/*
 * Holds the details of one mail item within a subject: its IDs, size, unique ID, subject line,
 * sender, recipients, item type, attachment flag, and sent, received and item timestamps. The
 * fields mirror SubjectDetailsTBL's column list but carry no attributes.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectDetailVO
    {
        public ulong ItemID;
        public ulong SubjectID;
        public ulong MailSize;

        public string UniqueID;
        public string MailSubject;
        public string FromAddr;
        public string ToAddr;
        public string ItemType;
        
        public bool HasAttach;
        
        public DateTime SentOn;
        public DateTime ReceivedOn;
        public DateTime ItemTimeStamp;

        /// <summary>
        /// The constructor sets the numbers to 0, the strings to null and HasAttach to false. The
        /// three DateTime fields keep DateTime's default value.
        /// </summary>
        public SubjectDetailVO()
        {
            ItemID = 0;
            SubjectID = 0;
            MailSize = 0;
            UniqueID = null;
            MailSubject = null;
            FromAddr = null;
            ToAddr = null;
            ItemType = null;
            HasAttach = false;
        }
    }
}
