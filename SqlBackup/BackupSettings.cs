using SqlBackup.Library.Model;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SqlBackup
{
    public partial class BackupSettings : Form
    {
        public BackupSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The whole job, set by the caller; Save changes it in place.
        /// </summary>
        public JobInfo JobInfo { get; set; }

        private void BackupSettings_Load(object sender, EventArgs e)
        {
            // The list items follow the order of BackupTypes: BakFile, Script.
            cmbBackupType.SelectedIndex = (int)JobInfo.BackupType;
            txtZipPassword.Text = JobInfo.ZipPassword;
            numRetryCount.Value = Math.Max(JobInfo.RetryCount, 0);
            // One value for every target; the first target's is shown.
            numKeepDays.Value = Math.Max(JobInfo.Targets.Items.Select(d => d.KeepDays).FirstOrDefault(), 0);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            JobInfo.BackupType = (BackupTypes)cmbBackupType.SelectedIndex;
            JobInfo.ZipPassword = txtZipPassword.Text;
            JobInfo.RetryCount = (int)numRetryCount.Value;
            foreach (var target in JobInfo.Targets.Items)
                target.KeepDays = (int)numKeepDays.Value;
            DialogResult = DialogResult.Yes;
        }
    }
}
