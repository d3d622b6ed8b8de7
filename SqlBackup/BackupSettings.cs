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
        public JobInfo BackupTarget { get; set; }

        private void BackupSettings_Load(object sender, EventArgs e)
        {
            // The list items follow the order of BackupTypes: BakFile, Script.
            cmbBackupType.SelectedIndex = (int)BackupTarget.BackupType;
            txtZipPassword.Text = BackupTarget.ZipPassword;
            numRetryCount.Value = Math.Max(BackupTarget.RetryCount, 0);
            // One value for every target; the first target's is shown.
            numKeepDays.Value = Math.Max(BackupTarget.Targets.Items.Select(d => d.KeepDays).FirstOrDefault(), 0);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            BackupTarget.BackupType = (BackupTypes)cmbBackupType.SelectedIndex;
            BackupTarget.ZipPassword = txtZipPassword.Text;
            BackupTarget.RetryCount = (int)numRetryCount.Value;
            foreach (var target in BackupTarget.Targets.Items)
                target.KeepDays = (int)numKeepDays.Value;
            DialogResult = DialogResult.Yes;
        }
    }
}
