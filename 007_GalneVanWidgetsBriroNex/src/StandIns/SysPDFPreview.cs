// Plain stand-in for the product's PDF viewer control (a PDF renderer, not available here). It
// holds the values the attachment view sets and renders nothing: the PDF's file name is shown on
// the control's background image.
using System.Windows.Forms;

namespace MailExaminer.UserControls
{
    public class SysPDFPreview : UserControl
    {
        private readonly Label m_lblFile = new Label { Dock = DockStyle.Top, AutoSize = true, BackColor = System.Drawing.Color.Transparent };
        private string m_strFullPath = "";

        public SysPDFPreview()
        {
            Controls.Add(m_lblFile);
        }

        public int CurrentViewedPage { get; set; }
        public int NumberOfPages { get; set; }
        public byte[] FileByteArray { get; set; }
        public string PreviewFilePath { get; set; }
        public string PreviewFolderPath { get; set; }

        /// <summary>The PDF file shown.</summary>
        public string FullPath
        {
            get { return m_strFullPath; }
            set { m_strFullPath = value ?? ""; m_lblFile.Text = System.IO.Path.GetFileName(m_strFullPath); }
        }
    }
}
