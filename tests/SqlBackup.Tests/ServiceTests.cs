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
            DataStore.Save(false);
            string enabledFolder = TestEnv.NewFolder(), disabledFolder = TestEnv.NewFolder();
            var enabled = ScheduledJob(enabledFolder, true);
            ScheduledJob(disabledFolder, false);

            var service = new Service1();
            typeof(Service1).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { new string[0] });
            // OnStop leaves the timers running, so they are stopped here for the later tests.
            foreach (var timer in new[] { "TmrEposta", "TmrHourly" })
                ((System.Timers.Timer)typeof(Service1).GetProperty(timer, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service)).Stop();

            // LastBackup is saved after the copy and before the service restart that Mono cannot do.
            for (var i = 0; i < 600 && Directory.GetFiles(enabledFolder).Length == 0; i++)
                Thread.Sleep(100);
            for (var i = 0; i < 10 && LastBackup(enabled.FileName) == default(DateTime); i++)
                Thread.Sleep(1000);
            Assert.NotEqual(default(DateTime), LastBackup(enabled.FileName));
            Assert.Single(Directory.GetFiles(enabledFolder, "Crm-*.zip"));
            Assert.Empty(Directory.GetFiles(disabledFolder));
        }
    }
}
