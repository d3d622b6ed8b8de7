/*
 * Runs a job whose target is Google Drive with GOOGLE_DRIVE_STANDIN set to a temporary folder. It
 * checks uploads and pruning as files in that folder's backups subfolder, then copies two files
 * straight through a GoogleDriveTarget.
 */
using System;
using System.Globalization;
using System.IO;
using SqlBackup.Library.Model;
using Velvolio.Cloud.Model;
using Velvolio.Cloud.Targets;
using Xunit;

namespace SqlBackup.Tests
{
    [Collection("serial")]
    public class GoogleDriveTests
    {
        [Fact]
        public void JobUploadsToTheDriveAndPrunesOldArchives()
        {
            var drive = TestEnv.NewFolder();
            var folder = Directory.CreateDirectory(Path.Combine(drive, "backups")).FullName;
            var old = Path.Combine(folder, "sales-x.zip");
            File.WriteAllText(old, "old");
            // Three days old against a KeepDays of 1, so the run must delete it and leave only its
            // own sales archive.
            File.SetLastWriteTimeUtc(old, DateTime.UtcNow.AddDays(-3));
            Environment.SetEnvironmentVariable("GOOGLE_DRIVE_STANDIN", drive);
            var job = TestEnv.NewJob(new TargetSetting
            {
                TargetType = TargetTypes.GoogleDrive, FolderName = "backups", KeepDays = 1,
                AccessToken = "access", RefreshToken = "refresh", TokenType = "Bearer", ExpiresIn = 3600,
                Issued = DateTime.Now.ToString(CultureInfo.InvariantCulture)
            }, "sales");
            job.Execute();

            Assert.False(File.Exists(old));
            Assert.Single(Directory.GetFiles(folder, "sales-*.zip"));

            // An archive whose name ends another's is uploaded beside it, not over it.
            var target = new GoogleDriveTarget(job.Targets.Items[0], "id", "secret");
            // Each file's content is its own name, so reading both back shows that uploading
            // sales-1.zip, the tail of oldsales-1.zip, did not overwrite the earlier file.
            foreach (var name in new[] { "oldsales-1.zip", "sales-1.zip" })
            {
                var local = Path.Combine(TestEnv.NewFolder(), name);
                File.WriteAllText(local, name);
                Assert.True(target.Copy(local));
            }
            Assert.Equal("oldsales-1.zip", File.ReadAllText(Path.Combine(folder, "oldsales-1.zip")));
            Assert.Equal("sales-1.zip", File.ReadAllText(Path.Combine(folder, "sales-1.zip")));
        }
    }
}
