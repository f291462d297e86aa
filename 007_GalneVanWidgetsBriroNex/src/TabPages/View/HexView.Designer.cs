namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class HexView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_sysHexViewer = new SysHexEditor.SysHexViewer();
            this.SuspendLayout();
            // 
            // m_sysHexViewer
            // 
            this.m_sysHexViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sysHexViewer.Location = new System.Drawing.Point(0, 0);
            this.m_sysHexViewer.Margin = new System.Windows.Forms.Padding(0);
            this.m_sysHexViewer.Name = "m_sysHexViewer";
            this.m_sysHexViewer.Size = new System.Drawing.Size(150, 150);
            this.m_sysHexViewer.TabIndex = 0;
            // 
            // HexView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_sysHexViewer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HexView";
            this.ResumeLayout(false);

        }

        #endregion

        private SysHexEditor.SysHexViewer m_sysHexViewer;
    }
}
