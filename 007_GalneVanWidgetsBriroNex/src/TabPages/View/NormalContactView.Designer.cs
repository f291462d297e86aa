namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class NormalContactView
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ObjDetailContactView = new SysPreviewControls.UserControls.Contacts.DetailContactView();
            this.SuspendLayout();
            // 
            // ObjDetailContactView
            // 
            this.ObjDetailContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjDetailContactView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ObjDetailContactView.IsDisplayed = false;
            this.ObjDetailContactView.Location = new System.Drawing.Point(0, 0);
            this.ObjDetailContactView.Margin = new System.Windows.Forms.Padding(2);
            this.ObjDetailContactView.Name = "ObjDetailContactView";
            this.ObjDetailContactView.Size = new System.Drawing.Size(0, 0);
            this.ObjDetailContactView.TabIndex = 0;
            this.ObjDetailContactView.ViewContainer = null;
            this.ObjDetailContactView.ViewParent = null;
            // 
            // NormalContactView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.ObjDetailContactView);
            this.Name = "NormalContactView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private SysPreviewControls.UserControls.Contacts.DetailContactView ObjDetailContactView;
    }
}
