using GalneVan.Widgets.BriroNex;

namespace TORTEZA.MailExaminerCommon
{
    /// <summary>
    /// Reads the product's encrypted XML files (the attachment categories and icons). The
    /// decryption itself is not part of this code: every file reads as one that cannot be
    /// decrypted, which gives null (callers then go on without the file's content).
    /// </summary>
    public class FileProtection
    {
        private const string CLASS_NAME = "FileProtection";

        /// <summary>The decrypted XML of the file, or null when it cannot be decrypted.</summary>
        public string DecryptXMLFile(string p_filePath)
        {
            MainUserControl.LogInfo(CLASS_NAME, "DecryptXMLFile", "cannot decrypt " + p_filePath);
            return null;
        }
    }
}
