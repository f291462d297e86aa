/*
 * Names the subject table and its columns, which line up with SubjectVO's fields. REV_IDS matches
 * the RevIDs string, and VIEW_NAME equals the table name.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectsTBL
    {
        public const string TABLE_NAME = "TBL_SUBJECT";
        
        public const string VIEW_NAME = "TBL_SUBJECT";

        public const string COL_SUBJECT_ID = "SUBJECT_ID";

        public const string COL_SUBJECT = "SUBJECT";

        public const string COL_CASE_ID = "CASE_ID";
        
        public const string COL_CREATION_TIME = "CREATION_TIME";
        
        public const string COL_REV_IDS = "REV_IDS";

        public const string COL_TECH_ID = "TECH_ID";
    }
}
