using System;

namespace TORTEZA.SysWriterCommon
{
    /// <summary>
    /// Page details of a PDF export; MIMEView adds the mail's header block.
    /// </summary>
    public class PDFPageDetails
    {
        public bool MIMEView { get; set; }
    }
}
