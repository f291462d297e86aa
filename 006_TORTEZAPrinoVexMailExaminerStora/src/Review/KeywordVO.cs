/*
 * Carries one keyword row. KEYWORD_ID has no Property attribute, while the other three properties
 * map to KeywordTBL column constants.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class KeywordVO
    {
        public int KEYWORD_ID { get; set; }

        [Property(KeywordTBL.COL_KEYWORD_MD5)]
        public string KEYWORD_MD5 { get; set; }

        [Property(KeywordTBL.COL_KEYWORD_NAME)]
        public string KEYWORD_NAME { get; set; }

        [Property(KeywordTBL.COL_KEYWORD_CASEID)]
        public string KEYWORD_CASEID { get; set; }
    }
}
