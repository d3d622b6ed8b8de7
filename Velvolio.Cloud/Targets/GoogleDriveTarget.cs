/*
 * Backs up to Google Drive. The constructor creates the client and assigns the credential returned
 * by Authenticate(target), so the client holds a credential before Copy or DeleteOldBackups run.
 * Pruning lists the target folder, keeps items older than KeepDays by creation date and deletes
 * those whose titles match the database's backup pattern.
 */
using System;
using System.Linq;

using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;

namespace Velvolio.Cloud.Targets
{
    public class GoogleDriveTarget : ITarget
    {
        private readonly string _clientId;
        private readonly string _clientSecret;

        private readonly GoogleDriveClient _client;
        public TargetSetting Target { get; set; }

        public GoogleDriveTarget(TargetSetting target, string clientId, string clientSecret)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            Target = target;
            _client = new GoogleDriveClient(null, _clientId, _clientSecret);
            // Authenticate receives the whole TargetSetting, which carries the stored token
            // fields.
            _client.Credential = _client.Authenticate(target);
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
            var files = _client.List(Target.FolderName).Where(d => DateTime.UtcNow - d.CreateDate > TimeSpan.FromDays(Target.KeepDays));
            foreach (var file in files)
            {
                if (file.Title.StartsWith(dbName + "-") && file.Title.EndsWith(".zip"))
                    _client.DeleteFile(file.Id);
            }

            return true;
        }
    }
}
