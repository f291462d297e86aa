using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex;

namespace SysHexEditor
{
    /// <summary>
    /// Shows a file's bytes, 16 a line: the offset, the bytes in hex and as characters. Lines are
    /// read from the file as they are shown, so large files open at once.
    /// </summary>
    public class SysHexViewer : UserControl
    {
        private const string CLASS_NAME = "SysHexViewer";
        private const int BYTES_PER_LINE = 16;
        private readonly ListView m_listView = new ListView();
        private FileStream m_objStream;

        public SysHexViewer()
        {
            m_listView.Dock = DockStyle.Fill;
            m_listView.View = System.Windows.Forms.View.Details;
            m_listView.VirtualMode = true;
            m_listView.FullRowSelect = true;
            m_listView.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            m_listView.Columns.Add("Offset", 80);
            m_listView.Columns.Add("00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F", 400);
            m_listView.Columns.Add("Text", 140);
            m_listView.RetrieveVirtualItem += ListView_RetrieveVirtualItem;
            Controls.Add(m_listView);
        }

        /// <summary>Shows the file; the one shown before is closed.</summary>
        public void OpenFile(string p_filePath)
        {
            CloseFile();
            m_objStream = new FileStream(p_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            m_listView.VirtualListSize = (int)Math.Min(int.MaxValue, (m_objStream.Length + BYTES_PER_LINE - 1) / BYTES_PER_LINE);
            m_listView.Invalidate();
        }

        /// <summary>The hex line of the given bytes: offset, hex and printable characters.</summary>
        internal static string[] FormatLine(long p_offset, byte[] p_bytes, int p_count)
        {
            StringBuilder l_hex = new StringBuilder();
            StringBuilder l_text = new StringBuilder();
            for (int i = 0; i < p_count; i++)
            {
                l_hex.Append(p_bytes[i].ToString("X2")).Append(' ');
                l_text.Append(p_bytes[i] >= 0x20 && p_bytes[i] < 0x7F ? (char)p_bytes[i] : '.');
            }
            return new string[] { p_offset.ToString("X8"), l_hex.ToString().TrimEnd(), l_text.ToString() };
        }

        private void ListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            byte[] l_bytes = new byte[BYTES_PER_LINE];
            int l_count = 0;
            long l_offset = (long)e.ItemIndex * BYTES_PER_LINE;
            try
            {
                if (m_objStream != null)
                {
                    m_objStream.Position = l_offset;
                    l_count = m_objStream.Read(l_bytes, 0, BYTES_PER_LINE);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ListView_RetrieveVirtualItem", ex);
            }
            e.Item = new ListViewItem(FormatLine(l_offset, l_bytes, l_count));
        }

        private void CloseFile()
        {
            m_listView.VirtualListSize = 0;
            if (m_objStream != null)
                m_objStream.Dispose();
            m_objStream = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CloseFile();
            base.Dispose(disposing);
        }
    }
}
