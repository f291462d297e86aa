/*
 * Defines the evidence list table as a pair of classes. EvidenceListInfo names its four columns as
 * constants, and each constant's Custom attribute carries a flag and a CLR type. EvidenceID is the
 * only column flagged true. EvidenceListValue holds one row and ties each property to a column
 * through a Property attribute that repeats that constant's value. The row keeps
 * EvidenceListDeleted as a string even though its column is declared bool.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// EvidenceListTable Information
    /// </summary>
    public class EvidenceListInfo
    {
        ///<summary>
        ///Primary Key
        ///</summary>
        [Custom(true, typeof(int))]
        public const string EvidenceID = "EvidenceID";

        /// <summary>
        /// evidence archive path
        /// </summary>
        [Custom(false, typeof(string))]
        public const string EvidenceArchivePath = "EvidenceArchivePath";

        /// <summary>
        /// evidence list deleted
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string EvidenceListDeleted = "EvidenceListDeleted";

        /// <summary>
        /// Case Id
        /// </summary>
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";

       
    }

    /// <summary>
    /// Evidence List Table row values
    /// </summary>
    public class EvidenceListValue
    {
        internal int m_EvidenceID;

        internal string m_EvidenceArchivePath;

        /// <summary>
        /// Holds the bool column as text, so a new row reads an empty string here rather than
        /// false.
        /// </summary>
        internal string m_EvidenceListDeleted;

        internal string m_CaseID;

        /// <summary>
        /// Visible only inside the assembly and has no setter, so code there assigns m_EvidenceID
        /// directly.
        /// </summary>
        [Property("EvidenceID")]
        internal int EvidenceID
        {
            get { return m_EvidenceID; }
        }

        [Property("EvidenceArchivePath")]
        public string EvidenceArchivePath
        {
            get { return m_EvidenceArchivePath; }
            set { m_EvidenceArchivePath = value; }
        }

        [Property("EvidenceListDeleted")]
        public string EvidenceListDeleted
        {
            get
            {
                return m_EvidenceListDeleted;
            }
            set
            {
                m_EvidenceListDeleted = value;
            }
        }

        [Property("CaseID")]
        public string CaseID
        {
            get
            {
                return m_CaseID;
            }
            set
            {
                m_CaseID = value;
            }
        }

        /// <summary>
        /// EvidenceID is left at the int default of 0, while the three string fields start empty
        /// rather than null.
        /// </summary>
        public EvidenceListValue()
        {
            m_EvidenceArchivePath = string.Empty;
            m_EvidenceListDeleted = string.Empty;
            m_CaseID = string.Empty;
           
        }
    }
}
