/*
 * Names the subject review table and its view. The COL constants name the table's own columns,
 * which line up with SubjectReviewVO's fields.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectReviewsTBL
    {
        public const string TABLE_NAME = "TBL_SUBJECT_REVIEW";
        
        public const string VIEW_NAME = "V_SUBJECT_REVIEW";
        
        /// <summary>
        /// The V_COL constants name extra columns found only in the view: subject text, creation
        /// time, case, reviewer, technician and customer. SUBJECT, CREATION_TIME, CASE_ID and
        /// TECH_ID use the same strings as SubjectsTBL columns.
        /// </summary>
        public const string V_COL_SUBJECT = "SUBJECT";
        public const string V_COL_SUB_CREATION_TIME = "CREATION_TIME";
        public const string V_COL_CASE_ID = "CASE_ID";
        public const string V_COL_CASE_NAME = "CASE_NAME";
        public const string V_COL_REVIEWER_NAME = "REVIEWER_NAME";
        public const string V_COL_TECH_ID = "TECH_ID";
        public const string V_COL_TECHNICIAN_NAME = "TECHNICIAN_NAME";
        public const string V_COL_CUST_ID = "CUST_ID";
        public const string V_COL_CUST_NAME = "CUST_NAME";
        
        public const string COL_SUBJECT_REVIEW_ID = "SUBJECT_REVIEW_ID";

        public const string COL_SUBJECT_ID = "SUBJECT_ID";

        public const string COL_REVIEWER_ID = "REVIEWER_ID";

        public const string COL_STATUS = "STATUS";

        public const string COL_LAST_UPDATE = "LAST_UPDATE";
    }
}
