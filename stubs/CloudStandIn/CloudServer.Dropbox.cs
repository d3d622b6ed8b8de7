// Stand-in for Dropbox API v1 (www.dropbox.com, api.dropbox.com, api-content.dropbox.com): the
// token sign-in, account info, folders, listing, delete and chunked upload, kept under <storage>/dropbox.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace CloudStandIn
{
    public partial class CloudServer
    {
        /// <summary>
        /// Fixed at 2 GiB whatever is stored; real Dropbox reports the account's own quota.
        /// </summary>
        private const long DropboxQuota = 2L * 1024 * 1024 * 1024;

        private static readonly string[] DropboxRoots = { "auto", "dropbox", "sandbox" };

        // Chunked uploads not yet committed, by upload_id.
        private readonly Dictionary<string, MemoryStream> _dropboxUploads = new Dictionary<string, MemoryStream>();

        private void Dropbox(HttpListenerContext ctx, string host, string path)
        {
            var query = ctx.Request.QueryString;
            // No sign-in page is shown and redirect_uri is not checked; real Dropbox has the user
            // sign in and approve the app, and rejects a redirect_uri the app has not registered.
            if (host == "www.dropbox.com" && path == "/1/oauth2/authorize")
            {
                // The token flow: the new token travels in the fragment of the redirect.
                var error = query["response_type"] != "token" ? "unsupported_response_type"
                    : string.IsNullOrEmpty(query["client_id"]) ? "invalid_request" : null;
                if (error != null)
                    Redirect(ctx, query["redirect_uri"] + "#error=" + error + "&error_description=" + Uri.EscapeDataString("response_type token and a client_id are required"));
                else
                    Redirect(ctx, query["redirect_uri"] + "#access_token=" + NewToken("dropbox") + "&token_type=bearer&uid=1");
                return;
            }

            if (!Authorized(ctx, "dropbox", new { error = "The given OAuth 2 access token doesn't exist or has expired." }))
                return;
            var root = ProviderRoot(_storage, "dropbox");

            if (host == "api.dropbox.com" && path == "/1/account/info")
            {
                Send(ctx, 200, new
                {
                    uid = 1,
                    display_name = "Stand-in Dropbox User",
                    email = "user@dropbox.standin",
                    country = "US",
                    quota_info = new { quota = DropboxQuota, shared = 0, normal = StoredBytes(root) }
                });
            }
            else if (host == "api.dropbox.com" && (path == "/1/fileops/create_folder" || path == "/1/fileops/delete"))
            {
                var form = Form(ctx);
                var full = Local(root, form["path"]);
                if (!DropboxRoots.Contains(form["root"]))
                    Send(ctx, 400, new { error = "Invalid root \"" + form["root"] + "\": use auto, dropbox or sandbox." });
                else if (path == "/1/fileops/create_folder" && Exists(full))
                    Send(ctx, 403, new { error = "At path '" + form["path"] + "' there's already a folder." });
                else if (path == "/1/fileops/create_folder")
                {
                    Directory.CreateDirectory(full);
                    Send(ctx, 200, DropboxMeta(root, full, false));
                }
                else if (!Exists(full))
                    Send(ctx, 404, new { error = "Path '" + form["path"] + "' not found" });
                else
                {
                    var meta = DropboxMeta(root, full, false);
                    meta["is_deleted"] = true;
                    if (Directory.Exists(full)) Directory.Delete(full, true);
                    else File.Delete(full);
                    Send(ctx, 200, meta);
                }
            }
            else if (host == "api.dropbox.com" && path.StartsWith("/1/metadata/auto/"))
            {
                var full = Local(root, path.Substring("/1/metadata/auto/".Length));
                if (Exists(full))
                    Send(ctx, 200, DropboxMeta(root, full, true));
                else
                    Send(ctx, 404, new { error = "Path '" + path.Substring("/1/metadata/auto".Length) + "' not found" });
            }
            else if (host == "api-content.dropbox.com" && path == "/1/chunked_upload")
            {
                // The first chunk opens an upload; later ones must quote its id and the offset reached.
                var id = query["upload_id"];
                MemoryStream upload;
                if (id == null)
                    _dropboxUploads[id = Guid.NewGuid().ToString("N")] = upload = new MemoryStream();
                else if (!_dropboxUploads.TryGetValue(id, out upload))
                {
                    Send(ctx, 404, new { error = "Unknown upload_id " + id });
                    return;
                }
                else if (query["offset"] != upload.Length.ToString())
                {
                    Send(ctx, 400, new { error = "Submitted input out of alignment: got [" + query["offset"] + "] expected [" + upload.Length + "]", upload_id = id, offset = upload.Length });
                    return;
                }

                var body = Body(ctx);
                upload.Write(body, 0, body.Length);
                // Uploads stay here until committed and never expire, although the reply quotes an
                // expiry two days ahead; real Dropbox drops uncommitted uploads after that time.
                Send(ctx, 200, new { upload_id = id, offset = upload.Length, expires = RfcTime(DateTime.UtcNow.AddDays(2)) });
            }
            else if (host == "api-content.dropbox.com" && path.StartsWith("/1/commit_chunked_upload/auto/"))
            {
                // Missing folders are created and an existing file is overwritten.
                var id = Form(ctx)["upload_id"] ?? "";
                MemoryStream upload;
                if (!_dropboxUploads.TryGetValue(id, out upload))
                {
                    Send(ctx, 400, new { error = "Invalid upload_id \"" + id + "\"" });
                    return;
                }

                // overwrite and parent_rev are ignored, so a commit here always acts like real
                // Dropbox's default overwrite=true.
                var full = Local(root, path.Substring("/1/commit_chunked_upload/auto/".Length));
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                File.WriteAllBytes(full, upload.ToArray());
                _dropboxUploads.Remove(id);
                Send(ctx, 200, DropboxMeta(root, full, false));
            }
            else
                NotFound(ctx, host + path);
        }

        /// <summary>
        /// Dropbox v1 metadata of a stored file or folder; its times are the stored item's write time,
        /// and a folder asked with contents lists its entries.
        /// </summary>
        private static Dictionary<string, object> DropboxMeta(string root, string full, bool contents)
        {
            var isDir = Directory.Exists(full);
            var info = isDir ? (FileSystemInfo)new DirectoryInfo(full) : new FileInfo(full);
            var bytes = isDir ? 0 : ((FileInfo)info).Length;
            var time = RfcTime(info.LastWriteTimeUtc);
            var meta = new Dictionary<string, object>
            {
                { "size", bytes + " bytes" },
                { "rev", info.LastWriteTimeUtc.Ticks.ToString("x") },
                { "bytes", bytes },
                { "modified", time },
                { "path", "/" + full.Substring(root.Length).Replace('\\', '/').Trim('/') },
                { "root", "dropbox" },
                { "is_dir", isDir }
            };
            if (!isDir)
            {
                meta["client_mtime"] = time;
                // Every file is octet-stream here; real Dropbox picks mime_type from the file's
                // extension.
                meta["mime_type"] = "application/octet-stream";
            }
            if (isDir && contents)
                meta["contents"] = new DirectoryInfo(full).GetFileSystemInfos().Select(i => DropboxMeta(root, i.FullName, false)).ToList();
            return meta;
        }
    }
}
