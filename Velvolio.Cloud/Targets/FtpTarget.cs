/*
 * Backs up to an FTP server through FtpClient, which is built once from the target's server name,
 * user name and password. DeleteOldBackups filters the folder listing by creation time and then
 * deletes files whose names match the database's backup pattern.
 */
using System;
using System.Linq;

using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;

namespace Velvolio.Cloud.Targets
{
    public class FtpTarget : ITarget
    {
        private readonly FtpClient _client;
        public TargetSetting Target { get; set; }

        public FtpTarget(TargetSetting target)
        {
            Target = target;
            // FtpPassword is the plain value that TargetSetting unprotects on load.
            _client = new FtpClient(target.FtpUserName, target.FtpPassword, target.FtpServerName);
        }

        public bool Copy(string sourceFile)
        {
            return _client.UploadFile(sourceFile, Target.FolderName);
        }

        public bool DeleteOldBackups(string dbName, out string message)
        {
            message = "";
            // A KeepDays of zero or less turns pruning off.
            if (Target.KeepDays < 1) return true;
            var files = _client.GetFiles(Target.FolderName).Where(d => DateTime.UtcNow - d.CreateDateTime > TimeSpan.FromDays(Target.KeepDays));
            foreach (var file in files)
            {
                // Both a "dbName-" prefix and a ".zip" suffix are required. The dash keeps one
                // database name from matching another name that begins with it.
                if (file.FileName.StartsWith(dbName + "-") && file.FileName.EndsWith(".zip"))
                    _client.DeleteFile(file.FileName, Target.FolderName);
            }

            return true;
        }
    }
}
