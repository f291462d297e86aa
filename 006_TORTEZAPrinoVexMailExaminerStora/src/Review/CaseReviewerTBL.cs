/*
 * Names the case-reviewer table, its view and four column names as constants. Each column carries
 * a Custom attribute giving its type, and CaseReviewerVO uses these constants in its Property
 * attributes.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class CaseReviewerTBL
    {
        /// <summary>
        /// DATABASE <see cref="TableName"/> NAME
        /// </summary>
        public const string TABLE_NAME = "TBL_CASE_REVIEWER";

        public const string VIEW_NAME = "V_CASE_REVIEWER";
        //COLUMNS

        [Custom(typeof (long))]
        public const string COL_REVIEW_ID = "REVIEW_ID";

        [Custom(typeof (long))]
        public const string COL_TECH_ID = "TECH_ID";

        [Custom(typeof (String))]
        public const string COL_CASE_ID = "CASE_ID";

        [Custom(typeof (long))]
        public const string COL_CUST_ID = "CUST_ID";
    }
}
