/*
 * Holds the column-name constants and value objects for the tag path, role and user tables.
 * UserRolesTBL and UsersTBL give table, view and column names as string constants. UserRoleVO and
 * UserVO carry one row's values. Most UserVO properties carry a Property attribute whose string
 * equals a UsersTBL column constant.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class TagPathVO
    {
        /// <summary>
        /// TAG_ID has no Property attribute. The other three properties each have one whose string
        /// equals the property name.
        /// </summary>
        public int TAG_ID { get; set; }

        [Property("TAG_PATH")]
        public string TAG_PATH { get; set; }

        [Property("TAG_DESCRIPTION")]
        public string TAG_DESCRIPTION { get; set; }

        [Property("TAG_CASEID")]
        public string TAG_CASEID { get; set; }
    }

    public class UserRolesTBL
    {
        public const string TABLE_NAME = "TBL_ROLES";

        public const string COL_ROLE_ID = "ROLE_ID";

        public const string COL_ROLE_NAME = "ROLE_NAME";

        public const string COL_ROLE_DESC = "ROLE_DESC";
    }

    public class UserRoleVO
    {
        /// <summary>
        /// These are public fields, not properties, and they have no attributes.
        /// </summary>
        public ulong RoleID;
        public string RoleName;
        public string RoleDesc;

        /// <summary>
        /// Sets every field to the value C# would give it anyway: a zero ID and null strings.
        /// </summary>
        public UserRoleVO()
        {
            RoleID = 0;
            RoleName = null;
            RoleDesc = null;
        }
    }

    /// <summary>
    /// TABLE_NAME and VIEW_NAME sit side by side here. The V_COL_ names hold the same strings as
    /// UserRolesTBL's role name and description columns.
    /// </summary>
    public class UsersTBL
    {
        public const string TABLE_NAME = "TBL_USERS";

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
        /// Holds the same "ROLE_ID" string as UserRolesTBL.COL_ROLE_ID.
        /// </summary>
        public const string COL_USER_ROLE_ID = "ROLE_ID";

        public const string COL_CUST_ID = "CUST_ID";

        public const string COL_IS_ACTIVE = "IS_ACTIVE";

        /// <summary>
        /// This is a column name even though it has no COL_ prefix, and UserVO.LIC_USER_COUNT's
        /// attribute uses the same string.
        /// </summary>
        public const string LIC_USER_COUNT = "LIC_USER_COUNT";

    }

    public class UserVO
    {
        /// <summary>
        /// UserID is a plain field with no Property attribute, unlike the attributed properties
        /// below.
        /// </summary>
        public ulong UserID;

        [Property("USER_NAME")]
        public string UserName { get; set; }

        [Property("USER_PASS")]
        public string UserPass { get; set; }

        [Property("DISPLAY_NAME")]
        public string DisplayName { get; set; }

        [Property("CONTACT_NO")]
        public string ContactNo { get; set; }

        [Property("ADDRESS")]
        public string Address { get; set; }

        [Property("ROLE_ID")]
        public ulong UserRoleID { get; set; }

        [Property("CUST_ID")]
        public ulong CustID { get; set; }

        [Property("EMAIL_ID")]
        public string EmailID { get; set; }

        /// <summary>
        /// Stored as an int here, while V_UsersVO.IsActive is a bool.
        /// </summary>
        [Property("IS_ACTIVE")]
        public int IsActive { get; set; }

        [Property("LIC_USER_COUNT")]
        public int LIC_USER_COUNT { get; set; }

        /// <summary>
        /// Only UserID is set, to zero. The strings stay null and the numbers stay zero by default.
        /// </summary>
        public UserVO()
        {
            UserID = 0;
        }
    }
}
