/*
 * Holds the result of one IP lookup as twenty-two string properties, each tagged with the matching
 * IPDeatilsInfo constant and backed by an internal m_ field. The Serializable attribute lets
 * serializers that check for it, such as BinaryFormatter, write out all of these fields. Latitude
 * and Longitude are kept as strings, even though IPDeatilsInfo types those columns as Double. The
 * constructor sets every field to string.Empty, so no property of a new instance returns null.
 */
using System;
using System.Runtime.CompilerServices;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
   [Serializable]
    public class IPDetailsValue
    {
        /// <summary>
        /// The tag text is "IP To", with a space, while the property is named IP_To; most members
        /// below differ from their tags in the same way.
        /// </summary>
        [Property(IPDeatilsInfo.IP_To)]
        public string IP_To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_IP_To; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_IP_To = value; }
        }

        internal String m_IP_To;

        [Property(IPDeatilsInfo.Country_Code)]
        public string Country_Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Country_Code; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_Country_Code = value; }
        }

        internal String m_Country_Code;

        [Property(IPDeatilsInfo.Domain_Name)]
        public string Domain_Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Domain_Name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_Domain_Name = value; }
        }

        internal String m_Domain_Name;

        [Property(IPDeatilsInfo.NetSpeed)]
        public string NetSpeed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_NetSpeed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_NetSpeed = value; }
        }

        internal String m_NetSpeed;

        /// <summary>
        /// IDD_CODE and AREA_CODE are held as text, so a code with leading zeros, such as "0044",
        /// is kept exactly as stored.
        /// </summary>
        [Property(IPDeatilsInfo.IDD_CODE)]
        public string IDD_CODE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_IDD_CODE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_IDD_CODE = value; }
        }

        internal String m_IDD_CODE;

        [Property(IPDeatilsInfo.AREA_CODE)]
        public string AREA_CODE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_AREA_CODE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_AREA_CODE = value; }
        }

        internal String m_AREA_CODE;

        [Property(IPDeatilsInfo.WEATHER_STATION_CODE)]
        public string WEATHER_STATION_CODE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_WEATHER_STATION_CODE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_WEATHER_STATION_CODE = value; }
        }

        internal String m_WEATHER_STATION_CODE;

        [Property(IPDeatilsInfo.WEATHER_STATION_NAME)]
        public string WEATHER_STATION_NAME
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_WEATHER_STATION_NAME; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_WEATHER_STATION_NAME = value; }
        }

        internal String m_WEATHER_STATION_NAME;

        /// <summary>
        /// The tags "MCC" and "MNC" match their property names exactly, unlike most columns here.
        /// </summary>
        [Property(IPDeatilsInfo.MCC)]
        public string MCC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MCC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MCC = value; }
        }

        internal String m_MCC;

        [Property(IPDeatilsInfo.MNC)]
        public string MNC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MNC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MNC = value; }
        }

        internal String m_MNC;

        [Property(IPDeatilsInfo.MOBILE_BRAND)]
        public string MOBILE_BRAND
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MOBILE_BRAND; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MOBILE_BRAND = value; }
        }

        internal String m_MOBILE_BRAND;

        /// <summary>
        /// Elevation is kept as a string, so a value like 12.5 is held as "12.5" and would have to
        /// be parsed by any caller that needs a number.
        /// </summary>
        [Property(IPDeatilsInfo.ELEVATION)]
        public string ELEVATION
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ELEVATION; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ELEVATION = value; }
        }

        internal String m_ELEVATION;

        [Property(IPDeatilsInfo.USAGE_TYPE)]
        public string USAGE_TYPE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_USAGE_TYPE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_USAGE_TYPE = value; }
        }

        internal String m_USAGE_TYPE;
        /// <summary>
        /// IP is tagged with IPDeatilsInfo.IP, the only column whose Custom flag is true in
        /// IPDeatilsInfo.
        /// </summary>
        [Property(IPDeatilsInfo.IP)]
        public string IP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_IP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_IP = value; }
        }

        internal String m_IP;

        /// <summary>
        /// This property is a string, while IPDeatilsInfo declares Double for the column. A value
        /// such as 51.5 is held as the text "51.5", and double.Parse on it uses the current culture
        /// unless a format provider is passed.
        /// </summary>
        [Property(IPDeatilsInfo.Latitude)]
        public string Latitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Latitude; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_Latitude = value; }
        }

        internal String m_Latitude;

        [Property(IPDeatilsInfo.Longitude)]
        public string Longitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Longitude; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_Longitude = value; }
        }

        internal String m_Longitude;

        [Property(IPDeatilsInfo.Country)]
        public string Country
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Country; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_Country = value; }
        }

        internal String m_Country;

        [Property(IPDeatilsInfo.Region)]
        public string Region
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_Region; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_Region = value; }
        }

        internal String m_Region;

        [Property(IPDeatilsInfo.City)]
        public string City
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_City; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_City = value; }
        }

        internal String m_City;

        /// <summary>
        /// The tag text is "Zip Code"; storing it as a string keeps leading zeros and letters in
        /// postal codes intact.
        /// </summary>
        [Property(IPDeatilsInfo.ZipCode)]
        public string ZipCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ZipCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ZipCode = value; }
        }

        internal String m_ZipCode;

        [Property(IPDeatilsInfo.TimeZone)]
        public string TimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_TimeZone; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_TimeZone = value; }
        }

        internal String m_TimeZone;

        [Property(IPDeatilsInfo.ISP)]
        public string ISP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ISP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ISP = value; }
        }

        internal String m_ISP;

        /// <summary>
        /// Sets all twenty-two fields to string.Empty, in a different order from their
        /// declarations. A property added without a matching line here leaves its field null on new
        /// instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPDetailsValue()
        {
            this.m_IP = string.Empty;
            this.m_Latitude = string.Empty;
            this.m_Longitude = string.Empty;
            this.m_Country = string.Empty;
            this.m_Region = string.Empty;
            this.m_City = string.Empty;
            this.m_ZipCode = string.Empty;
            this.m_TimeZone = string.Empty;
            this.m_ISP = string.Empty;
            this.m_IP_To = string.Empty;
            this.m_Country_Code = string.Empty;
            this.m_Domain_Name = string.Empty;
            this.m_NetSpeed = string.Empty;
            this.m_IDD_CODE = string.Empty;
            this.m_AREA_CODE = string.Empty;
            this.m_WEATHER_STATION_CODE = string.Empty;
            this.m_WEATHER_STATION_NAME = string.Empty;
            this.m_MCC = string.Empty;
            this.m_MNC = string.Empty;
            this.m_MOBILE_BRAND = string.Empty;
            this.m_ELEVATION = string.Empty;
            this.m_USAGE_TYPE = string.Empty;

        }
    }
}
