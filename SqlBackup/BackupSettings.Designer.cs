namespace SqlBackup
{
    partial class BackupSettings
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
            this.lblBackupType = new System.Windows.Forms.Label();
            this.cmbBackupType = new System.Windows.Forms.ComboBox();
            this.lblZipPassword = new System.Windows.Forms.Label();
            this.txtZipPassword = new System.Windows.Forms.TextBox();
            this.lblRetryCount = new System.Windows.Forms.Label();
            this.numRetryCount = new System.Windows.Forms.NumericUpDown();
            this.lblKeepDays = new System.Windows.Forms.Label();
            this.numKeepDays = new System.Windows.Forms.NumericUpDown();
            this.lblKeepDaysInfo = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRetryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKeepDays)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBackupType
            // 
            this.lblBackupType.AutoSize = true;
            this.lblBackupType.Location = new System.Drawing.Point(12, 15);
            this.lblBackupType.Name = "lblBackupType";
            this.lblBackupType.Size = new System.Drawing.Size(75, 13);
            this.lblBackupType.TabIndex = 0;
            this.lblBackupType.Text = "Backup Type :";
            // 
            // cmbBackupType
            // 
            this.cmbBackupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackupType.FormattingEnabled = true;
            this.cmbBackupType.Items.AddRange(new object[] {
            "Backup File (.bak)",
            "T-SQL Script"});
            this.cmbBackupType.Location = new System.Drawing.Point(112, 12);
            this.cmbBackupType.Name = "cmbBackupType";
            this.cmbBackupType.Size = new System.Drawing.Size(160, 21);
            this.cmbBackupType.TabIndex = 1;
            // 
            // lblZipPassword
            // 
            this.lblZipPassword.AutoSize = true;
            this.lblZipPassword.Location = new System.Drawing.Point(12, 42);
            this.lblZipPassword.Name = "lblZipPassword";
            this.lblZipPassword.Size = new System.Drawing.Size(99, 13);
            this.lblZipPassword.TabIndex = 2;
            this.lblZipPassword.Text = "Archive Password :";
            // 
            // txtZipPassword
            // 
            this.txtZipPassword.Location = new System.Drawing.Point(112, 39);
            this.txtZipPassword.Name = "txtZipPassword";
            this.txtZipPassword.Size = new System.Drawing.Size(160, 20);
            this.txtZipPassword.TabIndex = 3;
            this.txtZipPassword.UseSystemPasswordChar = true;
            // 
            // lblRetryCount
            // 
            this.lblRetryCount.AutoSize = true;
            this.lblRetryCount.Location = new System.Drawing.Point(12, 68);
            this.lblRetryCount.Name = "lblRetryCount";
            this.lblRetryCount.Size = new System.Drawing.Size(72, 13);
            this.lblRetryCount.TabIndex = 4;
            this.lblRetryCount.Text = "Retry Count :";
            // 
            // numRetryCount
            // 
            this.numRetryCount.Location = new System.Drawing.Point(112, 66);
            this.numRetryCount.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numRetryCount.Name = "numRetryCount";
            this.numRetryCount.Size = new System.Drawing.Size(60, 20);
            this.numRetryCount.TabIndex = 5;
            // 
            // lblKeepDays
            // 
            this.lblKeepDays.AutoSize = true;
            this.lblKeepDays.Location = new System.Drawing.Point(12, 94);
            this.lblKeepDays.Name = "lblKeepDays";
            this.lblKeepDays.Size = new System.Drawing.Size(65, 13);
            this.lblKeepDays.TabIndex = 6;
            this.lblKeepDays.Text = "Keep Days :";
            // 
            // numKeepDays
            // 
            this.numKeepDays.Location = new System.Drawing.Point(112, 92);
            this.numKeepDays.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.numKeepDays.Name = "numKeepDays";
            this.numKeepDays.Size = new System.Drawing.Size(60, 20);
            this.numKeepDays.TabIndex = 7;
            // 
            // lblKeepDaysInfo
            // 
            this.lblKeepDaysInfo.AutoSize = true;
            this.lblKeepDaysInfo.Location = new System.Drawing.Point(178, 94);
            this.lblKeepDaysInfo.Name = "lblKeepDaysInfo";
            this.lblKeepDaysInfo.Size = new System.Drawing.Size(64, 13);
            this.lblKeepDaysInfo.TabIndex = 8;
            this.lblKeepDaysInfo.Text = "(0: keep all)";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(197, 135);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // BackupSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 170);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblKeepDaysInfo);
            this.Controls.Add(this.numKeepDays);
            this.Controls.Add(this.lblKeepDays);
            this.Controls.Add(this.numRetryCount);
            this.Controls.Add(this.lblRetryCount);
            this.Controls.Add(this.txtZipPassword);
            this.Controls.Add(this.lblZipPassword);
            this.Controls.Add(this.cmbBackupType);
            this.Controls.Add(this.lblBackupType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BackupSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup Settings";
            this.Load += new System.EventHandler(this.BackupSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numRetryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKeepDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblBackupType;
        private System.Windows.Forms.ComboBox cmbBackupType;
        private System.Windows.Forms.Label lblZipPassword;
        private System.Windows.Forms.TextBox txtZipPassword;
        private System.Windows.Forms.Label lblRetryCount;
        private System.Windows.Forms.NumericUpDown numRetryCount;
        private System.Windows.Forms.Label lblKeepDays;
        private System.Windows.Forms.NumericUpDown numKeepDays;
        private System.Windows.Forms.Label lblKeepDaysInfo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
    }
}
