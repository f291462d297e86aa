/*
 * Holds the view name and column-name strings for V_CASE_REVIEWER as constants, so callers use one
 * shared literal for each.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class V_Case_Reviewer
    {
        public const string VIEW_NAME = "V_CASE_REVIEWER";

        /// <summary>
        /// REVIEW_ID and TECH_ID have the same strings as the matching constants in
        /// V_Reviewer_Artifact.
        /// </summary>
        public const string COL_REVIEW_ID = "REVIEW_ID";

        public const string COL_TECH_ID = "TECH_ID";

        public const string COL_CASE_ID = "CASE_ID";

        public const string COL_CASE_NAME = "CASE_NAME";

        public const string COL_CREATION_TIME = "CREATION_TIME";

        public const string COL_TECH_NAME = "TECH_NAME";

        public const string COL_CUST_ID = "CUST_ID";

    }
}
