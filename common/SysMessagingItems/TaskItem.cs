using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A task item. Writers show its properties by reflection.
    /// </summary>
    public class TaskItem : GenericMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string RTFBody { get; set; }
        public bool ReminderSet { get; set; }
        public DateTime ReminderTime { get; set; }
    }
}
