/*
 * Holds the V_USERS column names and a value object for one view row. V_Users repeats, string for
 * string, the view and column constants also found in UsersTBL, so both must change together.
 * V_UsersVO holds the user columns plus the joined role ID, name and description as plain public
 * fields.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class V_Users
    {
        /// <summary>
        /// The same string as UsersTBL.VIEW_NAME.
        /// </summary>
        public const string VIEW_NAME = "V_USERS";

        public const string V_COL_ROLE_NAME = "ROLE_NAME";

        public const string V_COL_ROLE_DESC = "ROLE_DESC";


        public const string COL_USER_ID = "USER_ID";

        public const string COL_USER_NAME = "USER_NAME";

        public const string COL_USER_PASS = "USER_PASS";

        public const string COL_DISPLAY_NAME = "DISPLAY_NAME";

        public const string COL_CONTACT_NO = "CONTACT_NO";

        public const string COL_ADDRESS = "ADDRESS";

        public const string COL_EMAIL_ID = "EMAIL_ID";
        /// <summary>
        /// COL_USER_ROLE_ID and V_COL_ROLE_NAME's neighbour both start from "ROLE_ID"/"ROLE_"
        /// names. "ROLE_ID" equals UserRolesTBL.COL_ROLE_ID.
        /// </summary>
        public const string COL_USER_ROLE_ID = "ROLE_ID";

        public const string COL_CUST_ID = "CUST_ID";

        public const string COL_IS_ACTIVE = "IS_ACTIVE";

        public const string LIC_USER_COUNT = "LIC_USER_COUNT";

    }
    public class V_UsersVO
    {
        public ulong UserID;

        public string UserName;

        public string UserPass;

        public string DisplayName;

        public string ContactNo;

        public string Address;

        public ulong UserRoleID;

        public ulong CustID;

        public string EmailID;

        /// <summary>
        /// A bool here, whereas UserVO keeps IsActive as an int.
        /// </summary>
        public bool IsActive;

        public int LIC_USER_COUNT;


        /// <summary>
        /// UserRoleID and RoleID are separate fields, and callers fill each one on its own.
        /// </summary>
        public ulong RoleID;

        public string RoleName;

        public string RoleDesc;

        /// <summary>
        /// Strings start null and numbers zero. IsActive is the only field not left at its natural
        /// default, because it starts true.
        /// </summary>
        public V_UsersVO()
        {
            UserID = 0;
            UserName = null;
            UserPass = null;
            DisplayName = null;
            ContactNo = null;
            Address = null;
            UserRoleID = 0;
            CustID = 0;
            EmailID = null;
            IsActive = true;
            LIC_USER_COUNT = 0;
            RoleID = 0;
            RoleName = null;
            RoleDesc = null;
        }
    }
}
