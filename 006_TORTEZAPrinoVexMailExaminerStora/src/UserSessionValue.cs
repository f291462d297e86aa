/*
 * Value holder for one session row, serialized through its internal fields. It covers four of
 * UserSessionInfo's five columns, with no member for ID.
 */
using System.Runtime.Serialization;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    [DataContract]
    public class UserSessionValue
    {
        [DataMember]
        internal string m_SessionID = string.Empty;
        [DataMember]
        internal string m_EmailID = string.Empty;
        [DataMember]
        internal string m_OperationType = string.Empty;
        /// <summary>
        /// The last ping time is kept as a string though the column is declared DateTime, so any
        /// conversion happens outside this class.
        /// </summary>
        [DataMember]
        internal string m_DTLastPingedON = string.Empty;

        [Property("SessionID")]
        public string SessionID
        {
            get { return m_SessionID; }
            set { m_SessionID = value; }
        }
        [Property("EmailID")]
        public string EmailID
        {
            get { return m_EmailID; }
            set { m_EmailID = value; }
        }
        [Property("OperationType")]
        public string OperationType
        {
            get { return m_OperationType; }
            set { m_OperationType = value; }
        }
        [Property("DTLastPingedON")]
        public string DTLastPingedON
        {
            get { return m_DTLastPingedON; }
            set { m_DTLastPingedON = value; }
        }
    }
}
