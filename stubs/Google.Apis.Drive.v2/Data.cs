// Stand-in for the Google Drive v2 client (Google.Apis.Drive.v2), which NuGet does not serve here:
// the data classes GoogleDriveClient reads and writes. The drive itself is the local folder named
// by the environment variable GOOGLE_DRIVE_STANDIN (see DriveService).
using System;
using System.Collections.Generic;

namespace Google.Apis.Drive.v2.Data
{
    public class About
    {
        public string Name { get; set; }
        public long? QuotaBytesTotal { get; set; }
        public long? QuotaBytesUsed { get; set; }
    }

    public class ChildList
    {
        public IList<ChildReference> Items { get; set; }
        public string NextPageToken { get; set; }
    }

    public class ChildReference
    {
        public string Id { get; set; }
    }

    public class File
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string MimeType { get; set; }
        public IList<ParentReference> Parents { get; set; }
    }

    public class ParentReference
    {
        public string Id { get; set; }
    }
}
