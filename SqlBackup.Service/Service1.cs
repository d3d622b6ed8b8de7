using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Timers;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;
using Timer = System.Timers.Timer;

namespace SqlBackup.Service
{
    /// <summary>
    /// Hosts the timers that reload the job list and start each enabled job on its own thread.
    /// </summary>
    public class Service1 : ServiceBase
    {
        public Service1()
        {
            InitializeComponent();
            // Checked every minute so a job's hour and minute can match the clock once.
            TmrMinute = new Timer { Interval = 60*1000 };//one minute.
            TmrMinute.Elapsed += TmrMinute_Elapsed;

            TmrHourly = new Timer { Interval = 60 * 60 * 1000 };//one hour.
            TmrHourly.Elapsed += TmrHourly_Elapsed;

            TmrLicence = new Timer { Interval = 60 * 60 * 1000 };//one hour.
            TmrLicence.Elapsed += TmrLicence_Elapsed;

            // Its handler is empty, and it is never started.
            TmrLicenceStart = new Timer { Interval = 5 * 60 * 1000 };//five minutes
            TmrLicenceStart.Elapsed += TmrLicenceStart_Elapsed;
        }

        private Timer TmrHourly { get; set; }
        private Timer TmrMinute { get; set; }

        private Timer TmrLicence { get; set; }
        private Timer TmrLicenceStart { get; set; }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void OnStart(string[] args)
        {
            try
            {
                //Register per-minute job.
                TmrMinute.Enabled = true;
                TmrMinute.Start();
                // Runs one check right away instead of waiting for the first interval.
                TmrMinute_Elapsed(TmrMinute, null);
                //Register hourly job.
                TmrHourly.Enabled = true;
                TmrHourly.Start();
                // Runs all enabled jobs once at start, as well as every hour after.
                TmrHourly_Elapsed(TmrHourly, null);
            }
            catch (Exception)
            {
            }

        }

        private void TmrHourly_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Pauses the timer so a slow pass cannot overlap the next tick; the finally block
            // restarts it even after an error.
            TmrHourly.Enabled = false;
            try
            {
                DataStore.Load();

                // Iterates over a copy so the list is not read live while jobs are being started.
                foreach (var scheduledJob in DataStore.ScheduleJobs.Jobs.ToList())
                {
                    try
                    {
                        // Entries whose job file no longer exists are skipped.
                        if (File.Exists(scheduledJob.FileName))
                        {
                            var jobInfo = JobInfoExtender.Load(new JobInfo(), scheduledJob.FileName);
                            // A job due this very minute is left to the minute timer, so it is
                            // not started twice.
                            if (jobInfo.ScheduleSetting.Enabled && !(jobInfo.ScheduleSetting.Hour == DateTime.Now.Hour && jobInfo.ScheduleSetting.Minute == DateTime.Now.Minute))
                            {
                                // Each job runs on its own thread so one slow backup does not hold up
                                // the others or the timer.
                                var thread = new Thread(new JobExecuter2().Execute);
                                thread.Start(jobInfo.FileName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A job file that cannot be read is logged, and the other jobs still run.
                        Logger.Log(scheduledJob.FileName, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ServiceName, ex);
            }
            finally
            {
                TmrHourly.Enabled = true;
            }
        }

        private void TmrMinute_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Pauses the timer during the pass; restarted in finally.
            TmrMinute.Enabled = false;
            try
            {
                DataStore.Load();

                foreach (var scheduledJob in DataStore.ScheduleJobs.Jobs.ToList())
                {
                    try
                    {
                        if (File.Exists(scheduledJob.FileName))
                        {
                            var jobInfo = JobInfoExtender.Load(new JobInfo(), scheduledJob.FileName);
                            if (jobInfo.ScheduleSetting.Enabled)
                            {
                                // Matches only hour and minute, so a job runs at most once per day at
                                // that time; a tick falls within every minute.
                                if (jobInfo.ScheduleSetting.Hour == DateTime.Now.Hour && jobInfo.ScheduleSetting.Minute == DateTime.Now.Minute)
                                {
                                    var thread = new Thread(new JobExecuter2().Execute);
                                    thread.Start(jobInfo.FileName);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A job file that cannot be read is logged, and the other jobs still run.
                        Logger.Log(scheduledJob.FileName, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ServiceName, ex);
            }
            finally
            {
                // Restarting here keeps the timer running even if loading or starting jobs threw.
                // The next tick is set for the start of the next minute, so the time a pass takes
                // does not add up and no minute is skipped.
                TmrMinute.Interval = (60 - DateTime.Now.Second) * 1000;
                TmrMinute.Enabled = true;
            }
        }

        private void TmrLicence_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        private void TmrLicenceStart_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        protected override void OnStop()
        {
        }

        #region Designer generated Code

        private IContainer components;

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
            components = new System.ComponentModel.Container();
            ServiceName = "Service1";
        }
        #endregion

    }
}
