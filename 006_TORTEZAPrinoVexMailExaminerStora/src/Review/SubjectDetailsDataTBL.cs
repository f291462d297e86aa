/*
 * Names the table that holds one stored object per item ID. VIEW_NAME equals TABLE_NAME, so reads
 * go against the table itself.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectDetailsDataTBL
    {
        public const string TABLE_NAME = "TBL_SUBJECT_DETAILS_DATA";
        public const string VIEW_NAME = "TBL_SUBJECT_DETAILS_DATA";

        public const string COL_ITEM_ID = "ITEM_ID";
        public const string COL_ITEM_OBJ = "ITEM_OBJ";
    }
}
