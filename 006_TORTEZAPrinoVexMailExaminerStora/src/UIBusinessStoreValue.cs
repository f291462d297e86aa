/*
 * Value holder for one UIBusinessStoreInfo row. Property names differ from column names, so the
 * Property attribute carries the column name each maps to.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UIBusinessStoreValue
    {
        /// <summary>
        /// Defaults to zero. The only way to change it is through this internal field.
        /// </summary>
        internal int m_UIBusinessStoreID=0;
        internal string m_CaseID = string.Empty;
        internal string m_UIBusinessStoreArchivePath = string.Empty;
        /// <summary>
        /// Kept as a string although the column is declared bool, so an unset value is the empty
        /// string, not false.
        /// </summary>
        internal string m_UIBusinessStoreArchiveDeleted = string.Empty;

        /// <summary>
        /// Internal and get-only, so code outside this assembly cannot read the ID, and nothing can
        /// assign it through the property.
        /// </summary>
        [Property("UIBusinessStoreID")]
        internal int UIBusinessID
        {
            get { return m_UIBusinessStoreID; }
        }
        [Property("CaseID")]
        public string CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }
        [Property("UIBusinessStoreArchivePath")]
        public string UIBusinessArchivePath
        {
            get { return m_UIBusinessStoreArchivePath; }
            set { m_UIBusinessStoreArchivePath = value; }
        }
        [Property("UIBusinessStoreArchiveDeleted")]
        public string UIBusinessArchiveDeleted
        {
            get { return m_UIBusinessStoreArchiveDeleted; }
            set { m_UIBusinessStoreArchiveDeleted = value; }
        }
    }
}
