/*
 * Calls the OneDrive v1.0 REST API with a bearer access token through WebRequest2 and reads
 * replies into the OneDrive model types. Items are addressed by their path under the drive root.
 * An upload creates the target folder when it can't be read, then opens an upload session for the
 * file's path. It then PUTs byte ranges to the session URL until a reply carries an item id or an
 * error. Every chunk PUT first refreshes the tokens through OAuth2 and stores both new ones, and
 * later calls use them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Velvolio.Cloud.CloudStorage.Model.OneDrive;
using Velvolio.Library2.Http;
using Velvolio.Library2.Utils;
using Velvolio.OAuth2;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Velvolio.Cloud.CloudStorage
{
    public class OneDriveClient
    {
        private const string ApiUrl = "https://api.onedrive.com/v1.0/";
        public static string NativeRedirectUrl = "https://login.live.com/oauth20_desktop.srf";

        private string _accessToken;
        private string _refreshToken;

        public OneDriveClient(string accessToken, string refreshToken)
        {
            _accessToken = accessToken;
            _refreshToken = refreshToken;
        }

        private string Post(string url, string data)
        {
            return new WebRequest2().PostJsonString(url, data, _accessToken, "Bearer");
        }

        private string Post(string url, Dictionary<string, string> data)
        {
            return new WebRequest2().PostForm(url, data, _accessToken, "Bearer");
        }

        private string Delete(string url)
        {
            return new WebRequest2().Delete(url, _accessToken, "Bearer");
        }

        private string Get(string url, Dictionary<string, string> data)
        {
            return new WebRequest2().GetUrl(url, data, null, _accessToken, "Bearer");
        }


        /// <summary>
        /// Refreshes the tokens before each chunk and replaces both stored ones. The range from..to
        /// and the total length are sent with the bytes.
        /// </summary>
        private string Put(string url, byte[] buffer, long from, long to, long length)
        {
            var authenticationToken = RefreshToken();
            _accessToken = authenticationToken.AccessToken;
            _refreshToken = authenticationToken.RefreshToken;
            return new WebRequest2().PutFile(url, buffer, from, to,length, _accessToken, "Bearer");
        }

        public OneDriveAccount UserInfo()
        {
            return Get(ApiUrl + "drive", null).ParseJson<OneDriveAccount>();
        }

        /// <summary>
        /// Drops one leading "/", so "/backups" becomes "backups" and "//x" becomes "/x".
        /// </summary>
        internal string CheckPath(string path)
        {
            if (path.StartsWith("/"))
                path = path.Substring(1);
            return path;
        }

        /// <summary>
        /// Splits the path into a parent and a last name. For example, "a/b/c" posts {"name": "c",
        /// "folder": { }} to drive/root:/a/b:/children. A path without "/" posts to
        /// drive/root/children.
        /// </summary>
        public OneDriveFile CreateFolder(string path)
        {
            path = CheckPath(path);
            string parent = "";
            if (path.Contains("/"))
            {
                string parentPath = "";
                var parts = path.Split('/');
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    if (!parentPath.IsEmpty()) parentPath += "/";
                    parentPath += parts[i];
                }

                path = parts[parts.Length - 1];

                parent = ":/" + parentPath + ":";
            }

            return Post(string.Format("{1}drive/root{0}/children", parent, ApiUrl), string.Format("{{\"name\": \"{0}\", \"folder\":  {{ }}}}", path)).ParseJson<OneDriveFile>();
        }

        public void DeleteFolder(string path)
        {
            Delete("https://api.onedrive.com/v1.0/drive/root:/" + path);
        }

        public OneDriveUpload DeleteFile(string file, string path)
        {
            // The path is joined straight after root:, e.g. "/backups" with "a.zip" gives
            // root:/backups/a.zip. An empty reply becomes an OneDriveUpload with Ok set to true.
            var v = Delete("https://api.onedrive.com/v1.0/drive/root:" + path + "/" + file);
            if (!v.IsEmpty())
                return v.ParseJson<OneDriveUpload>();
            return new OneDriveUpload() {Ok = true, Error = new OneDriveUploadError()};
        }

        public OneDriveFile IsFolderExist(string path)
        {
            // Any exception gives null, whether the item is missing or the call failed. A found
            // item may be a file as well as a folder.
            try
            {
                return Get("https://api.onedrive.com/v1.0/drive/root:/" + path, null).ParseJson<OneDriveFile>();
            }
            catch (Exception)
            {
            }
            return null;
        }

        internal OneDriveSession CreateSession(string path)
        {
            path = CheckPath(path);
            // Opens an upload session at the file's path with an empty form body. The reply
            // supplies UploadUrl or Error.
            return Post(ApiUrl + string.Format("drive/root:/{0}:/upload.createSession", path),
                new Dictionary<string, string> { }).ParseJson<OneDriveSession>();
        }

        public OneDriveUpload UploadFile(string fileName, string path)
        {
            path = CheckPath(path);
            // The folder is created only when it can't be read. The file name is appended
            // afterwards, e.g. "backups" and C:\db\a.zip give backups/a.zip.
            if (IsFolderExist(path) == null)
                CreateFolder(path);

            var name = new FileInfo(fileName).Name;
            if (!path.IsEmpty() && path != "/")
                path += "/";
            path += name;

            var session = CreateSession(path);
            if (session.Error != null)
                throw new Exception(session.Error.Message);

            long from = 0;
            using (var f = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // Chunks are 1,310,720 bytes. A smaller file gets one buffer of its full length.
                // An empty file gets a zero-length buffer, so the loop is skipped and null is
                // returned.
                int chunkSize = 327680*4;
                if (chunkSize > f.Length)
                    chunkSize = (int) f.Length;

                long to = chunkSize-1;
                var buffer = new byte[chunkSize];

                while (f.Read(buffer, 0, buffer.Length) > 0)
                {
                    var upload = Put(session.UploadUrl, buffer, from, to, f.Length).ParseJson<OneDriveUpload>();
                    // A reply with an item id or an error ends the upload and is returned as it
                    // is.
                    if (!upload.Id.IsEmpty() || upload.Error != null)
                        return upload;
                    // When a full chunk would run past the end, the last range is sized to the
                    // remainder, e.g. a 3,000,000-byte file sends 0..1310719, 1310720..2621439,
                    // then 2621440..2999999 with a 378,560-byte buffer.
                    if (to + chunkSize >= f.Length)
                    {
                        var newLength = f.Length - to - 1;
                        from = to + 1;
                        to = f.Length - 1;
                        buffer = new byte[newLength];
                    }
                    else
                    {
                        from = to + 1;
                        to += chunkSize;
                    }
                }

            }
            return null;
        }

        public List<OneDriveFile> List(string path)
        {
            path = CheckPath(path);
            // The children are read from the reply's value array.
            return (JObject.Parse(Get(ApiUrl + string.Format("drive/root:/{0}:/children", path), null))).SelectToken("value").ToObject<List<OneDriveFile>>();
        }

        /// <summary>
        /// Static form that uses a TargetSetting's stored refresh token; the instance form below
        /// uses the client's own.
        /// </summary>
        public static AuthenticationToken RefreshToken(Velvolio.Cloud.Model.TargetSetting target)
        {
            return OAuth2.OAuth2.GetRefreshToken(ClientTypes.OneDrive, target.RefreshToken);
        }

        public AuthenticationToken RefreshToken()
        {
            return OAuth2.OAuth2.GetRefreshToken(ClientTypes.OneDrive, _refreshToken);
        }

        /// <summary>
        /// Replaces only the access token; the refresh token stays as it was.
        /// </summary>
        public void UpdateAccessToken(string accessToken)
        {
            _accessToken = accessToken;
        }
    }
}
