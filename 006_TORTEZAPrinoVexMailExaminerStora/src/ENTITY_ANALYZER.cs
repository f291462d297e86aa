/*
 * Describes one table in two classes: ENTITY_ANALYZER gives each column name as a string constant
 * tagged with a Custom attribute that carries a flag and a CLR type. ENTIYValue holds one row, and
 * each of its properties names its column through a Property attribute. Every column is declared
 * as string, and only ReaderMD5 has true as its first Custom argument.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class ENTITY_ANALYZER
    {
        [Custom(true, typeof(string))]
        public const string ReaderMD5 = "ReaderMD5";

        [Custom(false, typeof(string))]
        public const string ReaaderId = "ReaaderId";

        [Custom(false, typeof(string))]
        public const string ENTITY_Status = "ENTITY_Status";
        /// <summary>
        /// The constant's value drops the identifier's second underscore, and the ENTIYValue
        /// property refers to that value, ENTITY_UploadStatus.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ENTITY_Upload_Status = "ENTITY_UploadStatus";

    }

    /// <summary>
    /// Serializable means the four internal backing fields are what gets serialized.
    /// </summary>
    [Serializable]
    public class ENTIYValue
    {
        internal string m_ReaderMD5;
        internal string m_ReaaderId;
        internal string m_Entity_Status;
        internal string m_Entity_UploadStatus;

        [Property("ReaderMD5")]
        public string ReaderMD5
        {
            get { return m_ReaderMD5; }
            set { m_ReaderMD5 = value; }
        }
        [Property("ReaaderId")]
        public string ReaaderId
        {
            get { return m_ReaaderId; }
            set { m_ReaaderId = value; }
        }

        [Property("ENTITY_Status")]
        public string ENTITY_Status
        {
            get
            {
                return m_Entity_Status;
            }
            set
            {
                m_Entity_Status = value;
            }
        }
        [Property("ENTITY_UploadStatus")]
        public string ENTITY_UploadStatus
        {
            get
            {
                return m_Entity_UploadStatus;
            }
            set
            {
                m_Entity_UploadStatus = value;
            }
        }


        /// <summary>
        /// Starts every field as an empty string rather than null.
        /// </summary>
        public ENTIYValue()
        {
            m_ReaderMD5 = string.Empty;
            m_ReaaderId = string.Empty;
            m_Entity_Status = string.Empty;
            m_Entity_UploadStatus = string.Empty;
        }

    }
}
