using System;

namespace TORTEZA.Writer
{
    /// <summary>
    /// Tells the caller that a writer saved a file under another name than the one asked for.
    /// </summary>
    public class ExportFileInfo
    {
        public string OriginalFileName { get; set; }
        public string ChangedFileName { get; set; }
    }
}
