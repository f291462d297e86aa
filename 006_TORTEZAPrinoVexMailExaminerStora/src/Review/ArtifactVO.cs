/*
 * Holds one artifact's fields as typed properties. Each property carries a Property attribute
 * whose column name matches the property name. The file also defines BoolValues, which gives sbyte
 * constants for true and false.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ArtifactVO
    {
        /// <summary>
        /// DOC_ID is also the column that KeywordArtifactTBL and ReviewTechnicianTBL name as their
        /// foreign key target in TableType.TBL_ARTIFACT.
        /// </summary>
        [Property("DOC_ID")]
        public string DOC_ID { get; set; }

        [Property("DOC_TYPE")]
        public int DOC_TYPE { get; set; }

        [Property("DOC_SIZE")]
        public ulong DOC_SIZE { get; set; }

        [Property("DOC_NAME")]
        public string DOC_NAME { get; set; }

        [Property("DOC_FROM")]
        public string DOC_FROM { get; set; }

        [Property("DOC_TO")]
        public string DOC_TO { get; set; }

        [Property("DOC_MD5")]
        public string DOC_MD5 { get; set; }

        [Property("DOC_CREATED_ON")]
        public DateTime DOC_CREATED_ON { get; set; }

        [Property("DOC_MODIFIED_ON")]
        public DateTime DOC_MODIFIED_ON { get; set; }

        [Property("DOC_SENT")]
        public DateTime DOC_SENT { get; set; }

        [Property("DOC_RECIEVED")]
        public DateTime DOC_RECIEVED { get; set; }
    }


    /// <summary>
    /// TRUE is 1 and FALSE is 0, both typed sbyte rather than bool.
    /// </summary>
    public class BoolValues
    {
        public const sbyte TRUE = 1;

        public const sbyte FALSE = 0;
    }
}
