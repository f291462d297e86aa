/*
 * Names the chat table and its five columns, each with a Custom attribute giving its type. CHAT_ID
 * is also marked PrimaryKey, and ChatVO refers to the other four constants.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ChatTBL
    {
        /// <summary>
        /// DATABASE <see cref="TableName"/> NAME
        /// </summary>
        public const string TABLE_NAME = "TBL_CHAT";

        //COLUMNS

        [Custom(ConstraintType.PrimaryKey, typeof (int))]
        public const string COL_CHAT_ID = "CHAT_ID";

        [Custom(typeof(long))]
        public const string COL_REVIEW_ID = "REVIEW_ID";

        [Custom(typeof(long))]
        public const string COL_TECH_ID = "TECH_ID";

        [Custom(typeof (string))]
        public const string COL_COMMENT = "COMMENT";

        /// <summary>
        /// Typed string, matching ChatVO.TIMESTAMP.
        /// </summary>
        [Custom(typeof (string))]
        public const string COL_TIMESTAMP = "TIMESTAMP";
    }
}
