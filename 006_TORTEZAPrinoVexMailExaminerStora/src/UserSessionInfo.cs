/*
 * Column names for user sessions: session, email, operation type, last ping time and an int ID.
 * DTLastPingedON is the only DateTime column.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UserSessionInfo
    {
        [Custom(false, typeof(string))]
        public const string SessionID = "SessionID";
        [Custom(false, typeof(string))]
        public const string EmailID = "EmailID";
        [Custom(false, typeof(string))]
        public const string OperationType = "OperationType";
        [Custom(false, typeof(DateTime))]
        public const string DTLastPingedON = "DTLastPingedON";
        /// <summary>
        /// UserSessionValue has no member for this column.
        /// </summary>
        [Custom(false, typeof(int))]
        public const string ID = "ID";
    }
}
