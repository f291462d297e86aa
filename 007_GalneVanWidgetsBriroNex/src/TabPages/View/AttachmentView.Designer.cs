namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class AttachmentView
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
            this.m_nonFlickerSplitContainer = new GalneVan.Tools.NonFlickerSplitContainer();
            this.NormalAttachmentViewObj = new GalneVan.Widgets.BriroNex.TabPages.View.NormalAttachmentView();
            ((System.ComponentModel.ISupportInitialize)(this.m_nonFlickerSplitContainer)).BeginInit();
            this.m_nonFlickerSplitContainer.Panel2.SuspendLayout();
            this.m_nonFlickerSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_nonFlickerSplitContainer
            // 
            this.m_nonFlickerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nonFlickerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_nonFlickerSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.m_nonFlickerSplitContainer.Name = "m_nonFlickerSplitContainer";
            // 
            // m_nonFlickerSplitContainer.Panel2
            // 
            this.m_nonFlickerSplitContainer.Panel2.Controls.Add(this.NormalAttachmentViewObj);
            this.m_nonFlickerSplitContainer.Size = new System.Drawing.Size(0, 0);
            this.m_nonFlickerSplitContainer.SplitterDistance = 25;
            this.m_nonFlickerSplitContainer.TabIndex = 0;
            this.m_nonFlickerSplitContainer.Visible = false;
            // 
            // NormalAttachmentViewObj
            // 
            this.NormalAttachmentViewObj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.NormalAttachmentViewObj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.NormalAttachmentViewObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NormalAttachmentViewObj.IsDisplayed = false;
            this.NormalAttachmentViewObj.IsViewAlreadyLoaded = false;
            this.NormalAttachmentViewObj.Location = new System.Drawing.Point(0, 0);
            this.NormalAttachmentViewObj.Margin = new System.Windows.Forms.Padding(0);
            this.NormalAttachmentViewObj.Name = "NormalAttachmentViewObj";
            this.NormalAttachmentViewObj.Size = new System.Drawing.Size(25, 0);
            this.NormalAttachmentViewObj.TabIndex = 0;
            this.NormalAttachmentViewObj.ViewContainer = null;
            this.NormalAttachmentViewObj.ViewParent = null;
            this.NormalAttachmentViewObj.OnShowProcessing += new ViewUserControl.ShowProcessing(this.NormalAttachmentViewObj_OnShowProcessing);
            this.NormalAttachmentViewObj.OnHideProcessing += new ViewUserControl.HideProcessing(this.NormalAttachmentViewObj_OnHideProcessing);
            this.NormalAttachmentViewObj.OnFileCreated += new ViewUserControl.FileCreated(this.NormalAttachmentViewObj_OnFileCreated);
            // 
            // AttachmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_nonFlickerSplitContainer);
            this.Name = "AttachmentView";
            this.Size = new System.Drawing.Size(0, 0);
            this.m_nonFlickerSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_nonFlickerSplitContainer)).EndInit();
            this.m_nonFlickerSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal GalneVan.Tools.NonFlickerSplitContainer m_nonFlickerSplitContainer;
        private NormalAttachmentView NormalAttachmentViewObj;
    }
}
