/*
 * Column names for the user action table: an int ID and an action name.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UserActionInfo
    {
        [Custom(false, typeof(int))]
        public const string UserActionID = "UserActionID";
        [Custom(false, typeof(string))]
        public const string ActionName = "ActionName";
    }
}
