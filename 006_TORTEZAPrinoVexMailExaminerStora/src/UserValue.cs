/*
 * Value holder for one user row. Every field is a string that starts empty and carries DataMember,
 * so all seven are written when the object is serialized. Each property maps to its UserInfo
 * column through Property.
 */
using System.Runtime.Serialization;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    [DataContract]
    public class UserValue
    {
        [DataMember]
        internal string m_EmailID = string.Empty;
        /// <summary>
        /// Stores whatever string it is given. Nothing in this class computes a hash.
        /// </summary>
        [DataMember]
        internal string m_PasswordHash = string.Empty;
        [DataMember]
        internal string m_UserStatus = string.Empty; 
        /// <summary>
        /// Set to UserInfo.AdminUserRoleName or NonAdminUserRoleName only if callers choose to;
        /// this class accepts any string.
        /// </summary>
        [DataMember]
        internal string m_UserRoleName = string.Empty;
        [DataMember]
        internal string m_FirstName = string.Empty;
        [DataMember]
        internal string m_LastName = string.Empty;
        /// <summary>
        /// A string here, while UserInfo declares ReadOnly as bool.
        /// </summary>
        [DataMember]
        internal string m_ReadOnly = string.Empty;

        [Property("FirstName")]
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }
        [Property("LastName")]
        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        [Property("UserRoleName")]
        public string UserRoleName
        {
            get { return m_UserRoleName; }
            set { m_UserRoleName = value; }
        }
        [Property("EmailID")]
        public string EmailID
        {
            get { return m_EmailID; }
            set { m_EmailID = value; }
        }
        [Property("PasswordHash")]
        public string PasswordHash
        {
            get { return m_PasswordHash; }
            set { m_PasswordHash = value; }
        }
        [Property("UserStatus")]
        public string UserStatus
        {
            get { return m_UserStatus; }
            set { m_UserStatus = value; }
        }
        [Property("ReadOnly")]
        public string ReadOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; }
        }
    }
}
