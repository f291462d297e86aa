/*
 * Value holder for one user permission row. Its four internal fields carry DataMember, so
 * serialization goes through the fields, and each property names its column through Property.
 */
using System.Runtime.Serialization;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    [DataContract]
    public class UserPermissionValue
    {
        /// <summary>
        /// All four fields start as empty strings, so an unset value is the empty string, not null.
        /// </summary>
        [DataMember]
        internal string m_PERMISSIONID = string.Empty;
        [DataMember]
        internal string m_EmailID = string.Empty;
        [DataMember]
        internal string m_CaseID = string.Empty;
        [DataMember]
        internal string m_UserActionIDAndValue = string.Empty;

        [Property("PERMISSIONID")]
        public string PERMISSIONID
        {
            get { return m_PERMISSIONID; }
            set { m_PERMISSIONID = value; }
        }
        /// <summary>
        /// The properties are declared in a different order from the fields; each pairs with its
        /// column by the Property name, not by position.
        /// </summary>
        [Property("CaseID")]
        public string CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }
        [Property("EmailID")]
        public string EmailID
        {
            get { return m_EmailID; }
            set { m_EmailID = value; }
        }
        [Property("UserActionIDAndValue")]
        public string UserActionIDAndValue
        {
            get { return m_UserActionIDAndValue; }
            set { m_UserActionIDAndValue = value; }
        }
    }
}
