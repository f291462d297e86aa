namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// Column names for duplicate file rows. DupID is the primary key and is typed string. The
    /// MailId constant maps to the column "CompMailId".
    /// </summary>
    public class Duplicate_MD5Info
    {
        /// <summary>
        /// Field: Specifies duplicate record id.
        /// </summary>
        [Custom(true, typeof(string))]
        public const string DupID = "DupID";

        /// <summary>
        /// Field: Specifies MD5 has of duplicate file.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";

        /// <summary>
        /// Field: Specifies SH1 has of duplicate file.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string SHA1Text = "SHA1Text";

        /// <summary>
        /// Field: Specifies id of the mail holding the duplicate file.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MailId = "CompMailId";
    }
}
