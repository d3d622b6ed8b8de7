// Stand-in for the Google Drive v2 client (Google.Apis.Drive.v2), which NuGet does not serve here:
// only what GoogleDriveClient calls. The drive is the local folder named by the environment
// variable GOOGLE_DRIVE_STANDIN: "root" is that folder, an id is an item's path inside it
// ("backups/db-201901010000.zip"), a title is the item's name, a created date is the file's last
// write time (UTC), and the quota used is the bytes stored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Apis.Services;
using Google.Apis.Upload;

namespace Google.Apis.Drive.v2
{
    public class DriveService
    {
        public class Scope
        {
            public static string Drive = "https://www.googleapis.com/auth/drive";
        }

        private readonly string _root;

        /// <summary>
        /// The credential in the initializer is not checked: the local folder needs none.
        /// </summary>
        public DriveService(BaseClientService.Initializer initializer)
        {
            var root = Environment.GetEnvironmentVariable("GOOGLE_DRIVE_STANDIN");
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
                throw new InvalidOperationException("GOOGLE_DRIVE_STANDIN does not name a folder");
            _root = Path.GetFullPath(root).TrimEnd('/');
            About = new AboutResource(this);
            Children = new ChildrenResource(this);
            Files = new FilesResource(this);
        }

        public AboutResource About { get; private set; }
        public ChildrenResource Children { get; private set; }
        public FilesResource Files { get; private set; }

        internal string PathOf(string id)
        {
            return id == "root" ? _root : Path.Combine(_root, id);
        }

        internal string IdOf(string path)
        {
            return path.Substring(_root.Length + 1);
        }

        /// <summary>
        /// Throws, as the API answers 404, when no item has this id.
        /// </summary>
        internal Data.File FileOf(string id)
        {
            var path = PathOf(id);
            FileSystemInfo info = Directory.Exists(path) ? (FileSystemInfo)new DirectoryInfo(path) : new FileInfo(path);
            if (!info.Exists)
                throw new GoogleApiException("drive", "File not found: " + id);
            // Only Id, Title and CreatedDate are filled in. A real Drive file also carries its
            // size, MIME type, parents and more.
            return new Data.File { Id = id, Title = info.Name, CreatedDate = info.LastWriteTimeUtc };
        }

