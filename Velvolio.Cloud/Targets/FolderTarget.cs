/*
 * Backs up to a file-system folder. Copy puts the file into FolderName under its own name and
 * overwrites an existing file. DeleteOldBackups removes that database's zip files once their
 * creation time is more than KeepDays in the past.
 */
using System;
using System.IO;

using Velvolio.Cloud.Model;
using Velvolio.Library2.Utils;

namespace Velvolio.Cloud.Targets
{
    public class FolderTarget : ITarget
    {
        public TargetSetting Target { get; set; }

        public FolderTarget(TargetSetting target)
        {
            Target = target;
        }

        public bool Copy(string sourceFile)
        {
            var fileName = Path.GetFileName(sourceFile);
            // A path ending in a separator has an empty file name, which yields false without
            // copying anything.
            if (fileName.IsEmpty()) return false;
            var destFile = Path.Combine(Target.FolderName, fileName);
            File.Copy(sourceFile, destFile, true);
            return true;
        }

        public bool DeleteOldBackups(string dbName, out string message)
        {
            message = "";
            // A KeepDays of zero or less turns pruning off.
            if (Target.KeepDays < 1) return true;
            var dirInfo = new DirectoryInfo(Target.FolderName);
            var files = dirInfo.GetFiles(dbName + "-*.zip");
            foreach (var file in files)
            {
                // For example, with KeepDays = 7, a file created 8 days ago (in UTC) is deleted
                // and one created 6 days ago is kept.
                if (DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(Target.KeepDays)) File.Delete(file.FullName);
            }
            return true;
        }
    }
}
