namespace SqlBackup
{
    partial class JobList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstJobs = new System.Windows.Forms.ListView();
            this.colJobName = new System.Windows.Forms.ColumnHeader();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstJobs
            // 
            this.lstJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colJobName,
            this.colFileName});
            this.lstJobs.FullRowSelect = true;
            this.lstJobs.Location = new System.Drawing.Point(12, 12);
            this.lstJobs.Name = "lstJobs";
            this.lstJobs.Size = new System.Drawing.Size(400, 193);
            this.lstJobs.TabIndex = 0;
            this.lstJobs.UseCompatibleStateImageBehavior = false;
            this.lstJobs.View = System.Windows.Forms.View.Details;
            // 
            // colJobName
            // 
            this.colJobName.Text = "Job Name";
            this.colJobName.Width = 120;
            // 
            // colFileName
            // 
            this.colFileName.Text = "File";
            this.colFileName.Width = 270;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(337, 215);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // JobList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 250);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstJobs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "JobList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scheduled Jobs";
            this.Load += new System.EventHandler(this.JobList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lstJobs;
        private System.Windows.Forms.ColumnHeader colJobName;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.Button btnClose;
    }
}
