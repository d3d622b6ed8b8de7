/*
 * Backs up to OneDrive. Before each upload, Copy fetches a fresh access token through
 * OneDriveClient.RefreshToken(Target) and passes it to the client. An upload error is thrown as an
 * exception carrying the service's message. DeleteOldBackups collects failed deletions into
 * message instead of stopping, and still returns true.
 */
using System;
using System.Linq;

using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;

namespace Velvolio.Cloud.Targets
{
    public class OneDriveTarget : ITarget
    {
        private readonly OneDriveClient _client;
        public TargetSetting Target { get; set; }

        public OneDriveTarget(TargetSetting target)
        {
            Target = target;
            // The token pair is taken from the setting once, here; later calls update only the
            // access token.
            _client = new OneDriveClient(target.AccessToken, target.RefreshToken);
        }

        public bool Copy(string sourceFile)
        {
            // Runs on every Copy, so uploads never rely on the access token captured by the
            // constructor.
            _client.UpdateAccessToken(OneDriveClient.RefreshToken(Target).AccessToken);
            var upload = _client.UploadFile(sourceFile, Target.FolderName);
            // A null Error counts as success.
            if (upload.Error == null) return true;
            else throw new Exception(upload.Error.Message);
        }

        public bool DeleteOldBackups(string dbName, out string message)
        {
            message = "";
            // A KeepDays of zero or less turns pruning off.
            if (Target.KeepDays < 1) return true;
            var files = _client.List(Target.FolderName)
                .Where(d => DateTime.UtcNow - d.GetCreatedDateTime() > TimeSpan.FromDays(Target.KeepDays));
            foreach (var file in files)
            {
                if (file.Name.StartsWith(dbName + "-") && file.Name.EndsWith(".zip"))
                {
                    var result = _client.DeleteFile(file.Name, Target.FolderName);
                    // A failed delete does not stop the loop; its error code and message are
                    // appended to message, and the remaining files are still tried.
                    if (!result.Ok)
                        message += "Delete File Error: " + file.Name + ", Error: " + result.Error.Code + " " +
                                   result.Error.Message;
                }
            }

            return true;
        }
    }
}
