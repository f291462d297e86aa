using System;
using System.IO;
using System.Windows.Forms;

namespace MailForensicsApp
{
    /// <summary>
    /// The window over the items of one folder.
    /// </summary>
    public class MainForm : Form
    {
        private const string CLASS_NAME = "MainForm";
        public string m_strFolder;
        public FolderReader m_objItems;

        public MainForm(string p_strFolder, FolderReader p_objItems)
        {
            m_strFolder = p_strFolder;
            m_objItems = p_objItems;
            Text = Path.GetFileName(Path.GetFullPath(p_strFolder).TrimEnd(Path.DirectorySeparatorChar));
            Size = new System.Drawing.Size(1200, 800);
        }
    }
}
