/*
 * Names the session table and its columns as string constants: session ID, login time, logout
 * time, last action time, user ID and customer ID.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SessionMasterTBL
    {
        public const string TABLE_NAME = "TBL_SESSION_MASTER";

        public const string COL_SESSION_ID = "SESSION_ID";

        public const string COL_SESSION_LOGIN_TIME = "SESSION_LOGIN_TIME";

        public const string COL_SESSION_LOGOUT_TIME = "SESSION_LOGOUT_TIME";

        public const string COL_SESSION_LAST_ACTION_PERFORMED = "SESSION_LAST_ACTION_PERFORMED";

        public const string COL_SESSION_USER_ID = "SESSION_USER_ID";

        public const string COL_SESSION_CUST_ID = "SESSION_CUST_ID";
    }
}
