/*
 * Holds an integer DupID and three strings for an appointment's duplicate check (MD5 text, SHA1
 * text and an appointment id), each in an internal field behind a tagged property.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class Duplicate_MD5_AppointmentValues
    {
        /// <summary>
        /// Unlike Duplicate_MD5Values, DupID here is an int with only an internal getter; it is
        /// assigned through this field.
        /// </summary>
        internal int m_DupID;
        [Property("DupID")]
        internal int DupID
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

        internal string m_CompAppointmentId;
        [Property("CompAppointmentId")]
        public string CompAppointmentId
        {
            get
            {
                return m_CompAppointmentId;
            }
            set
            {
                m_CompAppointmentId = value;
            }
        }
        

        /// <summary>
        /// Constructor
        /// </summary>
        public Duplicate_MD5_AppointmentValues()
        {
            // DupID is not set here, so it keeps the default 0, while the three strings start
            // empty instead of null.
            m_MD5Text = string.Empty;
            m_SHA1Text = string.Empty;
            m_CompAppointmentId = string.Empty;
        }

    }
}
