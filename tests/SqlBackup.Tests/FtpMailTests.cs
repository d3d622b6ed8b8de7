/*
 * Runs jobs and FtpClient against FTP and SMTP servers started as local Python processes on free
 * ports. StartFtp serves a temporary folder, so the FTP tests check results directly in that
 * folder's files. The mail test reads what the SMTP server printed after killing it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SqlBackup.Library.Model;
using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;
using Xunit;

namespace SqlBackup.Tests
{
    [Collection("serial")]
    public class FtpMailTests
    {
        private static string StartFtp(string home)
        {
            var port = TestEnv.FreePort();
            TestEnv.StartListening(port, "/usr/bin/python3", string.Format("{0} {1} {2} backup secret", TestEnv.RepoFile("stubs/ftp_server.py"), home, port));
            return "127.0.0.1:" + port;
        }

        [Fact]
        public void FtpTargetUploadsArchivesAndPrunesOldOnes()
        {
            var home = TestEnv.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "backups"));
            var old = Path.Combine(home, "backups", "Sales-200001010000.zip");
            var recent = Path.Combine(home, "backups", "Sales-recent.zip");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "new");
            // Aged ten days, past the KeepDays of 3, so the job's prune must delete it, while
            // recent, just written, must stay.
            File.SetLastWriteTimeUtc(old, DateTime.UtcNow.AddDays(-10));
            var server = StartFtp(home);

            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.Ftp, FtpServerName = server, FtpUserName = "backup", FtpPassword = "secret", FolderName = "backups", KeepDays = 3 }, "Sales");
            job.Execute();

            var files = Directory.GetFiles(Path.Combine(home, "backups")).Select(Path.GetFileName).ToList();
            Assert.DoesNotContain("Sales-200001010000.zip", files);
            Assert.Contains("Sales-recent.zip", files);
            // Two archives remain: recent, plus the one this run uploaded.
            Assert.Equal(2, files.Count(f => f.StartsWith("Sales-") && f.EndsWith(".zip")));
        }

        [Fact]
        public void FtpClientParsesTheListingIntoFoldersAndFiles()
        {
            var home = TestEnv.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "data", "sub folder"));
            File.WriteAllText(Path.Combine(home, "data", "a file.zip"), "x");
            var client = new FtpClient("backup", "secret", StartFtp(home));

            Assert.True(client.Test());
            // The listing keeps "." and "..", and it keeps a name with a space whole.
            Assert.Equal(new[] { ".", "..", "sub folder" }, client.GetDirectoryList("data"));
            var file = Assert.Single(client.GetFiles("data"));
            Assert.Equal("a file.zip", file.FileName);
            Assert.True(Math.Abs((DateTime.UtcNow - file.CreateDateTime).TotalMinutes) < 5);
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // Reading the listing again under German culture must give the same date, so the
                // date parsing does not follow the current culture; finally restores the culture
                // for later tests.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(file.CreateDateTime, Assert.Single(client.GetFiles("data")).CreateDateTime);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            client.DeleteFile("a file.zip", "data");
            Assert.Empty(client.GetFiles("data"));
        }

        [Fact]
        public void FailedJobMailsItsLogAndSuccessfulJobDoesNot()
        {
            var port = TestEnv.FreePort();
            // The -u flag keeps Python's output unbuffered, so everything printed is readable
            // after Kill.
            var smtp = TestEnv.StartListening(port, "/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + port);
            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.Folder, FolderName = TestEnv.NewFolder() }, "Hr");
            job.MailSetting = new MailSetting { Enabled = true, To = "admin@mail.example", From = "Backup", SmtpHost = "127.0.0.1", SmtpPort = port };
            job.Execute();

            // Nothing listens on a fresh free port, so the second run cannot reach SQL Server and
            // fails.
            job.SqlServer.ServerName = "127.0.0.1," + TestEnv.FreePort();
            job.LastBackup = DateTime.MinValue;
            job.Execute();

            smtp.Kill();
            var printed = smtp.StandardOutput.ReadToEnd();
            // There must be exactly one subject line, because the failed run mailed and the
            // successful one did not.
            Assert.Equal(1, printed.Split('\n').Count(l => l.StartsWith("Subject: " + job.JobName)));
            Assert.Contains("text/html", printed);
            Assert.Contains("admin@mail.example", printed);
        }
    }
}
