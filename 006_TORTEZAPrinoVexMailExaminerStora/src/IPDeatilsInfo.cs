/*
 * Lists the column names for IP lookup details and tags each one with a Custom attribute that
 * carries a flag and a CLR type. IP alone has a true flag. Latitude and Longitude are declared as
 * Double, and every other column as String. Many constants hold text with spaces, such as "Zip
 * Code" and "Time Zone", so the stored names differ from the C# identifiers that refer to them.
 */
using System.Runtime.CompilerServices;
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class IPDeatilsInfo
    {
        [Custom(true, typeof(String))]
        public const string IP = "IP";

        /// <summary>
        /// Latitude and Longitude are declared Double here, while IPDetailsValue keeps both as
        /// strings.
        /// </summary>
        [Custom(false, typeof(Double))]
        public const string Latitude = "Latitude";

        [Custom(false, typeof(Double))]
        public const string Longitude = "Longitude";

        [Custom(false, typeof(String))]
        public const string Country = "Country";

        [Custom(false, typeof(String))]
        public const string Region = "Region";

        [Custom(false, typeof(String))]
        public const string City = "City";

        /// <summary>
        /// From here on, most values are words separated by spaces, so the constant's name and its
        /// text differ; for example, ZipCode maps to "Zip Code".
        /// </summary>
        [Custom(false, typeof(String))]
        public const string ZipCode = "Zip Code";

        [Custom(false, typeof(String))]
        public const string TimeZone = "Time Zone";
        [Custom(false, typeof(String))]
        public const string ISP = "ISP";

        [Custom(false, typeof(String))]
        public const string IP_To = "IP To";

        [Custom(false, typeof(String))]
        public const string Country_Code = "Country Code";

        [Custom(false, typeof(String))]
        public const string Domain_Name = "Domain Name";

        [Custom(false, typeof(String))]
        public const string NetSpeed = "Net Speed";

        [Custom(false, typeof(String))]
        public const string IDD_CODE = "IDD Code";

        [Custom(false, typeof(String))]
        public const string AREA_CODE = "Area Code";
        [Custom(false, typeof(String))]
        public const string WEATHER_STATION_CODE = "Weather Station Code";
        [Custom(false, typeof(String))]
        public const string WEATHER_STATION_NAME = "Weather Station Name";
        [Custom(false, typeof(String))]
        public const string MCC = "MCC";
        [Custom(false, typeof(String))]
        public const string MNC = "MNC";
        [Custom(false, typeof(String))]
        public const string MOBILE_BRAND = "Mobile Brand";
        [Custom(false, typeof(String))]
        public const string ELEVATION = "Elevation";
        [Custom(false, typeof(String))]
        public const string USAGE_TYPE = "Usage Type";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPDeatilsInfo()
        {

        }
    }
}
