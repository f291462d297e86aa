/*
 * Value holder for one user action row, serialized through its internal fields.
 */
using System.Runtime.Serialization;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    [DataContract]
    public class UserActionValue
    {
        /// <summary>
        /// DataMember on the internal fields makes the data contract serializer write them
        /// directly.
        /// </summary>
        [DataMember]
        internal string m_UserActionID = string.Empty;
        [DataMember]
        internal string m_ActionName = string.Empty;

        /// <summary>
        /// Held as a string though the column is declared int.
        /// </summary>
        [Property("UserActionID")]
        public string UserActionID
        {
            get { return m_UserActionID; }
            set { m_UserActionID = value; }
        }
        [Property("ActionName")]
        public string ActionName
        {
            get { return m_ActionName; }
            set { m_ActionName = value; }
        }
    }
}
