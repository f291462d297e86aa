/*
 * Names a table linking keywords to artifacts, with columns typed by Custom attributes. KEYWORD_ID
 * and DOC_ID are foreign keys into TableType.TBL_KEYWORD and TableType.TBL_ARTIFACT, under those
 * same column names.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class KeywordArtifactTBL
    {
        /// <summary>
        /// DATABASE <see cref="TableName"/> NAME
        /// </summary>
        public const string TABLE_NAME = "TBL_KEYWORD_ARTIFACT";

        //COLUMNS
        [Custom(ConstraintType.ForeignKey, TableType.TBL_KEYWORD,"KEYWORD_ID", typeof (int))]
        public const string COL_KEYWORD_ID = "KEYWORD_ID";

        [Custom(ConstraintType.ForeignKey, TableType.TBL_ARTIFACT,"DOC_ID", typeof(string))]
        public const string COL_DOC_ID = "DOC_ID";

        /// <summary>
        /// Typed string here, whereas ChatTBL types REVIEW_ID as long.
        /// </summary>
        [Custom(typeof (string))]
        public const string COL_REVIEW_ID = "REVIEW_ID";

        [Custom(typeof(int))]
        public const string COL_TECH_ID = "TECH_ID";
    }
}
