/*
 * Defines a backup job and persists it as XML. Save stamps LastUpdate, writes the file and records
 * the path in FileName. It then adds or removes the job in DataStore according to
 * ScheduleSetting.Enabled, passing restart through. Load deserializes a job, gives each target
 * that has an empty Id a new Guid, and records the path it came from. Execute hands the job to a
 * new JobWorker. The constructor fills defaults, so a new job serializes with every nested setting
 * present.
 */
using Velvolio.Library2;
using Velvolio.Library2.Utils;
using Velvolio.Cloud.Model;
using SqlBackup.Library.Static;
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using SqlBackup.Library.Workers;

namespace SqlBackup.Library.Model
{
    public static class JobInfoExtender
    {
        public static void Save(this JobInfo jobInfo, string fileName, bool restart)
        {
            // Set before serializing, so the saved file carries the save time.
            jobInfo.LastUpdate = DateTime.Now;

            var writer = new XmlSerializer(typeof(JobInfo));
            var file = new StreamWriter(fileName);
            writer.Serialize(file, jobInfo);
            file.Close();
            file.Dispose();

            // FileName is XmlIgnore, so it is set after writing; DataStore then receives this
            // path.
            jobInfo.FileName = fileName;

            // Enabled jobs are added or updated in DataStore by name and path, and disabled ones
            // are deleted by path. Saving after clearing Enabled therefore drops the job from
            // DataStore.
            if (jobInfo.ScheduleSetting.Enabled)
                DataStore.AddOrUpdate(jobInfo.JobName, jobInfo.FileName, restart);
            else
                DataStore.Delete(jobInfo.FileName, restart);
        }

        public static JobInfo Load(this JobInfo jobInfo, string fileName)
        {
            var reader = new XmlSerializer(typeof(JobInfo));
            JobInfo ret;
            using (var file = new StreamReader(fileName))
                ret = (JobInfo)reader.Deserialize(file);
            if (ret != null && ret.Targets != null && ret.Targets.Items != null)
            {
                foreach (var setting in ret.Targets.Items)
                {
                    // Targets saved without an Id read back as Guid.Empty. Each gets a new Guid,
                    // which lives only in memory until the job is saved again.
                    if (setting.Id == Guid.Empty)
                        setting.Id = Guid.NewGuid();
                }
            }

            ret.FileName = fileName;
            return ret;
        }

        public static void Execute(this JobInfo job)
        {
            new JobWorker().Execute(job);
        }
    }
    public class JobInfo
    {
        [XmlAttribute]
        public bool AllNonSystemDbs { get; set; }

        [XmlAttribute]
        public int RetryCount { get; set; }

        [XmlAttribute]
        public DateTime LastUpdate { get; set; }

        [XmlAttribute]
        public BackupTypes BackupType { get; set; }

        [XmlAttribute]
        public string JobName { get; set; }

        /// <summary>
        /// Plain password kept out of the XML; ZipPasswordSecured carries it under the element name
        /// ZipPassword.
        /// </summary>
        [XmlIgnore]
        public string ZipPassword { get; set; }
        [XmlElement("ZipPassword")]
        public string ZipPasswordSecured
        {
            get => ProtectString.Protect(ZipPassword);
            set => ZipPassword = ProtectString.Unprotect(value);
        }

        public SqlServer SqlServer { get; set; }

        public Database Databases { get; set; }

        public ZipSetting ZipSetting { get; set; }

        public TargetSettings Targets { get; set; }

        public ScheduleSetting ScheduleSetting { get; set; }

        public MailSetting MailSetting { get; set; }

        [XmlIgnore]
        public string FileName { get; set; }

        [XmlIgnore]
        public bool Changed { get; set; }

        [XmlAttribute]
        public DateTime LastBackup { get; set; }

        public JobInfo()
        {
            BackupType = BackupTypes.BakFile;
            Databases = new Database();
            SqlServer = new SqlServer();

            MailSetting = new MailSetting
            {
                SmtpPort = 25,
                SmtpRequireLogin = false
            };

            ScheduleSetting = new ScheduleSetting
            {
                Enabled = false,
                Hour = 24,
                StartDate = DateTime.Today,
                EveryMin = 60
            };
            // Moves the default start from today at midnight to 21:00 the same day.
            ScheduleSetting.StartDate = ScheduleSetting.StartDate.AddHours(21);

            ZipSetting = new ZipSetting
            {
                CompressionLevel = CompressionLevel.Optimal
            };

            Targets = new TargetSettings();
        }

    }
}
