/*
 * Starts the service class in process through its non-public OnStart and waits for it to back up
 * the scheduled jobs listed in DataStore. ScheduledJob saves a job file and lists it, and
 * LastBackup polls that file for the stored backup time. The service log is read at the end for
 * the paths of job files that could not be read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;
using SqlBackup.Service;
using Velvolio.Cloud.Model;
using Xunit;

namespace SqlBackup.Tests
{
    [Collection("serial")]
    public class ServiceTests
    {
        private static JobInfo ScheduledJob(string folder, bool enabled)
        {
            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.Folder, FolderName = folder }, "Crm");
            job.ScheduleSetting.Enabled = enabled;
            job.Save(job.FileName, false);
            // Listing the job in DataStore makes it known to the service, while the saved schedule
            // flag decides whether it runs.
            DataStore.AddOrUpdate(job.JobName, job.FileName, false);
            return job;
        }

        private static DateTime LastBackup(string file)
        {
            try { return new JobInfo().Load(file).LastBackup; }
            catch (InvalidOperationException) { return default(DateTime); }
        }

        [Fact]
        public void StartRunsOnlyTheEnabledScheduledJobs()
        {
            DataStore.Load();
            DataStore.ScheduleJobs = new ScheduleJobs();
            // The emptied list is saved so that, when the service starts, only the jobs added
            // below are listed.
            DataStore.Save(false);
            string enabledFolder = TestEnv.NewFolder(), disabledFolder = TestEnv.NewFolder();
            // A job file that cannot be read, listed first, is logged and does not stop the others.
            var corrupt = Path.Combine(TestEnv.NewFolder(), "corrupt.hybak");
            File.WriteAllText(corrupt, "not a job");
            DataStore.AddOrUpdate("corrupt", corrupt, false);
            var enabled = ScheduledJob(enabledFolder, true);
            ScheduledJob(disabledFolder, false);

            var service = new Service1();
            typeof(Service1).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { new string[0] });
            // OnStop leaves the timers running, so they are stopped here for the later tests.
            System.Timers.Timer Timer(string name) => (System.Timers.Timer)typeof(Service1).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            foreach (var timer in new[] { "TmrMinute", "TmrHourly" })
                Timer(timer).Stop();
            // The minute timer's next tick falls at the start of a minute.
            Assert.InRange(DateTime.Now.AddMilliseconds(Timer("TmrMinute").Interval).Second, 0, 1);

            // LastBackup is saved after the copy and before the service restart that Mono cannot do.
            for (var i = 0; i < 600 && Directory.GetFiles(enabledFolder).Length == 0; i++)
                Thread.Sleep(100);
            for (var i = 0; i < 10 && LastBackup(enabled.FileName) == default(DateTime); i++)
                Thread.Sleep(1000);
            Assert.NotEqual(default(DateTime), LastBackup(enabled.FileName));
            Assert.Single(Directory.GetFiles(enabledFolder, "Crm-*.zip"));
            Assert.Empty(Directory.GetFiles(disabledFolder));

            var missing = Path.Combine(TestEnv.NewFolder(), "missing.hybak");
            // A missing job file must also be logged by its path.
            new JobExecuter2().Execute(missing);
            var log = File.ReadAllText(Path.Combine(System.Windows.Forms.Application.StartupPath, "Logs", "service.log"));
            Assert.Contains(corrupt, log);
            Assert.Contains(missing, log);
        }
    }
}
