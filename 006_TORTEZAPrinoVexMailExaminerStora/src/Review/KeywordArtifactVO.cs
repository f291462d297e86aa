/*
 * Carries one keyword-artifact row. Each property is tied by its Property attribute to a
 * KeywordArtifactTBL column constant, and its type follows the Custom type declared there.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class KeywordArtifactVO
    {
        [Property(KeywordArtifactTBL.COL_KEYWORD_ID)]
        public int KEYWORD_ID { get; set; }

        [Property(KeywordArtifactTBL.COL_DOC_ID)]
        public string DOC_ID { get; set; }

        [Property(KeywordArtifactTBL.COL_REVIEW_ID)]
        public string REVIEW_ID { get; set; }

        [Property(KeywordArtifactTBL.COL_TECH_ID)]
        public int TECH_ID { get; set; }
    }
}
