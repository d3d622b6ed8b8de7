using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;
using Velvolio.Cloud.Model;
using Xunit;

namespace SqlBackup.Tests
{
    [CollectionDefinition("serial", DisableParallelization = true)]
    public class SerialCollection { }

    /// <summary>
    /// Shared set-up: free loopback ports, temporary folders, the SQL stand-in and a saved job file.
    /// </summary>
    public static class TestEnv
    {
        public const string SqlLogin = "sa";
        public const string SqlPassword = "Secret#1";

        private static readonly List<Process> Started = new List<Process>();

        static TestEnv()
        {
            EventHandler stop = (s, e) => { foreach (var p in Started) try { p.Kill(); } catch { } };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
        }

        /// <summary>
        /// A file of the repository, found from the test assembly's folder upwards.
        /// </summary>
        public static string RepoFile(string relative)
        {
            var dir = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, relative)))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, relative);
        }

        /// <summary>
        /// Starts a helper program (stopped when the tests end) and waits until it listens on the port.
        /// </summary>
        public static Process StartListening(int port, string file, string arguments)
        {
            var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            Started.Add(p);
            for (var i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return p; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            throw new Exception(file + " did not start");
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "sqlbackup-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Starts the SQL Server stand-in on a free port with one database file per name; returns the
        /// server name ("127.0.0.1,port").
        /// </summary>
        public static string StartSql(params string[] databases)
        {
            var data = NewFolder();
            foreach (var db in databases)
                File.WriteAllText(Path.Combine(data, db + ".mdf"), "pages of " + db);
            var port = FreePort();
            new SqlServerStandIn.TdsServer(port, data, SqlLogin, SqlPassword).Start();
            return "127.0.0.1," + port;
        }

        /// <summary>
        /// A job backing up the given databases of a fresh SQL stand-in to one target, saved to a
        /// job file (JobWorker saves LastBackup back to it).
        /// </summary>
        public static JobInfo NewJob(TargetSetting target, params string[] databases)
        {
            DataStore.Load();
            var job = new JobInfo { JobName = "job" + Guid.NewGuid().ToString("N").Substring(0, 8), RetryCount = 1 };
            job.SqlServer = new Library.Model.SqlServer { ServerName = StartSql(databases), UserName = SqlLogin, Password = SqlPassword };
            job.Databases.Items.AddRange(databases);
            if (target.Id == Guid.Empty) target.Id = Guid.NewGuid();
            job.Targets.Items.Add(target);
            job.Save(Path.Combine(NewFolder(), job.JobName + ".hybak"), false);
            return job;
        }
    }
}
