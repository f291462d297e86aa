/*
 * Names the keyword table and four columns, each with a Custom type attribute. KEYWORD_ID is the
 * primary key that KeywordArtifactTBL references, and KEYWORD_NAME is marked UniqueKey.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class KeywordTBL
    {
        /// <summary>
        /// DATABASE <see cref="TableName"/> NAME
        /// </summary>
        public const string TABLE_NAME = "TBL_KEYWORD";
        //COLUMNS

        [Custom(ConstraintType.PrimaryKey, typeof(int))]
        public const string COL_KEYWORD_ID = "KEYWORD_ID";

        [Custom(typeof(string))]
        public const string COL_KEYWORD_MD5 = "KEYWORD_MD5";

        [Custom(ConstraintType.UniqueKey,typeof(string))]
        public const string COL_KEYWORD_NAME = "KEYWORD_NAME";

        /// <summary>
        /// Typed string, the same type as CaseVO.CaseID.
        /// </summary>
        [Custom(typeof(string))]
        public const string COL_KEYWORD_CASEID = "KEYWORD_CASEID";
    }
}
