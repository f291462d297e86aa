/*
 * Holds one subject review row: its ID, subject and reviewer IDs, status text and last update
 * time. The DebuggerDisplay attribute shows these five values on one line in the debugger.
 */
using System;
using System.Diagnostics;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    [DebuggerDisplay("SubReID:{SubRevID},Sub:{SubjectID},Rev:{ReviewerID},Status:{Status},LastUpdated:{LastUpdate}")]
    public class SubjectReviewVO
    {

        public ulong SubRevID;

        public ulong SubjectID;

        public ulong ReviewerID;

        public string Status;

        public DateTime LastUpdate;

        public SubjectReviewVO()
        {
            SubRevID = 0;
            SubjectID = 0;
            ReviewerID = 0;
            Status = null;
        }
    }
}
