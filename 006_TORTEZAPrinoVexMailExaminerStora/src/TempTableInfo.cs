/*
 * Column names for a temporary table holding MD5 text and an MD5 identifier.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class TempTableInfo
    {
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";
        [Custom(false, typeof(string))]
        public const string MD5ID = "MD5ID";
    }
}
