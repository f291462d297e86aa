/*
 * Looks up widget texts by key in a string table chosen by the type ResourceFetcher, using the
 * culture that ResourceMapper derives from SelectedLanguage. A key that is missing, or a lookup
 * that fails, yields the key itself, so callers always get a non-null string for a non-null key.
 * The nested classes expose grid headers and messages as properties that look up on every read, so
 * a change of language shows without rebuilding anything. ResourceMapper turns the language name
 * into a culture and falls back to the invariant one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The widgets' texts, read from the string table ResourceFetcher.resx (English) in the
    /// language of ResourceMapper.SelectedLanguage. A key the table lacks gives the key itself.
    /// </summary>
    public static class ResourceFetcher
    {
        private const string CLASS_NAME = "ResourceFetcher";
        /// <summary>
        /// Created once, when the class is first used. It finds the resources named after the
        /// type's full name in its assembly.
        /// </summary>
        private static readonly ResourceManager m_objResourceManager = new ResourceManager(typeof(ResourceFetcher));

        public static string GetString(string p_key)
        {
            string l_value = null;
            try
            {
                // ResourceManager falls back through parent cultures to the neutral table, for
                // example from "de-DE" to "de" and then to the invariant table. A failure such as
                // a missing resource set is logged and treated as a missing key.
                l_value = m_objResourceManager.GetString(p_key, ResourceMapper.SelectedCulture);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetString", ex);
            }
            // Either null (the key is missing or the lookup threw) or a found text. For example,
            // GetString("CONTACTGRID_FULLNAME") with no entry returns "CONTACTGRID_FULLNAME".
            return l_value ?? p_key;
        }

        /// <summary>
        /// Same result as GetString.
        /// </summary>
        public static string GetStringValue(string p_key)
        {
            return GetString(p_key);
        }

        /// <summary>
        /// These properties cache nothing; each read is a new GetString call.
        /// </summary>
        public static class AttachmentsGridColDispNames
        {
            public static string SOURCE_FILE_NAME { get { return GetString("ATTACHMENTSGRID_SOURCE_FILE_NAME"); } }
            public static string ATTACHMENT_NAME { get { return GetString("ATTACHMENTSGRID_ATTACHMENT_NAME"); } }
            public static string MAIL_SUBJECT { get { return GetString("ATTACHMENTSGRID_MAIL_SUBJECT"); } }
            public static string ATTACHMENT_SIZE { get { return GetString("ATTACHMENTSGRID_ATTACHMENT_SIZE"); } }
        }

        public static class ContactGridColDispNames
        {
            public static string FULLNAME { get { return GetString("CONTACTGRID_FULLNAME"); } }
            public static string COMPANY { get { return GetString("CONTACTGRID_COMPANY"); } }
            public static string DESIGNATION { get { return GetString("CONTACTGRID_DESIGNATION"); } }
            public static string EMAILADDRESS1 { get { return GetString("CONTACTGRID_EMAILADDRESS1"); } }
            public static string EMAILADDRESS2 { get { return GetString("CONTACTGRID_EMAILADDRESS2"); } }
            public static string EMAILADDRESS3 { get { return GetString("CONTACTGRID_EMAILADDRESS3"); } }
            public static string HOMEPHONE1 { get { return GetString("CONTACTGRID_HOMEPHONE1"); } }
            public static string MOBILEPHONE1 { get { return GetString("CONTACTGRID_MOBILEPHONE1"); } }
            public static string BUSINESSPHONE1 { get { return GetString("CONTACTGRID_BUSINESSPHONE1"); } }
        }

        public static class CalendarGridColDispNames
        {
            public static string SUBJECT { get { return GetString("CALENDARGRID_SUBJECT"); } }
        }

        /// <summary>The host's shortcut keys, by command name, that the list controls read.</summary>
        public static class LocalManager
        {
            /// <summary>
            /// One shared dictionary, created empty and not tied to the string table or the
            /// language. Readers see whatever entries were added before they read.
            /// </summary>
            public static Dictionary<string, string> m_dictShortcutKeys = new Dictionary<string, string>();
        }

        public static class MailImportanceGridColDispNames
        {
            public static string REVIEWER_NAME { get { return GetString("MAILIMPORTANCEGRID_REVIEWER_NAME"); } }
            public static string VOTES { get { return GetString("MAILIMPORTANCEGRID_VOTES"); } }
        }

        public static class UTIL_MSG
        {
            public static string UTIL_MSG_PLEASE_ADD_COMMENTS { get { return GetString("UTIL_MSG_PLEASE_ADD_COMMENTS"); } }
        }
    }

    /// <summary>
    /// The language the widgets show their texts in (a culture name such as "en" or "de-DE");
    /// empty or unknown means the English table.
    /// </summary>
    public static class ResourceMapper
    {
        public static string SelectedLanguage { get; set; }

        /// <summary>
        /// Computed on every read, so a new CultureInfo is built for each lookup.
        /// </summary>
        internal static CultureInfo SelectedCulture
        {
            get
            {
                try
                {
                    // A null or empty language selects the invariant culture, which is the neutral
                    // (English) table.
                    return string.IsNullOrEmpty(SelectedLanguage) ? CultureInfo.InvariantCulture : new CultureInfo(SelectedLanguage);
                }
                catch (CultureNotFoundException)
                {
                    // A name .NET does not recognise, such as "xx-YY", throws
                    // CultureNotFoundException and falls back to the invariant culture.
                    return CultureInfo.InvariantCulture;
                }
            }
        }
    }
}
