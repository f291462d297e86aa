using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// An attachment of an item: a file (AsArray) or an embedded item (EmbeddedMessage).
    /// </summary>
    public class Attachment
    {
        public AttachmentID Attachment_ID { get; set; }
        public string Attachment_Path { get; set; }
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        /// <summary>With its leading dot.</summary>
        public string Extension { get; set; }
        public string ContentID { get; set; }
        public bool Hidden { get; set; }
        public bool IsEmbeded { get; set; }
        public object EmbeddedMessage { get; set; }
        public byte[] AsArray { get; set; }
        public int FileSize { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastModificationTime { get; set; }
        public FileMetaDataProperties FileMetaDataProperties { get; set; }
    }

    /// <summary>
    /// Metadata read from a file; properties beyond the known ones go in m_ExtraProperty.
    /// </summary>
    public class FileMetaDataProperties
    {
        public Dictionary<string, string> m_ExtraProperty = new Dictionary<string, string>();
    }
}
