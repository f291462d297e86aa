/*
 * Holds the fields of one calendar item as plain settable values with no logic of its own. Its
 * attachments come from GenericMessageItem, which starts them as an empty ArrayList.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A calendar item.
    /// </summary>
    public class AppointmentItem : GenericMessageItem
    {
        /// <summary>
        /// A MailID, so GetUniqueID yields "folder_item"; for example, folder "F1" and item "7"
        /// give "F1_7".
        /// </summary>
        public MailID Appointment_ID { get; set; }
        /// <summary>
        /// A public field left null until a caller assigns a list.
        /// </summary>
        public List<string> m_TagList;
        public string Subject { get; set; }
        public string Location { get; set; }
        public string SenderName { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public string RTFBody { get; set; }
        public string MessageClass { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }
        public string RecurrenceString { get; set; }
        public string Categories { get; set; }
        public int Importance { get; set; }
        public int BusyStatus { get; set; }
        /// <summary>In minutes.</summary>
        public int Duration { get; set; }
        public bool IsRecurring { get; set; }
        public bool AllDayEvent { get; set; }
        public bool Sent { get; set; }
        /// <summary>
        /// Date fields that are never set stay at DateTime.MinValue.
        /// </summary>
        public DateTime ReminderTime { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime ClipStart { get; set; }
        public DateTime ClipEnd { get; set; }
    }
}
