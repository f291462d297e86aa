namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    partial class MailImportanceView
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.sysDataGridView_MailImportance = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridView_MailImportance)).BeginInit();
            this.SuspendLayout();
            // 
            // sysDataGridView_MailImportance
            // 
            this.sysDataGridView_MailImportance.AllowSort = true;
            this.sysDataGridView_MailImportance.AllowToolTipText = true;
            this.sysDataGridView_MailImportance.AllowUserToAddRows = false;
            this.sysDataGridView_MailImportance.AllowUserToDeleteRows = false;
            this.sysDataGridView_MailImportance.AllowUserToResizeRows = false;
            this.sysDataGridView_MailImportance.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridView_MailImportance.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridView_MailImportance.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridView_MailImportance.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sysDataGridView_MailImportance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridView_MailImportance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridView_MailImportance.EnableHeadersVisualStyles = false;
            this.sysDataGridView_MailImportance.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.sysDataGridView_MailImportance.Location = new System.Drawing.Point(0, 0);
            this.sysDataGridView_MailImportance.Name = "sysDataGridView_MailImportance";
            this.sysDataGridView_MailImportance.PagingSize = 0;
            this.sysDataGridView_MailImportance.ReadOnly = true;
            this.sysDataGridView_MailImportance.RowHeadersVisible = false;
            this.sysDataGridView_MailImportance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridView_MailImportance.Size = new System.Drawing.Size(0, 0);
            this.sysDataGridView_MailImportance.TabIndex = 0;
            this.sysDataGridView_MailImportance.VirtualMode = true;
            this.sysDataGridView_MailImportance.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.sysDataGridView_MailImportance_RowsAdded);
            // 
            // MailImportanceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysDataGridView_MailImportance);
            this.Name = "MailImportanceView";
            this.Size = new System.Drawing.Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridView_MailImportance)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridView_MailImportance;
    }
}
