/*
 * Names the review-technician table and six columns, each with a Custom attribute giving its type.
 * DOC_ID is a foreign key into TableType.TBL_ARTIFACT, and no column is marked as a primary key.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ReviewTechnicianTBL
    {
        /// <summary>
        /// DATABASE <see cref="TableName"/> NAME
        /// </summary>
        public const string TABLE_NAME = "TBL_REVIEW_TECHNICIAN";
        //COLUMNS

        [Custom(ConstraintType.ForeignKey, TableType.TBL_ARTIFACT, "DOC_ID", typeof(string))]
        public const string COL_DOC_ID = "DOC_ID";
        
        /// <summary>
        /// REVIEW_ID and TECH_ID are typed int here, while ChatTBL types them as long.
        /// </summary>
        [Custom(typeof(int))]
        public const string COL_REVIEW_ID = "REVIEW_ID";

        [Custom(typeof(int))]
        public const string COL_TECH_ID = "TECH_ID";
    
        [Custom(typeof(int))]
        public const string COL_IMPORTANCE = "IMPORTANCE";

        [Custom(typeof(string))]
        public const string COL_COMMENT = "COMMENT";

        [Custom(typeof(string))]
        public const string COL_TIMESTAMP = "TIMESTAMP";
    
    }

}
