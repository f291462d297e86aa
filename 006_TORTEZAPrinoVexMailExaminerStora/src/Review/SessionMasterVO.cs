/*
 * Holds one session row: its ID, its login, logout and last-action times, and its user and
 * customer IDs. Each property carries a Property attribute naming a SessionMasterTBL column, but
 * SessionID is a plain field with no attribute.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SessionMasterVO
    {

        public ulong SessionID;

        [Property("SESSION_LOGIN_TIME")]
        public DateTime LoginTime { get; set; }

        [Property("SESSION_LOGOUT_TIME")]
        public DateTime LogoutTime { get; set; }

        [Property("SESSION_LAST_ACTION_PERFORMED")]
        public DateTime LastActionPerformedTime { get; set; }

        [Property("SESSION_USER_ID")]
        public ulong UserID { get; set; }

        [Property("SESSION_CUST_ID")]
        public ulong CustID { get; set; }

        public SessionMasterVO()
        {
            // Only SessionID is set here. The three DateTime properties stay at DateTime's default
            // value.
            SessionID = 0;
        }
    }
}
