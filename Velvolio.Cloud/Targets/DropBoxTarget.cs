using System;
using System.Linq;

using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;
using Velvolio.Library2.Utils;

namespace Velvolio.Cloud.Targets
{
    public class DropBoxTarget : ITarget
    {
        private readonly DropBoxClient _client;
        public TargetSetting Target { get; set; }

        /// <summary>
        /// The client is built once from the access token stored at construction time.
        /// </summary>
        public DropBoxTarget(TargetSetting target)
        {
            Target = target;
            _client = new DropBoxClient(target.AccessToken);
        }

        /// <summary>
        /// Never returns false: an empty Error means success, and any other text is thrown as the
        /// exception message.
        /// </summary>
        public bool Copy(string sourceFile)
        {
            var result = _client.UploadFile(sourceFile, Target.FolderName);
            if (result.Error.IsEmpty()) return true;
            else throw new Exception(result.Error);
        }

        public bool DeleteOldBackups(string dbName, out string message)
        {
            message = "";
            if (Target.KeepDays < 1) return true;

            // Age is checked first and the name afterwards: the file name, as Path is the full path
            // from the root. The "-" in the prefix keeps "Sales" from matching "SalesArchive-1.zip".
            var files = _client.List(Target.FolderName, 10000).Contents.Where(d => DateTime.UtcNow - d.ClientModifiedTime > TimeSpan.FromDays(Target.KeepDays));
            foreach (var file in files)
            {
                if (System.IO.Path.GetFileName(file.Path).StartsWith(dbName + "-") && file.Path.EndsWith(".zip"))
                    _client.Delete(file.Path);
            }

            return true;
        }
    }
}
