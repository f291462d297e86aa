/*
 * Names the artifact data table and its two columns, DOC_ID, a foreign key into TBL_ARTIFACT's
 * DOC_ID, and DOC_DATA.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ArtifactDataTBL
    {
        public const string TABLE_NAME = "TBL_ARTIFACT_DATA";
        [Custom(ConstraintType.ForeignKey, TableType.TBL_ARTIFACT, "DOC_ID", typeof(string))]
        public const string COL_DOC_ID = "DOC_ID";
        [Custom(typeof(object))]
        public const string COL_DOC_DATA = "DOC_DATA";
    }
}
