/*
 * Names the columns of keyword search records, and tags each constant with a Custom attribute that
 * carries a flag and a CLR type. keywordId is the only constant with a true flag. The nine
 * hit-count columns are declared Int32, and the rest String, including the SentStartDate to
 * ReceiveEndDate columns. Several identifiers differ from their text; for example, Cli_SerilzPath
 * holds "Client_SerializePath" and Svr_HitCount holds "Server_HitCount".
 */
using System.Runtime.CompilerServices;
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class KeywordInfo
    {
        /// <summary>
        /// The identifier keywordId starts in lower case while its text is "KeywordId"; keyword and
        /// "Keyword" differ in the same way.
        /// </summary>
        [Custom(true, typeof(String))]
        public const string keywordId = "KeywordId";

        [Custom(false, typeof(String))]
        public const string keyword = "Keyword";

        [Custom(false, typeof(String))]
        public const string Cli_SerilzPath = "Client_SerializePath";

        [Custom(false, typeof(String))]
        public const string Svr_SerilzPath = "Server_SerializePath";

        [Custom(false, typeof(Int32))]
        public const string Mail_HitCount = "Mail_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Chat_HitCount = "Chat_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Call_HitCount = "Call_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Sms_HitCount = "Sms_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Attachment_HitCount = "Attachment_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Calender_HitCount = "Calender_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Document_HitCount = "Document_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Cli_HitCount = "Client_HitCount";

        [Custom(false, typeof(Int32))]
        public const string Svr_HitCount = "Server_HitCount";

        [Custom(false, typeof(String))]
        public const string CaseID = "CaseID";

        /// <summary>
        /// The date columns are typed String rather than a date type, so this declaration does not
        /// fix the format of stored dates.
        /// </summary>
        [Custom(false, typeof(String))]
        public const string SentStartDate = "SentStartDate";

        [Custom(false, typeof(String))]
        public const string SentEndDate = "SentEndDate";

        [Custom(false, typeof(String))]
        public const string ReceiveStartDate = "ReceiveStartDate";

        [Custom(false, typeof(String))]
        public const string ReceiveEndDate = "ReceiveEndDate";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeywordInfo()
        { }
    }
}
