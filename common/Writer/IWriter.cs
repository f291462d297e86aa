using System;

namespace TORTEZA.Writer
{
    /// <summary>
    /// A writer of one export: writes one item at a time.
    /// </summary>
    public interface IWriter
    {
        /// <summary>
        /// Writes the item of p_Params; gives the saved path and whether its name was changed.
        /// p_diskFullInfo must be true for anything to be written.
        /// </summary>
        bool Write(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool p_diskFullInfo);
    }

    /// <summary>
    /// Creates the writer of one export from that export's settings.
    /// </summary>
    public abstract class IWriterFactory
    {
        public abstract IWriter CreateInstance(SysWriterCommon.CreateWriterParams p_objCreateParam);
    }
}
