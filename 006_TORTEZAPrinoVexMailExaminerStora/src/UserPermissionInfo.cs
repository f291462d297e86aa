/*
 * Column names for user permissions, keyed by PERMISSIONID and linking an email ID and case ID to
 * a combined action-and-value string.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UserPermissionInfo
    {
        [Custom(true, typeof(string))]
        public const string PERMISSIONID = "PERMISSIONID";
        [Custom(false, typeof(string))]
        public const string EmailID = "EmailID";
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";
        [Custom(false, typeof(string))]
        public const string UserActionIDAndValue = "UserActionIDAndValue";
    }
}
