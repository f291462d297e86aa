/*
 * Holds one row of an export job report as eleven string properties, each tagged with a Property
 * attribute whose text equals the property name. Each property passes straight through to an
 * internal field with an m_ prefix, so other code in the same assembly can read or write that
 * field directly and skip the accessor. The constructor fills ten of the fields with empty
 * strings. ITEM_ID is the one it leaves alone, so that property stays null until a caller assigns
 * it.
 */
using System.Runtime.CompilerServices;
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class ExportJobReportValue
    {
        /// <summary>
        /// ITEM_ID is the only property the constructor does not initialise, so a new instance
        /// returns null here rather than an empty string.
        /// </summary>
        [Property("ITEM_ID")]
        public string ITEM_ID
        {
            // NoInlining stops the JIT from folding this accessor into its callers, so it always
            // runs as a separate method call; every accessor and constructor in these files
            // carries the same option.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ITEM_ID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ITEM_ID = value; }
        }

        /// <summary>
        /// The field is internal rather than private, so other types in the assembly can set it
        /// without going through the setter.
        /// </summary>
        internal String m_ITEM_ID;

        [Property("MD5")]
        public string MD5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_MD5; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_MD5 = value; }
        }

        /// <summary>
        /// The value is kept as plain text, and nothing here checks its length or format, so any
        /// string, including an empty one, is accepted.
        /// </summary>
        internal String m_MD5;

        [Property("SOURCE_FILE")]
        public string SOURCE_FILE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_SOURCE_FILE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_SOURCE_FILE = value; }
        }

        internal String m_SOURCE_FILE;

        [Property("FOLDER")]
        public string FOLDER
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_FOLDER; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_FOLDER = value; }
        }

        internal String m_FOLDER;

        [Property("SUBJECT")]
        public string SUBJECT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_SUBJECT; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_SUBJECT = value; }
        }

        internal String m_SUBJECT;

        [Property("ITEM_TYPE")]
        public string ITEM_TYPE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ITEM_TYPE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ITEM_TYPE = value; }
        }

        internal String m_ITEM_TYPE;

        [Property("EXPORT_STATUS")]
        public string EXPORT_STATUS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_EXPORT_STATUS; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_EXPORT_STATUS = value; }
        }

        internal String m_EXPORT_STATUS;

        [Property("EXPORTED_PATH")]
        public string EXPORTED_PATH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_EXPORTED_PATH; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_EXPORTED_PATH = value; }
        }

        internal String m_EXPORTED_PATH;

        [Property("EXCLUDE_TYPE")]
        public string EXCLUDE_TYPE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_EXCLUDE_TYPE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_EXCLUDE_TYPE = value; }
        }

        internal String m_EXCLUDE_TYPE;

        /// <summary>
        /// The field is a string, not a bool, so whatever text a caller stores comes back
        /// unchanged, and a row that was never set yields an empty string.
        /// </summary>
        [Property("ISLONG_PATH")]
        public string ISLONG_PATH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ISLONG_PATH; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ISLONG_PATH = value; }
        }

        internal String m_ISLONG_PATH;

        [Property("ORIGINAL_PATH")]
        public string ORIGINAL_PATH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ORIGINAL_PATH; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_ORIGINAL_PATH = value; }
        }

        internal String m_ORIGINAL_PATH;


        /// <summary>
        /// Sets ten string fields to string.Empty so that readers of a new row see empty text
        /// instead of null; m_ITEM_ID is skipped and stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExportJobReportValue()
        {
            this.m_MD5 = string.Empty;
            this.m_SOURCE_FILE = string.Empty;
            this.m_FOLDER = string.Empty;
            this.m_SUBJECT = string.Empty;
            this.m_ITEM_TYPE = string.Empty;
            this.m_EXPORT_STATUS = string.Empty;
            this.m_EXPORTED_PATH = string.Empty;
            this.m_EXCLUDE_TYPE = string.Empty;
            this.m_ISLONG_PATH = string.Empty;
            this.m_ORIGINAL_PATH = string.Empty;


        }
    }
}
