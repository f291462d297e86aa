/*
 * Holds the fields of one journal entry as plain settable values; its attachments come from
 * GenericMessageItem.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A journal item. Writers show its properties by reflection.
    /// </summary>
    public class JournalItem : GenericMessageItem
    {
        /// <summary>
        /// A MailID, so its unique id is the folder id and item id joined by an underscore.
        /// </summary>
        public MailID Journal_ID { get; set; }
        public string Type { get; set; }
        public string TypeDescription { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string RTFBody { get; set; }
        public DateTime Start { get; set; }
        /// <summary>In minutes.</summary>
        public int Duration { get; set; }
        public string Companies { get; set; }
        public string Categories { get; set; }
        public string ContactNames { get; set; }
        public string Contacts { get; set; }
    }
}
