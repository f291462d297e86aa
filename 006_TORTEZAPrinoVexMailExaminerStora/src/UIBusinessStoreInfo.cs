/*
 * Column names for the business store table. UIBusinessStoreID is the only one flagged true, typed
 * int.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UIBusinessStoreInfo
    {
        [Custom(true, typeof(int))]
        public const string UIBusinessStoreID = "UIBusinessStoreID";
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";
        [Custom(false, typeof(string))]
        public const string UIBusinessStoreArchivePath = "UIBusinessStoreArchivePath";
        /// <summary>
        /// Declared as a bool column, while UIBusinessStoreValue stores it as a string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string UIBusinessStoreArchiveDeleted = "UIBusinessStoreArchiveDeleted";
    }
}
