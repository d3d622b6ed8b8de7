/*
 * Holds the creation time, title and id of one Google Drive file.
 */
using System;

namespace Velvolio.Cloud.CloudStorage.Model.GoogleDrive
{
    public class FileResult
    {
        public DateTime CreateDate { get; set; }

        public string Title { get; set; }

        public string Id { get; set; }
    }
}
