/*
 * Holds one version number string, empty until set.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class VersionValue
    {
        internal string m_Version_Number = string.Empty;

        [Property("Version_Number")]
        public string Version_Number
        {
            get { return m_Version_Number; }
            set { m_Version_Number = value; }
        }
    }
}
