/*
 * Describes one loose file by path, name, hash strings and metadata; with no base class it has no
 * Attachments list.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A loose file (document) item.
    /// </summary>
    public class DocumentItem
    {
        public DocumentID Doc_ID { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public string SHA1 { get; set; }
        public FileMetaDataProperties MetaData { get; set; }
    }
}
