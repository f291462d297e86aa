/*
 * Holds four string values for a duplicate check (an ID, MD5 text, SHA1 text and a mail id), each
 * in an internal field behind a property tagged with a name string.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class Duplicate_MD5Values
    {
        /// <summary>
        /// DupID has no setter, so code outside this assembly can only read it; inside the assembly
        /// it is assigned through this field.
        /// </summary>
        internal string m_DupID;
        [Property("DupID")]
        internal string DupID
        {
            get
            {
                return m_DupID;
            }
        }

        internal string m_MD5Text;
        [Property("MD5Text")]
        public string MD5Text
        {
            get
            {
                return m_MD5Text;
            }
            set
            {
                m_MD5Text = value;
            }
        }

        internal string m_SHA1Text;
        [Property("SHA1Text")]
        public string SHA1Text
        {
            get
            {
                return m_SHA1Text;
            }
            set
            {
                m_SHA1Text = value;
            }
        }

        internal string m_CompmailId;
        /// <summary>
        /// The tag string is cased CompMailId, unlike the property name CompmailId.
        /// </summary>
        [Property("CompMailId")]
        public string CompmailId
        {
            get
            {
                return m_CompmailId;
            }
            set
            {
                m_CompmailId = value;
            }
        }
        

        /// <summary>
        /// Constructor
        /// </summary>
        public Duplicate_MD5Values()
        {
            // All four fields start as empty strings rather than null.
            m_DupID = string.Empty;
            m_MD5Text = string.Empty;
            m_SHA1Text = string.Empty;
            m_CompmailId = string.Empty;
        }

    }
}
