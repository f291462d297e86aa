/*
 * Holds one row of technician review data: a document ID, a review ID, a technician ID, an
 * importance value, a comment and a timestamp kept as text rather than DateTime. Each property
 * carries a Property attribute whose argument matches the property's own name.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ReviewTechnicianVO
    {
        [Property("DOC_ID")]
        public string DOC_ID { get; set; }

        [Property("REVIEW_ID")] 
        public ulong REVIEW_ID { get; set; }

        [Property("TECH_ID")] 
        public ulong TECH_ID { get; set; }

        [Property("IMPORTANCE")]
        public int IMPORTANCE { get; set; }

        [Property("COMMENT")]
        public string COMMENT { get; set; }

        [Property("TIMESTAMP")]
        public string TIMESTAMP { get; set; }
    }
}
