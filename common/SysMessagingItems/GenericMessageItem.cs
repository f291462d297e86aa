using System;
using System.Collections;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Base of every message item; its attachments are Attachment objects.
    /// </summary>
    public class GenericMessageItem
    {
        public ArrayList Attachments { get; set; } = new ArrayList();
    }
}
