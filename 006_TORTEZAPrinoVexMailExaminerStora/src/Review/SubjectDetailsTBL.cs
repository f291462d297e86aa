/*
 * Names the mail item detail table, whose columns mirror SubjectDetailVO's fields, and a
 * separately named view.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectDetailsTBL
    {
        public const string TABLE_NAME = "TBL_SUBJECT_DETAILS";

        /// <summary>
        /// The view name differs from the table name. Only the two V_COL constants below belong to
        /// the view; the COL constants name table columns. V_COL_READ holds ITEM_READ, the same
        /// string as SubjectDetailsReviewTBL.COL_ITEM_READ.
        /// </summary>
        public const string VIEW_NAME = "V_ITEM_IMPORTANCE";

        public const string V_COL_IMPORTANCE = "IMPORTANCE";
        public const string V_COL_READ = "ITEM_READ";

        public const string COL_ITEM_ID = "ITEM_ID";
        public const string COL_UNIQUE_ID = "UNIQUE_ID";
        public const string COL_SUBJECT_ID = "SUBJECT_ID";
        public const string COL_SENT_ON = "SENT_ON";
        public const string COL_MAIL_SUBJECT = "MAIL_SUBJECT";
        public const string COL_HAS_ATTACH = "HAS_ATTACH";
        public const string COL_FROM_ADDR = "FROM_ADDR";
        public const string COL_TO_ADDRS = "TO_ADDRS";
        public const string COL_RECEIVED_ON = "RECEIVED_ON";
        public const string COL_MAIL_SIZE = "MAIL_SIZE";
        public const string COL_ITEM_TYPE = "ITEM_TYPE";
        public const string COL_ITEM_TIMESTAMP = "ITEM_TIMESTAMP";
    }
}
