namespace SqlBackup
{
    partial class ServiceState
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
            this.lblInstalled = new System.Windows.Forms.Label();
            this.lblInstalledValue = new System.Windows.Forms.Label();
            this.lblRunning = new System.Windows.Forms.Label();
            this.lblRunningValue = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInstalled
            // 
            this.lblInstalled.AutoSize = true;
            this.lblInstalled.Location = new System.Drawing.Point(12, 15);
            this.lblInstalled.Name = "lblInstalled";
            this.lblInstalled.Size = new System.Drawing.Size(55, 13);
            this.lblInstalled.TabIndex = 0;
            this.lblInstalled.Text = "Installed :";
            // 
            // lblInstalledValue
            // 
            this.lblInstalledValue.AutoSize = true;
            this.lblInstalledValue.Location = new System.Drawing.Point(100, 15);
            this.lblInstalledValue.Name = "lblInstalledValue";
            this.lblInstalledValue.Size = new System.Drawing.Size(10, 13);
            this.lblInstalledValue.TabIndex = 1;
            this.lblInstalledValue.Text = "-";
            // 
            // lblRunning
            // 
            this.lblRunning.AutoSize = true;
            this.lblRunning.Location = new System.Drawing.Point(12, 38);
            this.lblRunning.Name = "lblRunning";
            this.lblRunning.Size = new System.Drawing.Size(53, 13);
            this.lblRunning.TabIndex = 2;
            this.lblRunning.Text = "Running :";
            // 
            // lblRunningValue
            // 
            this.lblRunningValue.AutoSize = true;
            this.lblRunningValue.Location = new System.Drawing.Point(100, 38);
            this.lblRunningValue.Name = "lblRunningValue";
            this.lblRunningValue.Size = new System.Drawing.Size(10, 13);
            this.lblRunningValue.TabIndex = 3;
            this.lblRunningValue.Text = "-";
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.DarkRed;
            this.lblError.Location = new System.Drawing.Point(12, 60);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(260, 30);
            this.lblError.TabIndex = 4;
            this.lblError.Text = "";
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(12, 96);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(60, 23);
            this.btnInstall.TabIndex = 5;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(78, 96);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(60, 23);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(144, 96);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(60, 23);
            this.btnStop.TabIndex = 7;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnUninstall
            // 
            this.btnUninstall.Location = new System.Drawing.Point(210, 96);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(62, 23);
            this.btnUninstall.TabIndex = 8;
            this.btnUninstall.Text = "Uninstall";
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(197, 135);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ServiceState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 170);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblRunningValue);
            this.Controls.Add(this.lblRunning);
            this.Controls.Add(this.lblInstalledValue);
            this.Controls.Add(this.lblInstalled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ServiceState";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Service";
            this.Load += new System.EventHandler(this.ServiceState_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInstalled;
        private System.Windows.Forms.Label lblInstalledValue;
        private System.Windows.Forms.Label lblRunning;
        private System.Windows.Forms.Label lblRunningValue;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnUninstall;
        private System.Windows.Forms.Button btnClose;
    }
}
