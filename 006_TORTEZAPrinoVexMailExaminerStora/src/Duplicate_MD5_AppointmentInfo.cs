/*
 * Lists column names as constants whose strings match the property tags on
 * Duplicate_MD5_AppointmentValues; only DupID is marked true in its Custom attribute.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class Duplicate_MD5_AppointmentInfo
    {
        [Custom(true, typeof(string))]
        public const string DupID = "DupID";

        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";

        [Custom(false, typeof(string))]
        public const string SHA1Text = "SHA1Text";
        
        [Custom(false, typeof(string))]
        public const string CompAppointmentId = "CompAppointmentId";
    }
}
