/*
 * Carries one case-reviewer row, with each property tied through its Property attribute to a
 * CaseReviewerTBL column constant. Renaming a column there therefore carries over here.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class CaseReviewerVO
    {
        /// <summary>
        /// Get/Set RID.
        /// </summary>
        [Property(CaseReviewerTBL.COL_REVIEW_ID)]
        public ulong REVIEW_ID { get; set; }

        /// <summary>
        /// Typed ulong here, while CaseReviewerTBL declares TECH_ID as long.
        /// </summary>
        [Property(CaseReviewerTBL.COL_TECH_ID)]
        public ulong TECH_ID { get; set; }

        /// <summary>
        /// Get/Set CaseID.
        /// </summary>
        [Property(CaseReviewerTBL.COL_CASE_ID)]
        public string CASE_ID { get; set; }

        /// <summary>
        /// Get/Set CustomerId.
        /// </summary>
        [Property(CaseReviewerTBL.COL_CUST_ID)]
        public ulong CustID { get; set; }
    }
}
