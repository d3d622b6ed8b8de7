/*
 * Checks the model's file handling on disk. It covers a job saved and loaded back, the
 * scheduled-job list that saving a job updates in DataStore, and the settings file that holds Hid.
 * It also checks how Update parses its version.
 */
using System;
using System.IO;
using System.Linq;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;
using Velvolio.Cloud.Model;
using Xunit;

namespace SqlBackup.Tests
{
    [Collection("serial")]
    public class ModelTests
    {
        [Fact]
        public void JobFileRoundTripKeepsPasswordsProtectedAndGivesTargetsAnId()
        {
            DataStore.Load();
            var job = new JobInfo { JobName = "RoundTrip", ZipPassword = "zip-secret" };
            job.SqlServer.Password = "sql-secret";
            job.MailSetting.SmtpPassword = "smtp-secret";
            job.Targets.Items.Add(new TargetSetting { TargetType = TargetTypes.Ftp, FtpPassword = "ftp-secret" });
            var file = Path.Combine(TestEnv.NewFolder(), "job.hybak");
            job.Save(file, false);

            var xml = File.ReadAllText(file);
            // Searching the raw file text for each secret shows that none is stored readable,
            // while the load below still returns all four.
            foreach (var secret in new[] { "zip-secret", "sql-secret", "smtp-secret", "ftp-secret" })
                Assert.DoesNotContain(secret, xml);

            var loaded = new JobInfo().Load(file);
            Assert.Equal(file, loaded.FileName);
            Assert.Equal("zip-secret", loaded.ZipPassword);
            Assert.Equal("sql-secret", loaded.SqlServer.Password);
            Assert.Equal("smtp-secret", loaded.MailSetting.SmtpPassword);
            Assert.Equal("ftp-secret", loaded.Targets.Items[0].FtpPassword);
            // The target was saved without an Id, yet it comes back with one that is not empty.
            Assert.NotEqual(Guid.Empty, loaded.Targets.Items[0].Id);
        }

        [Fact]
        public void ScheduledJobsAreListedOnceRenamedInPlaceAndRemovedWhenDisabled()
        {
            DataStore.Load();
            var file = Path.Combine(TestEnv.NewFolder(), "scheduled.hybak");
            var job = new JobInfo { JobName = "Nightly" };
            job.ScheduleSetting.Enabled = true;
            job.Save(file, false);
            job.JobName = "Nightly2";
            // Saving again under a new name must update the one entry for this file rather than
            // add a second.
            job.Save(file, false);

            // Reloading from disk shows the list change was stored, not just held in memory.
            DataStore.Load();
            var entries = DataStore.ScheduleJobs.Jobs.Where(j => j.FileName == file).ToList();
            Assert.Single(entries);
            Assert.Equal("Nightly2", entries[0].JobName);

            job.ScheduleSetting.Enabled = false;
            job.Save(file, false);
            DataStore.Load();
            Assert.DoesNotContain(DataStore.ScheduleJobs.Jobs, j => j.FileName == file);
        }

        [Fact]
        public void FirstSettingsLoadWritesTheHardwareIdThatLaterLoadsReturn()
        {
            var file = Path.Combine(TestEnv.NewFolder(), "settings.dat");
            var first = new AppSetting().Load(file);
            Assert.True(File.Exists(file));
            Assert.False(string.IsNullOrEmpty(first.Hid));
            // Hid does not appear in the file's text, yet the second load returns the same value.
            Assert.DoesNotContain(first.Hid, File.ReadAllText(file));
            Assert.Equal(first.Hid, new AppSetting().Load(file).Hid);
        }

        [Fact]
        public void UpdateVersionNeedsAtLeastTwoParts()
        {
            Assert.Equal(new Version(1, 2), new Update { Version = "1.2" }.GetVersion());
            // One part is too few: "1" must throw rather than give a version.
            Assert.Throws<ArgumentException>(() => new Update { Version = "1" }.GetVersion());
        }
    }
}
