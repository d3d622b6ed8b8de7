/*
 * Fills a two-column list at Load, one row per job in DataStore.ScheduleJobs.Jobs showing its
 * JobName and FileName, and closes on the button.
 */
using SqlBackup.Library.Static;
using System;
using System.Windows.Forms;

namespace SqlBackup
{
    /// <summary>
    /// The scheduled jobs of jobs.xml, as DataStore holds them.
    /// </summary>
    public partial class JobList : Form
    {
        public JobList()
        {
            InitializeComponent();
        }

        private void JobList_Load(object sender, EventArgs e)
        {
            // The jobs are read once, so later changes show only when the form is opened again.
            foreach (var job in DataStore.ScheduleJobs.Jobs)
                lstJobs.Items.Add(new ListViewItem(new[] { job.JobName, job.FileName }));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
