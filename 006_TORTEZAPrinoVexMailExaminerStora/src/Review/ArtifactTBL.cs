/*
 * Names the artifact table, a view, and the columns describing each stored item, with DOC_ID as
 * the string primary key that ArtifactDataTBL references.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ArtifactTBL
    {
        public const string TABLE_NAME = "TBL_ARTIFACT";
        /// <summary>
        /// A view name kept beside the table name; nothing in this class defines its columns.
        /// </summary>
        public const string VIEW_NAME = "V_ITEM_IMPORTANCE";
        [Custom(ConstraintType.PrimaryKey, typeof(string))]
        public const string COL_DOC_ID = "DOC_ID";
        [Custom(typeof(string))]
        public const string COL_DOC_NAME = "DOC_NAME";
        [Custom(typeof(long))]
        public const string COL_DOC_SIZE = "DOC_SIZE";
        [Custom(typeof(int))]
        public const string COL_DOC_TYPE = "DOC_TYPE";
        /// <summary>
        /// The created, modified, sent and received times are all declared as string columns, not
        /// date types, so callers supply them already formatted.
        /// </summary>
        [Custom(typeof(string))]
        public const string COL_DOC_CREATED_ON = "DOC_CREATED_ON";
        [Custom(typeof(string))]
        public const string COL_DOC_MODIFIED_ON = "DOC_MODIFIED_ON";
        [Custom(typeof(string))]
        public const string COL_DOC_FROM = "DOC_FROM";
        [Custom(typeof(string))]
        public const string COL_DOC_TO = "DOC_TO";
        [Custom(typeof(string))]
        public const string COL_DOC_SENT = "DOC_SENT";
        [Custom(typeof(string))]
        public const string COL_DOC_RECIEVED = "DOC_RECIEVED";
        [Custom(typeof(string))]
        public const string COL_DOC_MD5 = "DOC_MD5";
    }
}
