/*
 * Defines the export job table as a pair of classes. ExportJob lists twenty-two column names as
 * string constants, and each constant's Custom attribute carries a flag and the column's CLR type.
 * JOB_ID is the only column flagged true. ExportJobValue holds one job row with one property per
 * column, and each property's Property attribute repeats the matching constant's value to tie the
 * two together. Every value in the row is kept as a string, so counts, times and flags declared
 * long, DateTime or bool reach callers as text and need converting before numeric, date or boolean
 * use.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// ExportJob Table Information
    /// </summary>
    public class ExportJob
    {
        ///<summary>
        ///Primary Key
        ///</summary>
        [Custom(true, typeof(string))]
        public const string JOB_ID = "JOB_ID";

        ///<summary>
        ///Job Title value
        ///</summary>
        [Custom(false, typeof(string))]
        public const string JOB_TITLE = "JOB_TITLE";

        ///<summary>
        ///Job Note value
        ///</summary>
        [Custom(false, typeof(string))]
        public const string JOB_NOTE = "JOB_NOTE";

        ///<summary>
        ///Job Export Context value
        ///</summary>
        [Custom(false, typeof(string))]
        public const string JOB_EXPORT_CONTEXT = "JOB_EXPORT_CONTEXT";

        ///<summary>
        ///Job Export Context Information value
        ///</summary>
        [Custom(false, typeof(string))]
        public const string JOB_EXPORT_CONTEXT_INFORMATION = "JOB_EXPORT_CONTEXT_INFORMATION";

        ///<summary>
        ///Type of Export value
        ///</summary>
        [Custom(false, typeof(string))]
        public const string EXPORT_TYPE = "EXPORT_TYPE";

        ///<summary>
        ///Naming Convention value
        ///</summary>
        [Custom(false, typeof(string))]
        public const string NAMING_CONVENTION = "NAMING_CONVENTION";

        ///<summary>
        ///Success count of exported files
        ///</summary>
        [Custom(false, typeof(long))]
        public const string SUCCESS_COUNT = "SUCCESS_COUNT";

        ///<summary>
        ///Failed count of exported files
        ///</summary>
        [Custom(false, typeof(long))]
        public const string FAILED_COUNT = "FAILED_COUNT";

        ///<summary>
        ///Privilage count of exported files
        ///</summary>
        [Custom(false, typeof(long))]
        public const string PRIVILAGE_COUNT = "PRIVILAGE_COUNT";

        ///<summary>
        ///Duplicate count of exported files
        ///</summary>
        [Custom(false, typeof(long))]
        public const string DUPLICATE_COUNT = "DUPLICATE_COUNT";

        ///<summary>
        ///Time when the job were started
        ///</summary>
        [Custom(false, typeof(System.DateTime))]
        public const string START_TIME = "START_TIME";

        ///<summary>
        ///Time when the job completed
        ///</summary>
        [Custom(false, typeof(System.DateTime))]
        public const string END_TIME = "END_TIME";

        ///<summary>
        ///Number of Export Entries
        ///</summary>
        [Custom(false, typeof(long))]
        public const string NUMBER_OF_EXPORT_ENTRIES = "NUMBER_OF_EXPORT_ENTRIES";

        ///<summary>
        ///Export duplicate option
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string EXCLUDDE_DUPLICATE = "EXCLUDDE_DUPLICATE";

        ///<summary>
        ///Destination path for export
        ///</summary>
        [Custom(false, typeof(string))]
        public const string DESTINATION_PATH = "DESTINATION_PATH";

        ///<summary>
        ///Database path of job
        ///</summary>
        [Custom(false, typeof(string))]
        public const string DATABASE_PATH = "DATABASE_PATH";

        ///<summary>
        ///Percentage of job completion
        ///</summary>
        [Custom(false, typeof(string))]
        public const string PERCENTAGE = "PERCENTAGE";

        ///<summary>
        ///Export Status;
        ///</summary>
        [Custom(false, typeof(string))]
        public const string EXPORT_STATUS = "EXPORT_STATUS";

        /// <summary>
        /// Export Serialized Object File path
        /// </summary>
        [Custom(false, typeof(string))]
        public const string EXPORT_SERIALIZED_PATH = "EXPORT_SERIALIZED_PATH";
        
        /// <summary>
        /// Declared as a bool column like EXCLUDDE_DUPLICATE, but ExportJobValue stores it as a
        /// string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string IS_DEMOLIMITATION  = "IS_DEMOLIMITATION";

        ///<summary>
        ///Not supported count of exported files
        ///</summary>
        [Custom(false, typeof(long))]
        public const string NOT_SUPPORTED_COUNT = "NOT_SUPPORTED_COUNT";
    }

    /// <summary>
    /// Export job Table Value
    /// </summary>
    public class ExportJobValue
    {
        /// <summary>
        /// The constructor does not set this field, so a new row's JOB_ID is null until assigned,
        /// unlike most fields, which start empty.
        /// </summary>
        internal string m_JOB_ID;
        internal string m_JOB_TITLE;
        internal string m_EXPORT_TYPE;
        internal string m_NAMING_CONVENTION;
        /// <summary>
        /// The count fields hold numbers as text and start as empty strings, so calling long.Parse
        /// on a new row's count throws a FormatException instead of returning 0.
        /// </summary>
        internal string m_SUCCESS_COUNT;
        internal string m_FAILED_COUNT;
        internal string m_DUPLICATE_COUNT;
        internal string m_PRIVILAGE_COUNT;
        /// <summary>
        /// START_TIME and END_TIME are also skipped by the constructor and stay null until set,
        /// even though their columns are declared DateTime.
        /// </summary>
        internal string m_START_TIME;
        internal string m_END_TIME;
        internal string m_NUMBER_OF_EXPORT_ENTRIES;
        /// <summary>
        /// Holds a bool column as text; bool.TryParse returns false for the initial empty string,
        /// so an unset value and an explicit false look alike to a caller who only uses the parsed
        /// result.
        /// </summary>
        internal string m_EXCLUDDE_DUPLICATE;
        internal string m_DESTINATION_PATH;
        internal string m_DATABASE_PATH;
        /// <summary>
        /// PERCENTAGE is declared as a string column, so here, unlike the counts, the stored text
        /// matches the column type.
        /// </summary>
        internal string m_PERCENTAGE;
        internal string m_EXPORT_STATUS;
        internal string m_EXPORT_SERIALIZED_PATH;
        internal string m_NOT_SUPPORTED_COUNT;

        /// <summary>
        /// Same bool-as-text storage as m_EXCLUDDE_DUPLICATE, starting as an empty string.
        /// </summary>
        internal string m_IS_DEMOLIMITATION;

        /// <summary>
        /// The three job text fields come last here, while their constants follow JOB_TITLE in
        /// ExportJob.
        /// </summary>
        internal string m_JOB_NOTE;
        internal string m_JOB_EXPORT_CONTEXT;
        internal string m_JOB_EXPORT_CONTEXT_INFORMATION;
        /// <summary>
        /// Each property below passes its value straight to or from its field with no validation or
        /// conversion, so null or malformed text is stored exactly as given.
        /// </summary>
        [Property("JOB_ID")]
        public string JOB_ID
        {
            get { return m_JOB_ID; }
            set { m_JOB_ID = value; }
        }

        [Property("JOB_TITLE")]
        public string JOB_TITLE
        {
            get { return m_JOB_TITLE; }
            set { m_JOB_TITLE = value; }
        }

        [Property("EXPORT_TYPE")]
        public string EXPORT_TYPE
        {
            get { return m_EXPORT_TYPE; }
            set { m_EXPORT_TYPE = value; }
        }
        [Property("NAMING_CONVENTION")]
        public string NAMING_CONVENTION
        {
            get { return m_NAMING_CONVENTION; }
            set { m_NAMING_CONVENTION = value; }
        }
        /// <summary>
        /// The count properties accept any string, so nothing here stops a non-numeric or negative
        /// value from reaching a column declared long.
        /// </summary>
        [Property("SUCCESS_COUNT")]
        public string SUCCESS_COUNT
        {
            get { return m_SUCCESS_COUNT; }
            set { m_SUCCESS_COUNT = value; }
        }
        [Property("FAILED_COUNT")]
        public string FAILED_COUNT
        {
            get { return m_FAILED_COUNT; }
            set { m_FAILED_COUNT = value; }
        }
        [Property("DUPLICATE_COUNT")]
        public string DUPLICATE_COUNT
        {
            get { return m_DUPLICATE_COUNT; }
            set { m_DUPLICATE_COUNT = value; }
        }
        [Property("PRIVILAGE_COUNT")]
        public string PRIVILAGE_COUNT
        {
            get { return m_PRIVILAGE_COUNT; }
            set { m_PRIVILAGE_COUNT = value; }
        }
        /// <summary>
        /// This property sits among the other counts, but its Property string matches the constant
        /// declared last in ExportJob.
        /// </summary>
        [Property("NOT_SUPPORTED_COUNT")]
        public string NOT_SUPPORTED_COUNT
        {
            get { return m_NOT_SUPPORTED_COUNT; }
            set { m_NOT_SUPPORTED_COUNT = value; }
        }
        /// <summary>
        /// No DateTime formatting happens here, so the text format of START_TIME and END_TIME is
        /// whatever the code that sets them uses.
        /// </summary>
        [Property("START_TIME")]
        public string START_TIME
        {
            get { return m_START_TIME; }
            set { m_START_TIME = value; }
        }
        [Property("END_TIME")]
        public string END_TIME
        {
            get { return m_END_TIME; }
            set { m_END_TIME = value; }
        }
        [Property("NUMBER_OF_EXPORT_ENTRIES")]
        public string NUMBER_OF_EXPORT_ENTRIES
        {
            get { return m_NUMBER_OF_EXPORT_ENTRIES; }
            set { m_NUMBER_OF_EXPORT_ENTRIES = value; }
        }
        /// <summary>
        /// The attribute string matches the constant's value exactly, spelling included.
        /// </summary>
        [Property("EXCLUDDE_DUPLICATE")]
        public string EXCLUDDE_DUPLICATE
        {
            get { return m_EXCLUDDE_DUPLICATE; }
            set { m_EXCLUDDE_DUPLICATE = value; }
        }
        [Property("DESTINATION_PATH")]
        public string DESTINATION_PATH
        {
            get { return m_DESTINATION_PATH; }
            set { m_DESTINATION_PATH = value; }
        }
        [Property("DATABASE_PATH")]
        public string DATABASE_PATH
        {
            get { return m_DATABASE_PATH; }
            set { m_DATABASE_PATH = value; }
        }
        /// <summary>
        /// The setter does not check that the text is a number or lies in any range.
        /// </summary>
        [Property("PERCENTAGE")]
        public string PERCENTAGE
        {
            get { return m_PERCENTAGE; }
            set { m_PERCENTAGE = value; }
        }
        [Property("EXPORT_STATUS")]
        public string EXPORT_STATUS
        {
            get { return m_EXPORT_STATUS; }
            set { m_EXPORT_STATUS = value; }
        }
        /// <summary>
        /// Stores a file path as plain text, with no check that the path exists or is well formed.
        /// </summary>
        [Property("EXPORT_SERIALIZED_PATH")]
        public string EXPORT_SERIALIZED_PATH
        {
            get { return m_EXPORT_SERIALIZED_PATH; }
            set { m_EXPORT_SERIALIZED_PATH = value; }
        }

        /// <summary>
        /// Mirrors the bool column declared at IS_DEMOLIMITATION in ExportJob and starts as an
        /// empty string.
        /// </summary>
        [Property("IS_DEMOLIMITATION")]
        public string IS_DEMOLIMITATION
        {
            get { return m_IS_DEMOLIMITATION; }
            set { m_IS_DEMOLIMITATION = value; }
        }

        [Property("JOB_NOTE")]
        public string JOB_NOTE
        {
            get { return m_JOB_NOTE; }
            set { m_JOB_NOTE = value; }
        }

        /// <summary>
        /// JOB_EXPORT_CONTEXT and JOB_EXPORT_CONTEXT_INFORMATION are separate columns, each
        /// declared as string, with separate fields.
        /// </summary>
        [Property("JOB_EXPORT_CONTEXT")]
        public string JOB_EXPORT_CONTEXT
        {
            get { return m_JOB_EXPORT_CONTEXT; }
            set { m_JOB_EXPORT_CONTEXT = value; }
        }

        [Property("JOB_EXPORT_CONTEXT_INFORMATION")]
        public string JOB_EXPORT_CONTEXT_INFORMATION
        {
            get { return m_JOB_EXPORT_CONTEXT_INFORMATION; }
            set { m_JOB_EXPORT_CONTEXT_INFORMATION = value; }
        }
        /// <summary>
        /// Sets nineteen of the twenty-two fields to an empty string. m_JOB_ID, m_START_TIME and
        /// m_END_TIME are not set and stay null, so a new row reads null for those three and empty
        /// text for all the others.
        /// </summary>
        public ExportJobValue()
        {
            m_JOB_TITLE = string.Empty;
            m_EXPORT_TYPE = string.Empty;
            m_NAMING_CONVENTION = string.Empty;
            m_SUCCESS_COUNT = string.Empty;
            m_FAILED_COUNT = string.Empty;
            m_DUPLICATE_COUNT = string.Empty;
            m_PRIVILAGE_COUNT = string.Empty;
            m_NUMBER_OF_EXPORT_ENTRIES = string.Empty;
            m_EXCLUDDE_DUPLICATE = string.Empty;
            m_DESTINATION_PATH = string.Empty;
            m_DATABASE_PATH = string.Empty;
            m_PERCENTAGE = string.Empty;
            m_EXPORT_STATUS = string.Empty;
            m_EXPORT_SERIALIZED_PATH = string.Empty;
            m_NOT_SUPPORTED_COUNT = string.Empty;
            m_IS_DEMOLIMITATION = string.Empty;
            m_JOB_NOTE = string.Empty;
            m_JOB_EXPORT_CONTEXT = string.Empty;
            m_JOB_EXPORT_CONTEXT_INFORMATION = string.Empty;
        }
    }
}
