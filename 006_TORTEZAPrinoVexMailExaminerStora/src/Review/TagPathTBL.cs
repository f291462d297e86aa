/*
 * Names the tag path table and types its columns with Custom attributes. TAG_ID is the Int32
 * primary key and TAG_PATH a unique string; the description and case ID are plain strings.
 * TagArtifactTBL's foreign key points at TAG_ID here.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class TagPathTBL
    {

        public const string TABLE_NAME = "TBL_TAG_PATH";

        [Custom(ConstraintType.PrimaryKey, typeof(Int32))]
        public const string COL_TAG_ID = "TAG_ID";

        [Custom(ConstraintType.UniqueKey, typeof(string))]
        public const string COL_TAG_PATH = "TAG_PATH";

        [Custom(typeof(string))]
        public const string COL_TAG_DESCRIPTION = "TAG_DESCRIPTION";

        [Custom(typeof(string))]
        public const string COL_TAG_CASEID = "TAG_CASEID";     
    }
}
