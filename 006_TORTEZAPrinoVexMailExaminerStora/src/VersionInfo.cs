/*
 * Names the single column of the version table, flagged true and typed string.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class VersionInfo
    {
        [Custom(true, typeof(string))]
        public const string Version_Number = "Version_Number";
    }
}
