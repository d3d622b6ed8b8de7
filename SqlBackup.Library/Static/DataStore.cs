/*
 * Holds the process-wide job list and application settings, and keeps the job list as XML in
 * jobs.xml beside the executable. Load must run before AddOrUpdate or Delete, because both
 * dereference the static ScheduleJobs, which stays null until then. Every change to the list goes
 * through Save. Save rewrites the whole file and, when asked, restarts or installs the Windows
 * service.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SqlBackup.Library.Model;
using SqlBackup.Library.Utils;
using System.Threading;

namespace SqlBackup.Library.Static
{
    public static class DataStore
    {
        public const string Url = "https://www.sqlbackup.example";

        public static ScheduleJobs ScheduleJobs { get; set; }
        public static AppSetting AppSettings { get; set; }

        public static string AppSettingName = Path.Combine(Application.StartupPath, "settings.dat");

        /// <summary>
        /// A missing jobs.xml starts an empty job list. A present but unreadable file lets the
        /// XmlSerializer exception propagate to the caller.
        /// </summary>
        public static void Load()
        {
            string fileName = Path.Combine(Application.StartupPath, "jobs.xml");

            if (!File.Exists(fileName))
            {
                ScheduleJobs = new ScheduleJobs();
            }
            else
            {
                var ser = new XmlSerializer(typeof(ScheduleJobs));
                using (StreamReader rdr = new StreamReader(fileName))
                    ScheduleJobs = (ScheduleJobs)ser.Deserialize(rdr);
            }

            AppSettings = new AppSetting().Load(AppSettingName);
        }

        public static void Save(bool restart)
        {
            string fileName = Path.Combine(Application.StartupPath, "jobs.xml");

            var ser = new XmlSerializer(typeof(ScheduleJobs));
            var wrtr = new StreamWriter(fileName);
            ser.Serialize(wrtr, ScheduleJobs);

            wrtr.Close();
            wrtr.Dispose();

            if (!restart) return;

            var serviceManager = new ServiceManager();
            if (serviceManager.IsInstalled("SqlBackup Service"))
            {
                // Stop is sent again every second until the service no longer reports running, and
                // then the service is started. The check at the end starts it if Run or Install
                // left it stopped.
                while (serviceManager.IsRuning("SqlBackup Service"))
                {
                    serviceManager.Stop("SqlBackup Service");
                    Thread.Sleep(1000);
                }
                serviceManager.Run("SqlBackup Service");
                Thread.Sleep(1000);
            }
            else
            {
                serviceManager.Install("SqlBackup Service", "SqlBackup.Service.exe");
                Thread.Sleep(1000);
            }
            if (!serviceManager.IsRuning("SqlBackup Service"))
                serviceManager.Run("SqlBackup Service");
        }

        public static void AddOrUpdate(string name, string fileName, bool restart)
        {
            // Jobs are keyed by FileName. A matching entry only has its JobName changed; otherwise
            // a new entry is appended and FileCounter goes up by one.
            var item = ScheduleJobs.Jobs.FirstOrDefault(d => d.FileName == fileName);

            if (item == null)
            {
                ScheduleJobs.FileCounter++;
                ScheduleJobs.Jobs.Add(new ScheduledJob { FileName = fileName, JobName = name });
            }
            else
            {
                item.JobName = name;
            }

            Save(restart);
        }

        public static void Delete(string fileName, bool restart)
        {
            var item = ScheduleJobs.Jobs.FirstOrDefault(d => d.FileName == fileName);

            // An unknown fileName changes nothing and skips both the save and the restart.
            if (item == null) return;

            ScheduleJobs.Jobs.Remove(item);

            Save(restart);
        }
    }
}
