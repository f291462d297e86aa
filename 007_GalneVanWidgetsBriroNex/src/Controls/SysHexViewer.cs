using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SysHexEditor
{
    /// <summary>
    /// Shows a file's bytes, 16 a line: the offset, the bytes in hex and as characters. The file is
    /// read once and not kept open, so others may rewrite it; lines are formatted as they are shown.
    /// </summary>
    public class SysHexViewer : UserControl
    {
        private const int BYTES_PER_LINE = 16;
        private readonly ListView m_listView = new ListView();
        private byte[] m_arrBytes;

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
            m_listView.VirtualListSize = 0;
            m_arrBytes = File.ReadAllBytes(p_filePath);
            m_listView.VirtualListSize = (m_arrBytes.Length + BYTES_PER_LINE - 1) / BYTES_PER_LINE;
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
            int l_offset = e.ItemIndex * BYTES_PER_LINE;
            int l_count = m_arrBytes == null ? 0 : Math.Max(0, Math.Min(BYTES_PER_LINE, m_arrBytes.Length - l_offset));
            if (l_count > 0)
                Array.Copy(m_arrBytes, l_offset, l_bytes, 0, l_count);
            e.Item = new ListViewItem(FormatLine(l_offset, l_bytes, l_count));
        }
    }
}
