/*
 * Value holder matching TempTableInfo's two columns, with both fields starting as empty strings.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class TempValues
    {
        internal string m_MD5Text = string.Empty;
        internal string m_MD5ID = string.Empty;

        /// <summary>
        /// The Property names match the column constants in TempTableInfo.
        /// </summary>
        [Property("MD5Text")]
        public string MD5Text
        {
            get { return m_MD5Text; }
            set { m_MD5Text = value; }
        }
        [Property("MD5ID")]
        public string MD5ID
        {
            get { return m_MD5ID; }
            set { m_MD5ID = value; }
        }
    }
}
