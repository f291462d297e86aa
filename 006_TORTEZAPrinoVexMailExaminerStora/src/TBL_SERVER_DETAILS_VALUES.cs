/*
 * Holds one set of server detail values as strings. Each field defaults to an empty string and is
 * wrapped by a property whose Property attribute gives the name it maps to.
 */
using TORTEZA.PrinoVex.MailExaminer.StorageFramework;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class TBL_SERVER_DETAILS_VALUES
    {
        /// <summary>
        /// Internal fields start empty, so an unset value reads as an empty string, not null.
        /// </summary>
        internal string m_ReaderMD5 = string.Empty;
        /// <summary>
        /// The field, property and Property name all use the spelling ReaaderId, so any lookup by
        /// that name must match it.
        /// </summary>
        internal string m_ReaaderId = string.Empty;
        internal string m_Server_IP = string.Empty;
        /// <summary>
        /// Both port values are kept as strings, so no numeric range is checked here.
        /// </summary>
        internal string m_Server_UpStreamPort = string.Empty;
        internal string m_Server_DownStreamPort = string.Empty;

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
        [Property("Server_IP")]
        public string Server_IP
        {
            get { return m_Server_IP; }
            set { m_Server_IP = value; }
        }
        [Property("Server_DownStreamPort")]
        public string Server_DownStreamPort
        {
            get { return m_Server_DownStreamPort; }
            set { m_Server_DownStreamPort = value; }
        }
        [Property("Server_UpStreamPort")]
        public string Server_UpStreamPort
        {
            get { return m_Server_UpStreamPort; }
            set { m_Server_UpStreamPort = value; }
        }
    }
}
