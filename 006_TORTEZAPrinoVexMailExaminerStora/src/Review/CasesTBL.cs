/*
 * Names the case table and its five columns as constants that CaseVO uses in its Property
 * attributes. Unlike the other table classes here, none of its columns carries a Custom attribute.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class CasesTBL
    {
        /// <summary>
        /// DATABASE <see cref="TableName"/> NAME
        /// </summary>
        public const string TABLE_NAME = "TBL_CASE";

        /// <summary>
        /// The same string as TABLE_NAME.
        /// </summary>
        public const string VIEW_NAME = "TBL_CASE";
        //COLUMNS

        public const string COL_CASE_ID = "CASE_ID";
        public const string COL_CASE_NAME = "CASE_NAME";
        public const string COL_CASE_DESC = "CASE_DESC";
        public const string COL_CREATION_TIME = "CREATION_TIME";
        public const string COL_CUST_ID = "CUST_ID";
    }
}
