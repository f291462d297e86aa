using System;

namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// The settings of one export, handed by the factory to the writer unchanged.
    /// </summary>
    public class CreateWriterParams
    {
        public string DestinationFolderPath { get; set; }
        public string DestinationFileNameWithoutExtension { get; set; }
        public string TempStorageFolderPath { get; set; }
        public string ShortFolderPath { get; set; }
    }
}