        internal Data.About GetAbout()
        {
            return new Data.About
            {
                Name = Path.GetFileName(_root),
                QuotaBytesTotal = new DriveInfo(_root).TotalSize,
                QuotaBytesUsed = new DirectoryInfo(_root).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length)
            };
        }
    }

    public class AboutResource
    {
        private readonly DriveService _service;

        internal AboutResource(DriveService service)
        {
            _service = service;
        }

        public GetRequest Get()
        {
            return new GetRequest(_service);
        }

        public class GetRequest
        {
            private readonly DriveService _service;

            internal GetRequest(DriveService service)
            {
                _service = service;
            }

            public Data.About Execute()
            {
                return _service.GetAbout();
            }
        }
    }

    public class ChildrenResource
    {
        private readonly DriveService _service;

        internal ChildrenResource(DriveService service)
        {
            _service = service;
        }

        public ListRequest List(string folderId)
        {
            return new ListRequest(_service, folderId);
        }

        /// <summary>
        /// Lists the whole folder in one page, so NextPageToken is always null.
        /// </summary>
        public class ListRequest
        {
            private readonly DriveService _service;
            private readonly string _folderId;

            internal ListRequest(DriveService service, string folderId)
            {
                _service = service;
                _folderId = folderId;
            }

            public string PageToken { get; set; }

            public Data.ChildList Execute()
            {
                var folder = _service.PathOf(_folderId);
                if (!Directory.Exists(folder))
                    throw new GoogleApiException("drive", "File not found: " + _folderId);
                return new Data.ChildList
                {
                    Items = Directory.GetFileSystemEntries(folder).OrderBy(p => p)
                        .Select(p => new Data.ChildReference { Id = _service.IdOf(p) }).ToList()
                };
            }
        }
    }

    public class FilesResource
    {
        private readonly DriveService _service;

        internal FilesResource(DriveService service)
        {
            _service = service;
        }

        public GetRequest Get(string fileId)
        {
            return new GetRequest(_service, fileId);
        }

        public DeleteRequest Delete(string fileId)
        {
            return new DeleteRequest(_service, fileId);
        }

        public InsertMediaUpload Insert(Data.File body, Stream stream, string contentType)
        {
            // contentType is ignored and no MIME type is stored, unlike Drive, which keeps it on
            // the file.
            return new InsertMediaUpload(_service, body, stream);
        }

        public UpdateMediaUpload Update(Data.File body, string fileId, Stream stream, string contentType)
        {
            return new UpdateMediaUpload(_service, body, fileId, stream);
        }

        public class GetRequest
        {
            private readonly DriveService _service;
            private readonly string _fileId;

            internal GetRequest(DriveService service, string fileId)
            {
                _service = service;
                _fileId = fileId;
            }

            public Data.File Execute()
            {
                return _service.FileOf(_fileId);
            }
        }

        /// <summary>
        /// Deletes a file, or a folder with everything in it.
        /// </summary>
        public class DeleteRequest
        {
            private readonly DriveService _service;
            private readonly string _fileId;

            internal DeleteRequest(DriveService service, string fileId)
            {
                _service = service;
                _fileId = fileId;
            }

            public void Execute()
            {
                _service.FileOf(_fileId);
                var path = _service.PathOf(_fileId);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                else
                    System.IO.File.Delete(path);
            }
        }

        /// <summary>
        /// Creates the file named body.Title in the first of body.Parents, or in the root.
        /// </summary>
        public class InsertMediaUpload
        {
            private readonly DriveService _service;
            private readonly Data.File _body;
            private readonly Stream _stream;

            internal InsertMediaUpload(DriveService service, Data.File body, Stream stream)
            {
                _service = service;
                _body = body;
                _stream = stream;
            }

            public Data.File ResponseBody { get; private set; }

            public IUploadProgress Upload()
            {
                return Run(() =>
                {
                    var folder = _body.Parents != null && _body.Parents.Count > 0 ? _body.Parents[0].Id : "root";
                    // An existing file with the same title in that folder is overwritten. Drive
                    // would instead create a second file with its own id.
                    var path = Path.Combine(_service.PathOf(folder), _body.Title);
                    var bytes = Write(_stream, path);
                    ResponseBody = _service.FileOf(_service.IdOf(path));
                    return bytes;
                });
            }
        }

        /// <summary>
        /// Replaces the content of file fileId, renaming it to body.Title when that differs.
        /// </summary>
        public class UpdateMediaUpload
        {
            private readonly DriveService _service;
            private readonly Data.File _body;
            private readonly string _fileId;
            private readonly Stream _stream;

            internal UpdateMediaUpload(DriveService service, Data.File body, string fileId, Stream stream)
            {
                _service = service;
                _body = body;
                _fileId = fileId;
                _stream = stream;
            }

            public Data.File ResponseBody { get; private set; }

            public IUploadProgress Upload()
            {
                return Run(() =>
                {
                    var old = _service.FileOf(_fileId);
                    var path = _service.PathOf(_fileId);
                    // A new title moves the file, so the Id returned afterwards differs. In Drive
                    // an item keeps its id when it is updated.
                    var newPath = Path.Combine(Path.GetDirectoryName(path), _body.Title ?? old.Title);
                    var bytes = Write(_stream, newPath);
                    if (newPath != path)
                        System.IO.File.Delete(path);
                    ResponseBody = _service.FileOf(_service.IdOf(newPath));
                    return bytes;
                });
            }
        }

        private static long Write(Stream stream, string path)
        {
            using (var file = System.IO.File.Create(path))
            {
                stream.CopyTo(file);
                return file.Length;
            }
        }

        /// <summary>
        /// As with the real upload, a failure comes back in the progress rather than as an
        /// exception.
        /// </summary>
        private static IUploadProgress Run(Func<long> upload)
        {
            try
            {
                return new UploadProgress { Status = UploadStatus.Completed, BytesSent = upload() };
            }
            catch (Exception ex)
            {
                return new UploadProgress { Status = UploadStatus.Failed, Exception = ex };
            }
        }

        private class UploadProgress : IUploadProgress
        {
            public UploadStatus Status { get; set; }
            public long BytesSent { get; set; }
            public Exception Exception { get; set; }
        }
    }
}
