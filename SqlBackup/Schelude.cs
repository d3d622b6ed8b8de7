using SqlBackup.Library.Model;
using System;
using System.Windows.Forms;

namespace SqlBackup
{
    public partial class Schelude : Form
    {
        public Schelude()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the caller before showing the dialog; Save writes the hour and minute into it.
        /// </summary>
        public ScheduleSetting ScheduleSetting { get; set; }

        private void Schelude_Load(object sender, EventArgs e)
        {
            // The service runs the job when Hour and Minute equal the clock's; JobInfo's default
            // Hour of 24 is no clock hour, so it is shown as 23.
            numHour.Value = Math.Min(ScheduleSetting.Hour, (int)numHour.Maximum);
            numMinute.Value = Math.Min(ScheduleSetting.Minute, (int)numMinute.Maximum);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ScheduleSetting.Hour = (int)numHour.Value;
            ScheduleSetting.Minute = (int)numMinute.Value;
            DialogResult = DialogResult.Yes;
        }
    }
}
