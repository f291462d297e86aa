/*
 * Holds one tag-to-document row. Its property types match the Custom attribute types in
 * TagArtifactTBL, with REVIEW_ID as a string and TECH_ID and TAG_ID as Int32.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class TagArtifactVO
    {
        [Property("TAG_ID")]
        public Int32 TAG_ID { get; set; }

        [Property("DOC_ID")]
        public string DOC_ID { get; set; }

        [Property("REVIEW_ID")]
        public string REVIEW_ID { get; set; }

        [Property("TECH_ID")]
        public Int32 TECH_ID { get; set; }
    }
}
