/*
 * Column names for the user table, plus the two role name strings. EmailID is the only column
 * flagged true.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UserInfo
    {
        /// <summary>
        /// Unlike the column-name constants below, these two carry no Custom attribute.
        /// </summary>
        public const string AdminUserRoleName = "Admin";
        public const string NonAdminUserRoleName = "User"; 

        [Custom(true, typeof(string))]
        public const string EmailID = "EmailID";
        [Custom(false, typeof(string))]
        public const string PasswordHash = "PasswordHash";
        [Custom(false, typeof(string))]
        public const string UserStatus = "UserStatus";
        [Custom(false, typeof(string))]
        public const string UserRoleName = "UserRoleName";
        [Custom(false, typeof(string))]
        public const string FirstName = "FirstName";
        [Custom(false, typeof(string))]
        public const string LastName = "LastName";

        /// <summary>
        /// Declared bool, while UserValue keeps ReadOnly as a string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string ReadOnly = "ReadOnly";
    }
}
