// Stand-in for OneDrive API v1.0 (api.onedrive.com) and login.live.com's sign-in and token
// endpoints: drive info, items by path, children, delete and upload sessions, kept under <storage>/onedrive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    public partial class CloudServer
    {
        /// <summary>
        /// Fixed at 5 GiB whatever is stored; the real service reports the account's own quota.
        /// </summary>
        private const long OneDriveQuota = 5L * 1024 * 1024 * 1024;

        private class UploadSession
        {
            public string Path;
            public MemoryStream Data = new MemoryStream();
        }

        // Sign-in codes not yet exchanged, and upload sessions by id.
        private readonly HashSet<string> _codes = new HashSet<string>();
        private readonly Dictionary<string, UploadSession> _sessions = new Dictionary<string, UploadSession>();

        private void OneDrive(HttpListenerContext ctx, string host, string path)
        {
            var query = ctx.Request.QueryString;
            var method = ctx.Request.HttpMethod;
            if (host == "login.live.com" && path == "/oauth20_authorize.srf")
            {
                // The code flow: the code travels in the query of the redirect.
                if (query["response_type"] != "code" || string.IsNullOrEmpty(query["client_id"]))
                    Redirect(ctx, query["redirect_uri"] + "?error=invalid_request&error_description=" + Uri.EscapeDataString("response_type code and a client_id are required"));
                else
                {
                    // No sign-in page is shown; real login.live.com has the user sign in and
                    // consent before redirecting with a code.
                    var code = "M." + Guid.NewGuid().ToString("N");
                    // Codes stay valid here until exchanged; real codes expire after a few
                    // minutes.
                    _codes.Add(code);
                    Redirect(ctx, query["redirect_uri"] + "?code=" + code);
                }
            }
            else if (host == "login.live.com" && path == "/oauth20_token.srf" && method == "POST")
            {
                // Each grant returns a new access token and a new refresh token; a code serves once.
                var form = Form(ctx);
                // client_secret and redirect_uri are not checked, and the tokens issued here never
                // expire despite expires_in 3600; the real endpoint rejects a redirect_uri that
                // differs from the one used at sign-in, and its access tokens stop working after
                // that time.
                var grant = form["grant_type"];
                if (string.IsNullOrEmpty(form["client_id"]))
                    Send(ctx, 400, new { error = "invalid_request", error_description = "The request must include a client_id." });
                else if (grant != "authorization_code" && grant != "refresh_token")
                    Send(ctx, 400, new { error = "unsupported_grant_type", error_description = "The grant_type '" + grant + "' is not supported." });
                else if (grant == "authorization_code" ? !_codes.Remove(form["code"] ?? "") : !Issued(form["refresh_token"], "onedrive-refresh"))
                    Send(ctx, 400, new { error = "invalid_grant", error_description = "The provided value for the '" + (grant == "authorization_code" ? "code" : "refresh_token") + "' is not valid." });
                else
                    Send(ctx, 200, new
                    {
                        token_type = "bearer",
                        expires_in = 3600,
                        scope = form["scope"] ?? "wl.signin wl.offline_access onedrive.readwrite",
                        access_token = NewToken("onedrive"),
                        refresh_token = NewToken("onedrive-refresh"),
                        user_id = "1"
                    });
            }
            else if (host == "api.onedrive.com" && path.StartsWith("/up/") && method == "PUT")
                UploadChunk(ctx, path.Substring("/up/".Length));
            else if (host == "api.onedrive.com" && path.StartsWith("/v1.0/drive"))
                Drive(ctx, path.Substring("/v1.0/drive".Length), method);
            else
                NotFound(ctx, host + path);
        }

        private static object OneDriveError(string code, string message)
        {
            return new { error = new { code, message } };
        }

        /// <summary>
        /// The drive itself (""), or an item addressed by path: "/root", "/root:/a/b", each optionally
        /// followed by "/children" or, for a path, ":/children" and ":/upload.createSession".
        /// </summary>
        private void Drive(HttpListenerContext ctx, string rest, string method)
        {
            if (!Authorized(ctx, "onedrive", OneDriveError("unauthenticated", "Access token is missing, expired or was not issued by this server.")))
                return;
            var root = ProviderRoot(_storage, "onedrive");

            if (rest == "" && method == "GET")
            {
                var used = StoredBytes(root);
                Send(ctx, 200, new
                {
                    id = "standin-drive",
                    driveType = "personal",
                    owner = new { user = new { id = "1", displayName = "Stand-in OneDrive User" } },
                    quota = new { total = OneDriveQuota, used, remaining = OneDriveQuota - used, deleted = 0, state = "normal" }
                });
                return;
            }
            if (!rest.StartsWith("/root"))
            {
                NotFound(ctx, "api.onedrive.com/v1.0/drive" + rest);
                return;
            }

            rest = rest.Substring("/root".Length);
            var itemPath = "";
            if (rest.StartsWith(":"))
            {
                var end = rest.IndexOf(':', 1);
                itemPath = end < 0 ? rest.Substring(1) : rest.Substring(1, end - 1);
                rest = end < 0 ? "" : rest.Substring(end + 1);
            }
            var full = Local(root, itemPath);

            if (rest == "/upload.createSession" && method == "POST")
            {
                // The chunks go to uploadUrl; the item and any missing folders appear with the last one.
                var id = Guid.NewGuid().ToString("N");
                _sessions[id] = new UploadSession { Path = full };
                Send(ctx, 200, new { uploadUrl = "https://api.onedrive.com/up/" + id, expirationDateTime = IsoTime(DateTime.UtcNow.AddDays(1)), nextExpectedRanges = new[] { "0-" } });
            }
            else if (!Exists(full))
                Send(ctx, 404, OneDriveError("itemNotFound", "The resource could not be found."));
            else if (rest == "/children" && method == "GET")
                Send(ctx, 200, new { value = new DirectoryInfo(full).GetFileSystemInfos().Select(i => OneDriveItem(root, i.FullName)).ToList() });
            else if (rest == "/children" && method == "POST")
            {
                // conflictBehavior is ignored, so an existing name always gives 409; the real API
                // can rename or replace instead.
                var name = (string)JObject.Parse(Encoding.UTF8.GetString(Body(ctx)))["name"];
                var folder = Path.Combine(full, name);
                if (Exists(folder))
                    Send(ctx, 409, OneDriveError("nameAlreadyExists", "An item named '" + name + "' already exists."));
                else
                {
                    Directory.CreateDirectory(folder);
                    Send(ctx, 201, OneDriveItem(root, folder));
                }
            }
            else if (rest == "" && method == "GET")
                Send(ctx, 200, OneDriveItem(root, full));
            else if (rest == "" && method == "DELETE")
            {
                // Deletes outright; the real service moves the item to the recycle bin.
                if (Directory.Exists(full)) Directory.Delete(full, true);
                else File.Delete(full);
                Send(ctx, 204, null);
            }
            else
                NotFound(ctx, "api.onedrive.com/v1.0/drive/root" + itemPath + rest);
        }

        /// <summary>
        /// A "Content-Range: bytes from-to/length" chunk of an upload session: it must start where the
        /// last one ended; 202 until the last byte arrives, then the stored item.
        /// </summary>
        private void UploadChunk(HttpListenerContext ctx, string id)
        {
            UploadSession session;
            if (!_sessions.TryGetValue(id, out session))
            {
                Send(ctx, 404, OneDriveError("itemNotFound", "The upload session was not found."));
                return;
            }

            var body = Body(ctx);
            var range = Regex.Match(ctx.Request.Headers["Content-Range"] ?? "", @"^bytes (\d+)-(\d+)/(\d+)$");
            // Fragment size is not checked; the real service wants every fragment but the last to
            // be a multiple of 320 KiB.
            if (!range.Success || long.Parse(range.Groups[1].Value) != session.Data.Length ||
                long.Parse(range.Groups[2].Value) - long.Parse(range.Groups[1].Value) + 1 != body.Length ||
                long.Parse(range.Groups[2].Value) >= long.Parse(range.Groups[3].Value))
            {
                Send(ctx, 416, OneDriveError("invalidRange", "Expected a range starting at " + session.Data.Length + " that matches the body and ends before the length, got '" + ctx.Request.Headers["Content-Range"] + "'."));
                return;
            }

            session.Data.Write(body, 0, body.Length);
            if (session.Data.Length < long.Parse(range.Groups[3].Value))
            {
                // Sessions stay open here until finished, though the reply gives an expiry; real
                // upload sessions stop accepting fragments after it.
                Send(ctx, 202, new { expirationDateTime = IsoTime(DateTime.UtcNow.AddDays(1)), nextExpectedRanges = new[] { session.Data.Length + "-" } });
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(session.Path));
            File.WriteAllBytes(session.Path, session.Data.ToArray());
            _sessions.Remove(id);
            Send(ctx, 201, OneDriveItem(Path.Combine(_storage, "onedrive"), session.Path));
        }

        /// <summary>
        /// A OneDrive item for a stored file or folder; its id is the path from the drive's root, and
        /// both its times are the stored item's write time.
        /// </summary>
        private static Dictionary<string, object> OneDriveItem(string root, string full)
        {
            var isDir = Directory.Exists(full);
            var info = isDir ? (FileSystemInfo)new DirectoryInfo(full) : new FileInfo(full);
            var relative = full.Substring(root.Length).Replace('\\', '/').Trim('/');
            var item = new Dictionary<string, object>
            {
                { "id", relative == "" ? "root" : relative },
                { "name", relative == "" ? "root" : info.Name },
                { "size", isDir ? 0 : ((FileInfo)info).Length },
                { "createdDateTime", IsoTime(info.LastWriteTimeUtc) },
                { "lastModifiedDateTime", IsoTime(info.LastWriteTimeUtc) }
            };
            if (isDir)
                item["folder"] = new { childCount = Directory.GetFileSystemEntries(full).Length };
            else
                item["file"] = new { mimeType = "application/octet-stream" };
            return item;
        }
    }
}
