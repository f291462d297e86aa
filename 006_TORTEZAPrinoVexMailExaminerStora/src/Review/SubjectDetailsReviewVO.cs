/*
 * Holds one reviewer's flags for an item. A new instance starts marked important and unread, with
 * both IDs at 0.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectDetailsReviewVO
    {
        public ulong ItemID;
        public ulong ReviewerID;
        public bool Importance;
        public bool ItemRead;

        public SubjectDetailsReviewVO()
        {
            ItemID = 0;
            ReviewerID = 0;
            Importance = true;
            ItemRead = false;
        }
    }
}
