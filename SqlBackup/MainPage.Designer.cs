namespace SqlBackup
{
    partial class MainPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPage));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnExecute = new System.Windows.Forms.Button();
            this.pnlServer = new System.Windows.Forms.GroupBox();
            this.btnBackupSettings = new System.Windows.Forms.Button();
            this.chkShowSystem = new System.Windows.Forms.CheckBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.chkList = new System.Windows.Forms.CheckedListBox();
            this.pnlBackupTarget = new System.Windows.Forms.GroupBox();
            this.pnlTargets = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTargetInfo = new System.Windows.Forms.Label();
            this.btnAddTarget = new System.Windows.Forms.Button();
            this.pnlSchedule = new System.Windows.Forms.GroupBox();
            this.lblScheduleInfo = new System.Windows.Forms.Label();
            this.chkSchedule = new System.Windows.Forms.CheckBox();
            this.btnSetSchedule = new System.Windows.Forms.Button();
            this.pnlNotify = new System.Windows.Forms.GroupBox();
            this.lblNotify = new System.Windows.Forms.Label();
            this.chkNotify = new System.Windows.Forms.CheckBox();
            this.btnNotify = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtJobName = new System.Windows.Forms.TextBox();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScheduleService = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScheduledList = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.pnlServer.SuspendLayout();
            this.pnlBackupTarget.SuspendLayout();
            this.pnlTargets.SuspendLayout();
            this.pnlSchedule.SuspendLayout();
            this.pnlNotify.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(829, 51);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.AutoSize = false;
            this.btnNew.Image = global::SqlBackup.Properties.Resources.page;
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            this.btnNew.Text = "New";
            this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.AutoSize = false;
            this.btnOpen.Image = global::SqlBackup.Properties.Resources.folder_page;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(40, 40);
            this.btnOpen.Text = "Open";
            this.btnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = false;
            this.btnSave.Image = global::SqlBackup.Properties.Resources.disk;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(40, 40);
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(604, 398);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(213, 46);
            this.btnExecute.TabIndex = 1;
            this.btnExecute.Text = "Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // pnlServer
            // 
            this.pnlServer.Controls.Add(this.btnBackupSettings);
            this.pnlServer.Controls.Add(this.chkShowSystem);
            this.pnlServer.Controls.Add(this.chkAll);
            this.pnlServer.Controls.Add(this.btnConnect);
            this.pnlServer.Controls.Add(this.chkList);
            this.pnlServer.Location = new System.Drawing.Point(8, 104);
            this.pnlServer.Name = "pnlServer";
            this.pnlServer.Size = new System.Drawing.Size(224, 340);
            this.pnlServer.TabIndex = 2;
            this.pnlServer.TabStop = false;
            this.pnlServer.Text = "SQL Server";
            // 
            // btnBackupSettings
            // 
            this.btnBackupSettings.Location = new System.Drawing.Point(7, 303);
            this.btnBackupSettings.Name = "btnBackupSettings";
            this.btnBackupSettings.Size = new System.Drawing.Size(211, 31);
            this.btnBackupSettings.TabIndex = 4;
            this.btnBackupSettings.Text = "Backup Settings";
            this.btnBackupSettings.UseVisualStyleBackColor = true;
            this.btnBackupSettings.Click += new System.EventHandler(this.btnBackupSettings_Click);
            // 
            // chkShowSystem
            // 
            this.chkShowSystem.AutoSize = true;
            this.chkShowSystem.Location = new System.Drawing.Point(10, 74);
            this.chkShowSystem.Name = "chkShowSystem";
            this.chkShowSystem.Size = new System.Drawing.Size(144, 17);
            this.chkShowSystem.TabIndex = 3;
            this.chkShowSystem.Text = "Show System Databases";
            this.chkShowSystem.UseVisualStyleBackColor = true;
            this.chkShowSystem.CheckedChanged += new System.EventHandler(this.chkShowSystem_CheckedChanged);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(10, 50);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(189, 17);
            this.chkAll.TabIndex = 2;
            this.chkAll.Text = "Backup All non-System Databases";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(10, 20);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(208, 23);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect To Server";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // chkList
            // 
            this.chkList.CheckOnClick = true;
            this.chkList.FormattingEnabled = true;
            this.chkList.Location = new System.Drawing.Point(6, 97);
            this.chkList.Name = "chkList";
            this.chkList.Size = new System.Drawing.Size(212, 199);
            this.chkList.TabIndex = 0;
            this.chkList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkList_ItemCheck);
            // 
            // pnlBackupTarget
            // 
            this.pnlBackupTarget.AutoSize = true;
            this.pnlBackupTarget.Controls.Add(this.pnlTargets);
            this.pnlBackupTarget.Controls.Add(this.btnAddTarget);
            this.pnlBackupTarget.Location = new System.Drawing.Point(238, 104);
            this.pnlBackupTarget.Name = "pnlBackupTarget";
            this.pnlBackupTarget.Size = new System.Drawing.Size(355, 340);
            this.pnlBackupTarget.TabIndex = 3;
            this.pnlBackupTarget.TabStop = false;
            this.pnlBackupTarget.Text = "Backup Target";
            // 
            // pnlTargets
            // 
            this.pnlTargets.Controls.Add(this.lblTargetInfo);
            this.pnlTargets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTargets.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlTargets.Location = new System.Drawing.Point(3, 16);
            this.pnlTargets.Name = "pnlTargets";
            this.pnlTargets.Size = new System.Drawing.Size(349, 298);
            this.pnlTargets.TabIndex = 1;
            // 
            // lblTargetInfo
            // 
            this.lblTargetInfo.AutoSize = true;
            this.lblTargetInfo.Location = new System.Drawing.Point(3, 0);
            this.lblTargetInfo.Name = "lblTargetInfo";
            this.lblTargetInfo.Size = new System.Drawing.Size(55, 13);
            this.lblTargetInfo.TabIndex = 0;
            this.lblTargetInfo.Text = "No Target";
            // 
            // btnAddTarget
            // 
            this.btnAddTarget.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAddTarget.Location = new System.Drawing.Point(3, 314);
            this.btnAddTarget.Name = "btnAddTarget";
            this.btnAddTarget.Size = new System.Drawing.Size(349, 23);
            this.btnAddTarget.TabIndex = 1;
            this.btnAddTarget.Text = "Add Target";
            this.btnAddTarget.UseVisualStyleBackColor = true;
            this.btnAddTarget.Click += new System.EventHandler(this.btnAddTarget_Click);
            // 
            // pnlSchedule
            // 
            this.pnlSchedule.Controls.Add(this.lblScheduleInfo);
            this.pnlSchedule.Controls.Add(this.chkSchedule);
            this.pnlSchedule.Controls.Add(this.btnSetSchedule);
            this.pnlSchedule.Location = new System.Drawing.Point(604, 104);
            this.pnlSchedule.Name = "pnlSchedule";
            this.pnlSchedule.Size = new System.Drawing.Size(216, 141);
            this.pnlSchedule.TabIndex = 4;
            this.pnlSchedule.TabStop = false;
            this.pnlSchedule.Text = "Schedule";
            // 
            // lblScheduleInfo
            // 
            this.lblScheduleInfo.Location = new System.Drawing.Point(6, 44);
            this.lblScheduleInfo.Name = "lblScheduleInfo";
            this.lblScheduleInfo.Size = new System.Drawing.Size(204, 58);
            this.lblScheduleInfo.TabIndex = 2;
            this.lblScheduleInfo.Text = "No Schelude";
            this.lblScheduleInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSchedule
            // 
            this.chkSchedule.AutoSize = true;
            this.chkSchedule.Location = new System.Drawing.Point(44, 24);
            this.chkSchedule.Name = "chkSchedule";
            this.chkSchedule.Size = new System.Drawing.Size(114, 17);
            this.chkSchedule.TabIndex = 1;
            this.chkSchedule.Text = "Schelude This Job";
            this.chkSchedule.UseVisualStyleBackColor = true;
            this.chkSchedule.CheckedChanged += new System.EventHandler(this.chkSchedule_CheckedChanged);
            // 
            // btnSetSchedule
            // 
            this.btnSetSchedule.Enabled = false;
            this.btnSetSchedule.Location = new System.Drawing.Point(28, 105);
            this.btnSetSchedule.Name = "btnSetSchedule";
            this.btnSetSchedule.Size = new System.Drawing.Size(160, 23);
            this.btnSetSchedule.TabIndex = 0;
            this.btnSetSchedule.Text = "Schedule";
            this.btnSetSchedule.UseVisualStyleBackColor = true;
            this.btnSetSchedule.Click += new System.EventHandler(this.btnSetSchedule_Click);
            // 
            // pnlNotify
            // 
            this.pnlNotify.Controls.Add(this.lblNotify);
            this.pnlNotify.Controls.Add(this.chkNotify);
            this.pnlNotify.Controls.Add(this.btnNotify);
            this.pnlNotify.Location = new System.Drawing.Point(604, 251);
            this.pnlNotify.Name = "pnlNotify";
            this.pnlNotify.Size = new System.Drawing.Size(216, 141);
            this.pnlNotify.TabIndex = 4;
            this.pnlNotify.TabStop = false;
            this.pnlNotify.Text = "Notify";
            // 
            // lblNotify
            // 
            this.lblNotify.Location = new System.Drawing.Point(6, 39);
            this.lblNotify.Name = "lblNotify";
            this.lblNotify.Size = new System.Drawing.Size(204, 63);
            this.lblNotify.TabIndex = 2;
            this.lblNotify.Text = "No Notification Setting";
            this.lblNotify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkNotify
            // 
            this.chkNotify.AutoSize = true;
            this.chkNotify.Location = new System.Drawing.Point(28, 19);
            this.chkNotify.Name = "chkNotify";
            this.chkNotify.Size = new System.Drawing.Size(157, 17);
            this.chkNotify.TabIndex = 1;
            this.chkNotify.Text = "Send e-Mail After Execution";
            this.chkNotify.UseVisualStyleBackColor = true;
            this.chkNotify.CheckedChanged += new System.EventHandler(this.chkNotify_CheckedChanged);
            // 
            // btnNotify
            // 
            this.btnNotify.Enabled = false;
            this.btnNotify.Location = new System.Drawing.Point(28, 105);
            this.btnNotify.Name = "btnNotify";
            this.btnNotify.Size = new System.Drawing.Size(160, 23);
            this.btnNotify.TabIndex = 0;
            this.btnNotify.Text = "Notify";
            this.btnNotify.UseVisualStyleBackColor = true;
            this.btnNotify.Click += new System.EventHandler(this.btnNotify_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Job Name";
            // 
            // txtJobName
            // 
            this.txtJobName.Location = new System.Drawing.Point(100, 78);
            this.txtJobName.Name = "txtJobName";
            this.txtJobName.Size = new System.Drawing.Size(493, 20);
            this.txtJobName.TabIndex = 6;
            this.txtJobName.TextChanged += new System.EventHandler(this.txtJobName_TextChanged);
            // 
            // saveFile
            // 
            this.saveFile.DefaultExt = "hybak";
            this.saveFile.Filter = "HY Backup|*.hybak";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(829, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuSave,
            this.mnuSaveAs,
            this.toolStripSeparator1,
            this.mnuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(114, 22);
            this.mnuNew.Text = "New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(114, 22);
            this.mnuOpen.Text = "Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(114, 22);
            this.mnuSave.Text = "Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(114, 22);
            this.mnuSaveAs.Text = "Save As";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(111, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(114, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuScheduleService,
            this.mnuScheduledList});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // mnuScheduleService
            // 
            this.mnuScheduleService.Name = "mnuScheduleService";
            this.mnuScheduleService.Size = new System.Drawing.Size(113, 22);
            this.mnuScheduleService.Text = "Service";
            this.mnuScheduleService.Click += new System.EventHandler(this.mnuScheduleService_Click);
            // 
            // mnuScheduledList
            // 
            this.mnuScheduledList.Name = "mnuScheduledList";
            this.mnuScheduledList.Size = new System.Drawing.Size(113, 22);
            this.mnuScheduledList.Text = "Job List";
            this.mnuScheduledList.Click += new System.EventHandler(this.mnuScheduledList_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "hybak";
            this.openFileDialog1.Filter = "HY Backup|*.hybak";
            // 
            // MainPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 461);
            this.Controls.Add(this.txtJobName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlNotify);
            this.Controls.Add(this.pnlSchedule);
            this.Controls.Add(this.pnlBackupTarget);
            this.Controls.Add(this.pnlServer);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainPage";
            this.Text = "JalroMex SQL Backup";
            this.Load += new System.EventHandler(this.MainPage_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlServer.ResumeLayout(false);
            this.pnlServer.PerformLayout();
            this.pnlBackupTarget.ResumeLayout(false);
            this.pnlTargets.ResumeLayout(false);
            this.pnlTargets.PerformLayout();
            this.pnlSchedule.ResumeLayout(false);
            this.pnlSchedule.PerformLayout();
            this.pnlNotify.ResumeLayout(false);
            this.pnlNotify.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.GroupBox pnlServer;
        private System.Windows.Forms.GroupBox pnlBackupTarget;
        private System.Windows.Forms.GroupBox pnlSchedule;
        private System.Windows.Forms.GroupBox pnlNotify;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtJobName;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.CheckedListBox chkList;
        private System.Windows.Forms.CheckBox chkShowSystem;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Button btnBackupSettings;
        private System.Windows.Forms.Button btnSetSchedule;
        private System.Windows.Forms.Button btnNotify;
        private System.Windows.Forms.SaveFileDialog saveFile;
        private System.Windows.Forms.CheckBox chkSchedule;
        private System.Windows.Forms.CheckBox chkNotify;
        private System.Windows.Forms.Label lblTargetInfo;
        private System.Windows.Forms.Label lblScheduleInfo;
        private System.Windows.Forms.Label lblNotify;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuScheduleService;
        private System.Windows.Forms.ToolStripMenuItem mnuScheduledList;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.FlowLayoutPanel pnlTargets;
        private System.Windows.Forms.Button btnAddTarget;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
