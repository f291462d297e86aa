namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class TaskView
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.detailTaskView1 = new SysPreviewControls.UserControls.Task.DetailTaskView();
            this.SuspendLayout();
            // 
            // detailTaskView1
            // 
            this.detailTaskView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailTaskView1.IsDisplayed = false;
            this.detailTaskView1.Location = new System.Drawing.Point(0, 0);
            this.detailTaskView1.Name = "detailTaskView1";
            this.detailTaskView1.Size = new System.Drawing.Size(0, 0);
            this.detailTaskView1.TabIndex = 0;
            this.detailTaskView1.ViewContainer = null;
            this.detailTaskView1.ViewParent = null;
            // 
            // TaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.detailTaskView1);
            this.Name = "TaskView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private SysPreviewControls.UserControls.Task.DetailTaskView detailTaskView1;
    }
}
