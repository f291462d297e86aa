/*
 * Names the subject detail review table and a view read alongside it. The V_COL constants name
 * view columns that repeat the mail item details. The COL constants name the table's own columns:
 * item ID, reviewer ID, importance and read flag.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectDetailsReviewTBL
    {
        public const string TABLE_NAME = "TBL_SUBJECT_DETAILS_REVIEW";
        public const string VIEW_NAME = "V_SUBJECT_DETAILS_REVIEW";

        /// <summary>
        /// V_COL_ITEM_ID and COL_ITEM_ID hold the same string, ITEM_ID, in both the view and the
        /// table.
        /// </summary>
        public const string V_COL_ITEM_ID = "ITEM_ID";
        public const string V_COL_UNIQUE_ID = "UNIQUE_ID";
        public const string V_COL_SUBJECT_ID = "SUBJECT_ID";
        public const string V_COL_SENT_ON = "SENT_ON";
        public const string V_COL_MAIL_SUBJECT = "MAIL_SUBJECT";
        public const string V_COL_HAS_ATTACH = "HAS_ATTACH";
        public const string V_COL_FROM_ADDR = "FROM_ADDR";
        public const string V_COL_TO_ADDRS = "TO_ADDRS";
        public const string V_COL_RECEIVED_ON = "RECEIVED_ON";
        public const string V_COL_MAIL_SIZE = "MAIL_SIZE";
        public const string V_COL_ITEM_TYPE = "ITEM_TYPE";
        public const string V_COL_ITEM_TIMESTAMP = "ITEM_TIMESTAMP";

        // tbl Fields
        public const string COL_ITEM_ID = "ITEM_ID";
        /// <summary>
        /// These three columns line up with the ReviewerID, Importance and ItemRead fields of
        /// SubjectDetailsReviewVO.
        /// </summary>
        public const string COL_REVIEWER_ID = "REVIEWER_ID";
        public const string COL_IMPORTANCE = "IMPORTANCE";
        public const string COL_ITEM_READ = "ITEM_READ";

    }
}
