/*
 * Holds one subject: its ID, case and technician IDs, subject text, the RevIDs string and creation
 * time. A new instance has IDs at 0, null strings and CreationTime at DateTime's default.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectVO
    {
        public ulong SubjectID;
        public ulong CaseID;
        public ulong TechID;

        public string Subject;
        public string RevIDs;

        public DateTime CreationTime = new DateTime();       

        public SubjectVO()
        {
            SubjectID = 0;
            CaseID = 0;
            TechID = 0;

            Subject = null;
            RevIDs = null;
        }
    }
}
