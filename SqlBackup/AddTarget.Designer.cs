using System;
using System.Windows.Forms;

namespace SqlBackup
{
partial class AddTarget
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.ddTargetTypes = new System.Windows.Forms.ComboBox();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.checkBox1 = new System.Windows.Forms.CheckBox();
        this.pnlFolder = new System.Windows.Forms.GroupBox();
        this.btnChooseTarget = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.pnlFtp = new System.Windows.Forms.GroupBox();
        this.label3 = new System.Windows.Forms.Label();
        this.pnlDropBox = new System.Windows.Forms.GroupBox();
        this.btnDropBoxRemove = new System.Windows.Forms.Button();
        this.btnDropBoxAuthorize = new System.Windows.Forms.Button();
        this.txtDropBoxPath = new System.Windows.Forms.TextBox();
        this.txtQuota = new System.Windows.Forms.TextBox();
        this.txtDropBoxName = new System.Windows.Forms.TextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.txtFolderName = new System.Windows.Forms.TextBox();
        this.pnlGoogleDrive = new System.Windows.Forms.GroupBox();
        this.btnGoogleLogOff = new System.Windows.Forms.Button();
        this.txtGoogleName = new System.Windows.Forms.TextBox();
        this.btnGoogleAuthorize = new System.Windows.Forms.Button();
        this.label7 = new System.Windows.Forms.Label();
        this.txtGooglePath = new System.Windows.Forms.TextBox();
        this.label8 = new System.Windows.Forms.Label();
        this.txtGoogleQuota = new System.Windows.Forms.TextBox();
        this.label9 = new System.Windows.Forms.Label();
        this.pnlOneDrive = new System.Windows.Forms.GroupBox();
        this.btnOneDriveLogoff = new System.Windows.Forms.Button();
        this.txtOneDriveName = new System.Windows.Forms.TextBox();
        this.btnOneDriveAuthorize = new System.Windows.Forms.Button();
        this.label10 = new System.Windows.Forms.Label();
        this.txtOneDrivePath = new System.Windows.Forms.TextBox();
        this.label11 = new System.Windows.Forms.Label();
        this.txtOneDriveQuota = new System.Windows.Forms.TextBox();
        this.label12 = new System.Windows.Forms.Label();
        this.pnlFolder.SuspendLayout();
        this.pnlFtp.SuspendLayout();
        this.pnlDropBox.SuspendLayout();
        this.pnlGoogleDrive.SuspendLayout();
        this.pnlOneDrive.SuspendLayout();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(13, 13);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(65, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Target Type";
        // 
        // ddTargetTypes
        // 
        this.ddTargetTypes.FormattingEnabled = true;
        this.ddTargetTypes.Items.AddRange(new object[]{"Folder", "Ftp", "DropBox", "Google Drive", "OneDrive"});
        this.ddTargetTypes.Location = new System.Drawing.Point(12, 29);
        this.ddTargetTypes.Name = "ddTargetTypes";
        this.ddTargetTypes.Size = new System.Drawing.Size(237, 21);
        this.ddTargetTypes.TabIndex = 1;
        this.ddTargetTypes.SelectedIndexChanged += new System.EventHandler(this.ddTargetTypes_SelectedIndexChanged);
        // 
        // btnCancel
        // 
        this.btnCancel.Location = new System.Drawing.Point(11, 241);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnSave
        // 
        this.btnSave.Location = new System.Drawing.Point(169, 241);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(75, 23);
        this.btnSave.TabIndex = 3;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // checkBox1
        // 
        this.checkBox1.AutoSize = true;
        this.checkBox1.Location = new System.Drawing.Point(67, 218);
        this.checkBox1.Name = "checkBox1";
        this.checkBox1.Size = new System.Drawing.Size(115, 17);
        this.checkBox1.TabIndex = 4;
        this.checkBox1.Text = "Override Same File";
        this.checkBox1.UseVisualStyleBackColor = true;
        // 
        // pnlFolder
        // 
        this.pnlFolder.Controls.Add(this.txtFolderName);
        this.pnlFolder.Controls.Add(this.btnChooseTarget);
        this.pnlFolder.Controls.Add(this.label2);
        this.pnlFolder.Location = new System.Drawing.Point(12, 65);
        this.pnlFolder.Name = "pnlFolder";
        this.pnlFolder.Size = new System.Drawing.Size(237, 50);
        this.pnlFolder.TabIndex = 5;
        this.pnlFolder.TabStop = false;
        this.pnlFolder.Text = "Folder Target";
        // 
        // btnChooseTarget
        // 
        this.btnChooseTarget.Font = new System.Drawing.Font("Arial Black", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel,(byte) (0));
        this.btnChooseTarget.Location = new System.Drawing.Point(204, 18);
        this.btnChooseTarget.Name = "btnChooseTarget";
        this.btnChooseTarget.Size = new System.Drawing.Size(27, 22);
        this.btnChooseTarget.TabIndex = 1;
        this.btnChooseTarget.Text = "...";
        this.btnChooseTarget.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.btnChooseTarget.UseVisualStyleBackColor = true;
        this.btnChooseTarget.Click += new System.EventHandler(this.btnChooseTarget_Click);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(6, 22);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(32, 13);
        this.label2.TabIndex = 0;
        this.label2.Text = "Path:";
        // 
        // pnlFtp
        // 
        this.pnlFtp.Controls.Add(this.label3);
        this.pnlFtp.Location = new System.Drawing.Point(12, 65);
        this.pnlFtp.Name = "pnlFtp";
        this.pnlFtp.Size = new System.Drawing.Size(237, 60);
        this.pnlFtp.TabIndex = 6;
        this.pnlFtp.TabStop = false;
        this.pnlFtp.Text = "Ftp Target";
        this.pnlFtp.Visible = false;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(20, 26);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(198, 13);
        this.label3.TabIndex = 0;
        this.label3.Text = "Service Based FTP Will Be Implemented";
        // 
        // pnlDropBox
        // 
        this.pnlDropBox.Controls.Add(this.btnDropBoxRemove);
        this.pnlDropBox.Controls.Add(this.btnDropBoxAuthorize);
        this.pnlDropBox.Controls.Add(this.txtDropBoxPath);
        this.pnlDropBox.Controls.Add(this.txtQuota);
        this.pnlDropBox.Controls.Add(this.txtDropBoxName);
        this.pnlDropBox.Controls.Add(this.label6);
        this.pnlDropBox.Controls.Add(this.label5);
        this.pnlDropBox.Controls.Add(this.label4);
        this.pnlDropBox.Location = new System.Drawing.Point(12, 65);
        this.pnlDropBox.Name = "pnlDropBox";
        this.pnlDropBox.Size = new System.Drawing.Size(237, 129);
        this.pnlDropBox.TabIndex = 7;
        this.pnlDropBox.TabStop = false;
        this.pnlDropBox.Text = "DropBox";
        this.pnlDropBox.Visible = false;
        // 
        // btnDropBoxRemove
        // 
        this.btnDropBoxRemove.Location = new System.Drawing.Point(4, 98);
        this.btnDropBoxRemove.Name = "btnDropBoxRemove";
        this.btnDropBoxRemove.Size = new System.Drawing.Size(46, 23);
        this.btnDropBoxRemove.TabIndex = 5;
        this.btnDropBoxRemove.Text = "Delete";
        this.btnDropBoxRemove.UseVisualStyleBackColor = true;
        this.btnDropBoxRemove.Click += new System.EventHandler(this.btnDropBoxRemove_Click);
        // 
        // btnDropBoxAuthorize
        // 
        this.btnDropBoxAuthorize.Location = new System.Drawing.Point(55, 98);
        this.btnDropBoxAuthorize.Name = "btnDropBoxAuthorize";
        this.btnDropBoxAuthorize.Size = new System.Drawing.Size(176, 23);
        this.btnDropBoxAuthorize.TabIndex = 4;
        this.btnDropBoxAuthorize.Text = "Authorize";
        this.btnDropBoxAuthorize.UseVisualStyleBackColor = true;
        this.btnDropBoxAuthorize.Click += new System.EventHandler(this.btnDropBoxAuthorize_Click);
        // 
        // txtDropBoxPath
        // 
        this.txtDropBoxPath.Location = new System.Drawing.Point(55, 72);
        this.txtDropBoxPath.Name = "txtDropBoxPath";
        this.txtDropBoxPath.Size = new System.Drawing.Size(176, 20);
        this.txtDropBoxPath.TabIndex = 3;
        // 
        // txtQuota
        // 
        this.txtQuota.Location = new System.Drawing.Point(55, 46);
        this.txtQuota.Name = "txtQuota";
        this.txtQuota.Size = new System.Drawing.Size(176, 20);
        this.txtQuota.TabIndex = 3;
        // 
        // txtDropBoxName
        // 
        this.txtDropBoxName.Location = new System.Drawing.Point(55, 20);
        this.txtDropBoxName.Name = "txtDropBoxName";
        this.txtDropBoxName.Size = new System.Drawing.Size(176, 20);
        this.txtDropBoxName.TabIndex = 3;
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(7, 75);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(35, 13);
        this.label6.TabIndex = 2;
        this.label6.Text = "Path :";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(8, 49);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(42, 13);
        this.label5.TabIndex = 1;
        this.label5.Text = "Quata :";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(8, 23);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(41, 13);
        this.label4.TabIndex = 0;
        this.label4.Text = "Name :";
        // 
        // txtFolderName
        // 
        this.txtFolderName.Location = new System.Drawing.Point(44, 19);
        this.txtFolderName.Name = "txtFolderName";
        this.txtFolderName.Size = new System.Drawing.Size(160, 20);
        this.txtFolderName.TabIndex = 2;
        this.txtFolderName.TextChanged += new System.EventHandler(this.txtFolderName_TextChanged);
        // 
        // pnlGoogleDrive
        // 
        this.pnlGoogleDrive.Controls.Add(this.txtGoogleName);
        this.pnlGoogleDrive.Controls.Add(this.btnGoogleAuthorize);
        this.pnlGoogleDrive.Controls.Add(this.label7);
        this.pnlGoogleDrive.Controls.Add(this.txtGooglePath);
        this.pnlGoogleDrive.Controls.Add(this.label8);
        this.pnlGoogleDrive.Controls.Add(this.txtGoogleQuota);
        this.pnlGoogleDrive.Controls.Add(this.label9);
        this.pnlGoogleDrive.Controls.Add(this.btnGoogleLogOff);
        this.pnlGoogleDrive.Location = new System.Drawing.Point(12, 65);
        this.pnlGoogleDrive.Name = "pnlGoogleDrive";
        this.pnlGoogleDrive.Size = new System.Drawing.Size(237, 147);
        this.pnlGoogleDrive.TabIndex = 8;
        this.pnlGoogleDrive.TabStop = false;
        this.pnlGoogleDrive.Text = "Google Drive";
        this.pnlGoogleDrive.Visible = false;
        // 
        // btnGoogleLogOff
        // 
        this.btnGoogleLogOff.Location = new System.Drawing.Point(6, 97);
        this.btnGoogleLogOff.Name = "btnGoogleLogOff";
        this.btnGoogleLogOff.Size = new System.Drawing.Size(225, 44);
        this.btnGoogleLogOff.TabIndex = 5;
        this.btnGoogleLogOff.Text = "Delete";
        this.btnGoogleLogOff.UseVisualStyleBackColor = true;
        this.btnGoogleLogOff.Click += new System.EventHandler(this.btnGoogleLogOff_Click);
        // 
        // txtGoogleName
        // 
        this.txtGoogleName.Location = new System.Drawing.Point(55, 19);
        this.txtGoogleName.Name = "txtGoogleName";
        this.txtGoogleName.Size = new System.Drawing.Size(176, 20);
        this.txtGoogleName.TabIndex = 3;
        // 
        // btnGoogleAuthorize
        // 
        this.btnGoogleAuthorize.BackColor = System.Drawing.Color.Transparent;
        this.btnGoogleAuthorize.FlatAppearance.BorderSize = 0;
        this.btnGoogleAuthorize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnGoogleAuthorize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.btnGoogleAuthorize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnGoogleAuthorize.Location = new System.Drawing.Point(6, 97);
        this.btnGoogleAuthorize.Name = "btnGoogleAuthorize";
        this.btnGoogleAuthorize.Size = new System.Drawing.Size(225, 44);
        this.btnGoogleAuthorize.TabIndex = 4;
        this.btnGoogleAuthorize.UseVisualStyleBackColor = false;
        this.btnGoogleAuthorize.Click += new System.EventHandler(this.btnGoogleAuthorize_Click);
        this.btnGoogleAuthorize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnGoogleAuthorize_MouseDown);
        this.btnGoogleAuthorize.MouseEnter += new System.EventHandler(this.btnGoogleAuthorize_MouseEnter);
        this.btnGoogleAuthorize.MouseLeave += new System.EventHandler(this.btnGoogleAuthorize_MouseLeave);
        this.btnGoogleAuthorize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnGoogleAuthorize_MouseUp);
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(8, 22);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(41, 13);
        this.label7.TabIndex = 0;
        this.label7.Text = "Name :";
        // 
        // txtGooglePath
        // 
        this.txtGooglePath.Location = new System.Drawing.Point(55, 71);
        this.txtGooglePath.Name = "txtGooglePath";
        this.txtGooglePath.Size = new System.Drawing.Size(176, 20);
        this.txtGooglePath.TabIndex = 3;
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(8, 48);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(42, 13);
        this.label8.TabIndex = 1;
        this.label8.Text = "Quata :";
        // 
        // txtGoogleQuota
        // 
        this.txtGoogleQuota.Location = new System.Drawing.Point(55, 45);
        this.txtGoogleQuota.Name = "txtGoogleQuota";
        this.txtGoogleQuota.Size = new System.Drawing.Size(176, 20);
        this.txtGoogleQuota.TabIndex = 3;
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(7, 74);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(35, 13);
        this.label9.TabIndex = 2;
        this.label9.Text = "Path :";
        // 
        // pnlOneDrive
        // 
        this.pnlOneDrive.Controls.Add(this.btnOneDriveLogoff);
        this.pnlOneDrive.Controls.Add(this.txtOneDriveName);
        this.pnlOneDrive.Controls.Add(this.btnOneDriveAuthorize);
        this.pnlOneDrive.Controls.Add(this.label10);
        this.pnlOneDrive.Controls.Add(this.txtOneDrivePath);
        this.pnlOneDrive.Controls.Add(this.label11);
        this.pnlOneDrive.Controls.Add(this.txtOneDriveQuota);
        this.pnlOneDrive.Controls.Add(this.label12);
        this.pnlOneDrive.Location = new System.Drawing.Point(12, 65);
        this.pnlOneDrive.Name = "pnlOneDrive";
        this.pnlOneDrive.Size = new System.Drawing.Size(237, 129);
        this.pnlOneDrive.TabIndex = 8;
        this.pnlOneDrive.TabStop = false;
        this.pnlOneDrive.Text = "One Drive";
        this.pnlOneDrive.Visible = false;
        // 
        // btnOneDriveLogoff
        // 
        this.btnOneDriveLogoff.Location = new System.Drawing.Point(4, 97);
        this.btnOneDriveLogoff.Name = "btnOneDriveLogoff";
        this.btnOneDriveLogoff.Size = new System.Drawing.Size(46, 23);
        this.btnOneDriveLogoff.TabIndex = 5;
        this.btnOneDriveLogoff.Text = "Delete";
        this.btnOneDriveLogoff.UseVisualStyleBackColor = true;
        this.btnOneDriveLogoff.Click += new System.EventHandler(this.btnOneDriveLogoff_Click);
        // 
        // txtOneDriveName
        // 
        this.txtOneDriveName.Location = new System.Drawing.Point(55, 19);
        this.txtOneDriveName.Name = "txtOneDriveName";
        this.txtOneDriveName.Size = new System.Drawing.Size(176, 20);
        this.txtOneDriveName.TabIndex = 3;
        // 
        // btnOneDriveAuthorize
        // 
        this.btnOneDriveAuthorize.Location = new System.Drawing.Point(55, 97);
        this.btnOneDriveAuthorize.Name = "btnOneDriveAuthorize";
        this.btnOneDriveAuthorize.Size = new System.Drawing.Size(176, 23);
        this.btnOneDriveAuthorize.TabIndex = 4;
        this.btnOneDriveAuthorize.Text = "Authorize";
        this.btnOneDriveAuthorize.UseVisualStyleBackColor = true;
        this.btnOneDriveAuthorize.Click += new System.EventHandler(this.btnOneDriveAuthorize_Click);
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(8, 22);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(41, 13);
        this.label10.TabIndex = 0;
        this.label10.Text = "Name :";
        // 
        // txtOneDrivePath
        // 
        this.txtOneDrivePath.Location = new System.Drawing.Point(55, 71);
        this.txtOneDrivePath.Name = "txtOneDrivePath";
        this.txtOneDrivePath.Size = new System.Drawing.Size(176, 20);
        this.txtOneDrivePath.TabIndex = 3;
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(8, 48);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(42, 13);
        this.label11.TabIndex = 1;
        this.label11.Text = "Quata :";
        // 
        // txtOneDriveQuota
        // 
        this.txtOneDriveQuota.Location = new System.Drawing.Point(55, 45);
        this.txtOneDriveQuota.Name = "txtOneDriveQuota";
        this.txtOneDriveQuota.Size = new System.Drawing.Size(176, 20);
        this.txtOneDriveQuota.TabIndex = 3;
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(7, 74);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(35, 13);
        this.label12.TabIndex = 2;
        this.label12.Text = "Path :";
        // 
        // AddTarget
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(261, 277);
        this.Controls.Add(this.pnlFolder);
        this.Controls.Add(this.pnlOneDrive);
        this.Controls.Add(this.pnlGoogleDrive);
        this.Controls.Add(this.pnlDropBox);
        this.Controls.Add(this.pnlFtp);
        this.Controls.Add(this.checkBox1);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.ddTargetTypes);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "AddTarget";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Chose Backup Target";
        this.Load += new System.EventHandler(this.AddTarget_Load);
        this.pnlFolder.ResumeLayout(false);
        this.pnlFolder.PerformLayout();
        this.pnlFtp.ResumeLayout(false);
        this.pnlFtp.PerformLayout();
        this.pnlDropBox.ResumeLayout(false);
        this.pnlDropBox.PerformLayout();
        this.pnlGoogleDrive.ResumeLayout(false);
        this.pnlGoogleDrive.PerformLayout();
        this.pnlOneDrive.ResumeLayout(false);
        this.pnlOneDrive.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox ddTargetTypes;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.GroupBox pnlFolder;
    private System.Windows.Forms.TextBox txtFolderName;
    private System.Windows.Forms.Button btnChooseTarget;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox pnlFtp;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox pnlDropBox;
    private System.Windows.Forms.TextBox txtDropBoxPath;
    private System.Windows.Forms.TextBox txtQuota;
    private System.Windows.Forms.TextBox txtDropBoxName;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnDropBoxAuthorize;
    private System.Windows.Forms.Button btnDropBoxRemove;
    private System.Windows.Forms.GroupBox pnlGoogleDrive;
    private System.Windows.Forms.TextBox txtGoogleName;
    private System.Windows.Forms.Button btnGoogleAuthorize;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox txtGooglePath;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtGoogleQuota;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Button btnGoogleLogOff;
    private System.Windows.Forms.GroupBox pnlOneDrive;
    private System.Windows.Forms.Button btnOneDriveLogoff;
    private System.Windows.Forms.TextBox txtOneDriveName;
    private System.Windows.Forms.Button btnOneDriveAuthorize;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox txtOneDrivePath;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox txtOneDriveQuota;
    private System.Windows.Forms.Label label12;
}
}
