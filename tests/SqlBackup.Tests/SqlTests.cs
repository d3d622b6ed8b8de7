/*
 * Tests SqlDbWorker and full job runs against SQL Server started through TestEnv, whose server
 * name has the form host,port. FolderJob gives each job a fresh folder target. Log reads the job's
 * single log file from the Logs folder beside the program, so the tests check archives, log text
 * and the LastBackup saved back into the job file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using SqlBackup.Library.Model;
using SqlBackup.Library.Workers;
using Velvolio.Cloud.Model;
using Xunit;

namespace SqlBackup.Tests
{
    /// <summary>
    /// The SQL Server part: SqlDbWorker and whole job runs against the SQL Server stand-in.
    /// </summary>
    [Collection("serial")]
    public class SqlTests
    {
        private static JobInfo FolderJob(out string folder, params string[] databases)
        {
            folder = TestEnv.NewFolder();
            return TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.Folder, FolderName = folder }, databases);
        }

        private static string Log(JobInfo job)
        {
            // Single throws unless exactly one log matches the job name.
            return File.ReadAllText(Directory.GetFiles(Path.Combine(Application.StartupPath, "Logs"), job.JobName + "-*.log").Single());
        }

        [Fact]
        public void DatabaseListWithAndWithoutSystemDatabases()
        {
            var server = new Library.Model.SqlServer { ServerName = TestEnv.StartSql("stock", "sales"), UserName = TestEnv.SqlLogin, Password = TestEnv.SqlPassword };
            var worker = new SqlDbWorker();
            // StartSql got "stock" and "sales", and the list comes back sorted by name; system
            // databases appear only when asked for.
            Assert.Equal(new[] { "sales", "stock" }, worker.GetDatabaseList(server, false));
            Assert.Equal(new[] { "master", "model", "msdb", "sales", "stock", "tempdb" }, worker.GetDatabaseList(server, true));

            // Each list gives its connection back to the pool, so the next one reuses it.
            var port = int.Parse(server.ServerName.Split(',')[1]);
            // One established connection after two lists shows that the second list reused the
            // pooled one.
            Assert.Single(System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(),
                c => c.RemoteEndPoint.Port == port && c.State == System.Net.NetworkInformation.TcpState.Established);
        }

        [Fact]
        public void TestConnectionFailsOnBadPassword()
        {
            var server = TestEnv.StartSql();
            var worker = new SqlDbWorker();
            Assert.True(worker.TestConnection(SqlDbWorker.SqlType.MsSql, server, false, TestEnv.SqlLogin, TestEnv.SqlPassword));
            Assert.False(worker.TestConnection(SqlDbWorker.SqlType.MsSql, server, false, TestEnv.SqlLogin, "wrong"));
        }

        [Fact]
        public void JobBacksUpToFolderLogsAndSavesLastBackup()
        {
            var job = FolderJob(out var folder, "sales", "stock");
            // A password with a space and '#' checks that it reaches the archive intact; the 7z
            // argument quotes it.
            job.ZipPassword = "Zip pass#1";
            // Taken one second early so that a LastBackup stored with coarser time precision still
            // counts as later.
            var start = DateTime.Now.AddSeconds(-1);
            job.Execute();

            var zip = Directory.GetFiles(folder, "sales-*.zip").Single();
            // The 7z test command exits with 0 only when given the right password.
            Assert.Equal(0, ArchiveTests.SevenZip("t \"-pZip pass#1\" " + zip));
            Assert.NotEqual(0, ArchiveTests.SevenZip("t -pwrong " + zip));
            Assert.Single(Directory.GetFiles(folder, "stock-*.zip"));
            Assert.Contains("stock", Log(job));
            Assert.True(new JobInfo().Load(job.FileName).LastBackup > start);
        }

        [Fact]
        public void ScriptJobOfAllUserDatabasesArchivesTheScripts()
        {
            var job = FolderJob(out var folder, "sales", "stock");
            // With AllNonSystemDbs set and an empty list, the job must still find both user
            // databases.
            job.AllNonSystemDbs = true;
            job.Databases.Items.Clear();
            job.BackupType = BackupTypes.Script;
            job.Execute();

            foreach (var db in new[] { "sales", "stock" })
            {
                var list = Process.Start(new ProcessStartInfo("7z", "l " + Directory.GetFiles(folder, db + "-*.zip").Single()) { UseShellExecute = false, RedirectStandardOutput = true });
                // Each archive must hold a script named with the database, a dash, twelve digits
                // and .sql.
                Assert.Matches(db + @"-\d{12}\.sql", list.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void MissingDatabaseIsLoggedAndTheOthersGoOn()
        {
            var job = FolderJob(out var folder, "sales");
            // "ghost" does not exist on the server, so the log must name it while "sales" is still
            // archived.
            job.Databases.Items.Add("ghost");
            job.Execute();

            Assert.Single(Directory.GetFiles(folder, "sales-*.zip"));
            Assert.Contains("Database 'ghost' does not exist", Log(job));
        }

        [Fact]
        public void JobFailsAndKeepsItsArchiveWhenATargetCannotBeCopiedTo()
        {
            var job = FolderJob(out var folder, "sales");
            // This target comes first, and its folder lies under the job file's path, which is a
            // file, so it cannot be created. The copy fails there, while the second target still
            // gets the archive.
            job.Targets.Items.Insert(0, new TargetSetting { Id = Guid.NewGuid(), TargetType = TargetTypes.Folder, FolderName = Path.Combine(job.FileName, "no folder") });
            job.Execute();

            var zip = Path.GetFileName(Directory.GetFiles(folder, "sales-*.zip").Single());
            // The failed job keeps its archive in the Temp folder beside the library assembly.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(JobInfo).Assembly.Location), "Temp", zip)));
            // MinValue means the failed job saved no LastBackup.
            Assert.Equal(DateTime.MinValue, new JobInfo().Load(job.FileName).LastBackup);
        }

        [Fact]
        public void JobFailsWhenNoDatabaseCanBeBackedUp()
        {
            var job = FolderJob(out var folder, "sales");
            // With its only database replaced by one that does not exist, nothing is archived and
            // the log carries the sql_err4 resource text.
            job.Databases.Items[0] = "ghost";
            job.Execute();

            Assert.Empty(Directory.GetFiles(folder));
            Assert.Contains(new ResourceManager("SqlBackup.Library.text", typeof(JobInfo).Assembly).GetString("sql_err4"), Log(job));
            Assert.Equal(DateTime.MinValue, new JobInfo().Load(job.FileName).LastBackup);
        }
    }
}
