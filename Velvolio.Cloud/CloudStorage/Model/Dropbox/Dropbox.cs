/*
 * Maps JSON replies of the Dropbox v1 HTTP API onto plain classes. DropBoxClient calls that API
 * with a bearer access token through WebRequest2 and parses each reply with ParseJson. Metadata
 * calls use ApiUrl, and file content goes to ApiContentUrl. UploadFile sends a file to
 * chunked_upload in chunks of up to 10 MB. The upload_id and offset from each reply go into the
 * next request. Finally commit_chunked_upload places the assembled upload at a path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Velvolio.Cloud.CloudStorage.Model.Dropbox;
using Velvolio.Library2.Http;
using Velvolio.Library2.Utils;
using Newtonsoft.Json;

namespace Velvolio.Cloud.CloudStorage.Model.Dropbox
{
    /// <summary>
    /// Opt-in serialization means only members marked with JsonProperty are read or written. The
    /// internal setters keep these values read-only outside this assembly.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DropBoxAccount
    {
        [JsonProperty(PropertyName = "uid")]
        public int Id { get; internal set; }

        [JsonProperty(PropertyName = "display_name")]
        public string DisplayName { get; internal set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; internal set; }

        [JsonProperty(PropertyName = "country")]
        public string Country { get; internal set; }

        [JsonProperty(PropertyName = "quota_info")]
        public DropBoxQuota Quota { get; internal set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class DropBoxQuota
    {
        [JsonProperty(PropertyName = "quota")]
        public long Total { get; internal set; }

        [JsonProperty(PropertyName = "shared")]
        public long Shared { get; internal set; }

        [JsonProperty(PropertyName = "normal")]
        public long Normal { get; internal set; }
    }

    /// <summary>
    /// Reply to each chunked_upload call. UploadFile copies UploadId and Offset from one reply into
    /// the next chunk's URL.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DropBoxChunkedUpload
    {
        [JsonProperty(PropertyName = "upload_id")]
        public string UploadId { get; internal set; }

        [JsonProperty(PropertyName = "offset")]
        public int Offset { get; internal set; }

        [JsonProperty(PropertyName = "expires")]
        public DateTime Expires { get; internal set; }
    }

    /// <summary>
    /// Reply type for create_folder, delete, metadata and the commit. The same type serves files
    /// and folders, told apart by IsDirectory.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DropBoxFile
    {
        [JsonProperty(PropertyName = "size")]
        public string Size { get; internal set; }

        [JsonProperty(PropertyName = "rev")]
        public string Revision { get; internal set; }

        [JsonProperty(PropertyName = "bytes")]
        public long Bytes { get; internal set; }

        [JsonProperty(PropertyName = "modified")]
        public DateTime Modified { get; internal set; }

        [JsonProperty(PropertyName = "client_mtime")]
        public DateTime ClientModifiedTime { get; internal set; }

        [JsonProperty(PropertyName = "path")]
        public string Path { get; internal set; }

        [JsonProperty(PropertyName = "root")]
        public string Root { get; internal set; }

        [JsonProperty(PropertyName = "is_dir")]
        public bool IsDirectory { get; internal set; }

        [JsonProperty(PropertyName = "mime_type")]
        public string MimeType { get; internal set; }

        [JsonProperty(PropertyName = "error")]
        public string Error { get; internal set; }

        [JsonProperty(PropertyName = "is_deleted")]
        public bool IsDeleted { get; internal set; }

        /// <summary>
        /// Filled when List reads a folder's metadata; each entry is itself a DropBoxFile.
        /// </summary>
        [JsonProperty(PropertyName = "contents")]
        public IEnumerable<DropBoxFile> Contents { get; internal set; }
    }
}

namespace Velvolio.Cloud.CloudStorage
{
    public class DropBoxClient
    {
        /// <summary>
        /// Both bases end in "/", so endpoint names are appended directly.
        /// </summary>
        private const string ApiUrl = "https://api.dropbox.com/1/";
        private const string ApiContentUrl = "https://api-content.dropbox.com/1/";

        private readonly string _accessToken;

        public DropBoxClient(string accessToken)
        {
            _accessToken = accessToken;
        }

        /// <summary>
        /// Each helper makes a fresh WebRequest2 and sends the stored token with the Bearer scheme.
        /// </summary>
        private string Post(string url, Dictionary<string, string> data)
        {
            return new WebRequest2().PostForm(url, data, _accessToken, "Bearer");
        }

        private string Put(string url, byte[] buffer)
        {
            return new WebRequest2().PutFile(url, buffer, _accessToken, "Bearer");
        }

        private string Get(string url, Dictionary<string, string> data)
        {
            return new WebRequest2().GetUrl(url, data, null, _accessToken, "Bearer");
        }

        public DropBoxAccount UserInfo()
        {
            return Get(ApiUrl + "account/info", null).ParseJson<DropBoxAccount>();
        }

        public DropBoxFile CreateFolder(string path, string root = "auto")
        {
            return Post(ApiUrl + "fileops/create_folder", new Dictionary<string, string>
            {
                { "root", root },
                { "path", path }
            }).ParseJson<DropBoxFile>();
        }

        public DropBoxFile Delete(string path, string root = "auto")
        {
            return Post(ApiUrl + "fileops/delete", new Dictionary<string, string>
            {
                { "root", root },
                { "path", path }
            }).ParseJson<DropBoxFile>();
        }

        /// <summary>
        /// The path is appended as given after metadata/auto/. file_limit is written with invariant
        /// culture.
        /// </summary>
        public DropBoxFile List(string path, int fileLimit = 10000)
        {
            return Get(ApiUrl + "metadata/auto/" + path, new Dictionary<string, string>
            {
                { "file_limit",fileLimit.ToString(CultureInfo.InvariantCulture) }
            }).ParseJson<DropBoxFile>();
        }

        /// <summary>
        /// Uploads the file as path/name. For example, C:\db\a.zip with path "backups" is committed
        /// to backups/a.zip, and with an empty path to a.zip.
        /// </summary>
        public DropBoxFile UploadFile(string fileName, string path = null)
        {
            var uploadId = string.Empty;
            var counter = 0;
            var offset = 0;
            var name = new FileInfo(fileName).Name;
            // An empty path is set to "", so no "/" is added before the name.
            if (path.IsEmpty())
                path = "";
            if (!path.IsEmpty())
                path += "/";
            path += name;

            using (var f = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // 10 MB here is 10,485,760 bytes. A smaller file gets a buffer of exactly its
                // length, so a 3,000-byte file goes as one 3,000-byte chunk.
                var chunkSize = 1024 * 1024 * 10; // 10MB
                if (chunkSize > f.Length)
                    chunkSize = (int) f.Length;

                var buffer = new byte[chunkSize];

                int read;
                while ((read = f.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // A short read is copied into an array of exactly that length, so no bytes
                    // left from the previous chunk are sent. For example, a 26,214,400-byte file
                    // goes as chunks of 10,485,760, 10,485,760 and 5,242,880 bytes.
                    var chunk = buffer;
                    if (read < buffer.Length)
                    {
                        chunk = new byte[read];
                        Array.Copy(buffer, chunk, read);
                    }

                    counter++;
                    // The first chunk opens the upload and carries no id or offset. Every later
                    // chunk names the id and the offset returned by the previous reply.
                    if (counter == 1)
                    {
                        var upload = Put(ApiContentUrl + "chunked_upload", chunk).ParseJson<DropBoxChunkedUpload>();
                        uploadId = upload.UploadId;
                        offset = upload.Offset;
                    }
                    else
                    {
                        var upload = Put(ApiContentUrl + string.Format("chunked_upload?upload_id={0}&offset={1}", uploadId, offset), chunk).ParseJson<DropBoxChunkedUpload>();
                        uploadId = upload.UploadId;
                        offset = upload.Offset;
                    }
                }
            }

            // An empty file never enters the loop, so it is opened with one empty chunk.
            if (counter == 0)
                uploadId = Put(ApiContentUrl + "chunked_upload", new byte[0]).ParseJson<DropBoxChunkedUpload>().UploadId;
            // The commit form holds only the upload id; the target path is in the URL, under the
            // auto root.
            return Post(ApiContentUrl + string.Format("commit_chunked_upload/auto/{0}", path), new Dictionary<string, string>
            {
                { "upload_id", uploadId }
            }).ParseJson<DropBoxFile>();
        }
    }
}
