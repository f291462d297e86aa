using System;
using System.Collections;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysWriterCommon;

namespace TORTEZA.Writer
{
    /// <summary>
    /// What a writer needs to write one item. An empty TempStorageFolderPath means "write the file";
    /// a set one means "fill HtmlContent and AttachmentsName" for a PDF writer.
    /// </summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem { get; set; }
        public string DestinationFolderPath { get; set; }
        public string DestinationFileNameWithoutExtension { get; set; }
        public string TempStorageFolderPath { get; set; }
        public string ShortFolderPath { get; set; }
        public string HtmlContent { get; set; }
        public ArrayList AttachmentsName { get; set; }
        public PDFPageDetails pdfPageDetails { get; set; }
    }
}
