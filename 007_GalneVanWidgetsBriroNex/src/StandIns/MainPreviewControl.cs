// Plain stand-in for the Windows shell preview-handler host (PreviewHandlers): shell preview
// handlers are COM components of Windows and do not exist here. It previews nothing: every call
// answers false, and the caller then shows its no-preview image.
using System.Windows.Forms;

namespace PreviewHandlers
{
    public class MainPreviewControl : UserControl
    {
        /// <summary>Shows a file with the shell's preview handler for its type; none here, so false.</summary>
        public bool Preview_File(string p_filePath)
        {
            return false;
        }

        /// <summary>Shows an item (an embedded message) with the handler for its extension; none here, so false.</summary>
        public bool Preview_Object(Interfaces.PreviewParam p_param)
        {
            return false;
        }
    }
}

namespace PreviewHandlers.Interfaces
{
    /// <summary>What to preview: an item or a file path, and the extension that picks the handler.</summary>
    public class PreviewParam
    {
        public object m_Preview_object;
        public string m_Preview_path;
        public string m_preview_extension;
    }
}
