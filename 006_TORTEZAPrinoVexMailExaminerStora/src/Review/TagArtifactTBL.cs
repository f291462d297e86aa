/*
 * Names the tag artifact table and types each column with a Custom attribute. TAG_ID is marked as
 * a foreign key to TAG_ID in the tag path table, and DOC_ID as a foreign key to DOC_ID in the
 * artifact table. REVIEW_ID is a plain string column and TECH_ID a plain Int32 column.
 */
using System;
using TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class TagArtifactTBL
    {

        public const string TABLE_NAME = "TBL_TAG_ARTIFACT";

        [Custom(ConstraintType.ForeignKey, TableType.TBL_TAG_PATH, "TAG_ID", typeof(Int32))]
        public const string COL_TAG_ID="TAG_ID";

        [Custom(ConstraintType.ForeignKey, TableType.TBL_ARTIFACT,"DOC_ID", typeof(string))]
        public const string COL_DOC_ID="DOC_ID";

        [Custom(typeof(string))]
        public const string COL_REVIEW_ID = "REVIEW_ID";

        [Custom(typeof(Int32))]
        public const string COL_TECH_ID = "TECH_ID";


    }
}
