// Stand-in for the servers the cloud clients talk to: Dropbox API v1 and its sign-in, OneDrive API
// v1.0 with login.live.com's sign-in and token endpoints, and the licence API of DataStore.Url.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace CloudStandIn
{
    /// <summary>
    /// HttpListener on http://127.0.0.1:port/. A request for https://HOST/PATH arrives as /HOST/PATH
    /// (WebRequest2's CLOUD_STANDIN setting). Requests are answered one at a time on the listener's
    /// thread. Files live under storageFolder, one folder per provider; the tokens it issues are kept
    /// in memory only, so they end with the server.
    /// </summary>
    public partial class CloudServer
    {
        private const string LicenceHost = "www.sqlbackup.example";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _storage;

        // Every token issued, with what it was issued for ("dropbox", "onedrive", "onedrive-refresh").
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();

        public CloudServer(int port, string storageFolder)
        {
            _storage = Path.GetFullPath(storageFolder);
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(ctx);
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                var raw = ctx.Request.RawUrl.Split('?')[0];
                var slash = raw.IndexOf('/', 1);
                var host = slash < 0 ? raw.Substring(1) : raw.Substring(1, slash - 1);
                var path = slash < 0 ? "/" : Uri.UnescapeDataString(raw.Substring(slash));

                if (host == "www.dropbox.com" || host == "api.dropbox.com" || host == "api-content.dropbox.com")
                    Dropbox(ctx, host, path);
                else if (host == "login.live.com" || host == "api.onedrive.com")
                    OneDrive(ctx, host, path);
                else if (host == LicenceHost && path.StartsWith("/api/"))
                    Send(ctx, 200, new { Ok = false, Err = "The licence server refuses: no key is valid here (" + path.Substring(5) + ")." });
                else
                    NotFound(ctx, host + path);
            }
            catch (Exception ex)
            {
                try
                {
                    Send(ctx, 500, new { error = ex.Message });
                }
                catch (Exception)
                {
                }
            }
        }

        private string NewToken(string issuedFor)
        {
            var token = issuedFor + "." + Guid.NewGuid().ToString("N");
            _tokens[token] = issuedFor;
            return token;
        }

        private bool Issued(string token, string issuedFor)
        {
            string value;
            return token != null && _tokens.TryGetValue(token, out value) && value == issuedFor;
        }

        /// <summary>
        /// True when the request carries "Authorization: Bearer token" with a token issued for the
        /// provider; otherwise answers 401 with the provider's error body.
        /// </summary>
        private bool Authorized(HttpListenerContext ctx, string provider, object error)
        {
            var auth = ctx.Request.Headers["Authorization"] ?? "";
            if (auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && Issued(auth.Substring(7), provider))
                return true;
            Send(ctx, 401, error);
            return false;
        }

        private static byte[] Body(HttpListenerContext ctx)
        {
            using (var ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private static NameValueCollection Form(HttpListenerContext ctx)
        {
            return HttpUtility.ParseQueryString(Encoding.UTF8.GetString(Body(ctx)));
        }

        /// <summary>
        /// The local file or folder for a provider path ("/a/b", "a/b" or "" for the root).
        /// </summary>
        private static string Local(string root, string path)
        {
            return Path.Combine(root, (path ?? "").Replace('\\', '/').Trim('/'));
        }

        private static bool Exists(string full)
        {
            return File.Exists(full) || Directory.Exists(full);
        }

        private static long StoredBytes(string root)
        {
            return new DirectoryInfo(root).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        }

        private static string ProviderRoot(string storage, string provider)
        {
            var root = Path.Combine(storage, provider);
            Directory.CreateDirectory(root);
            return root;
        }

        private static void Send(HttpListenerContext ctx, int status, object body)
        {
            var bytes = body == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static void Redirect(HttpListenerContext ctx, string location)
        {
            ctx.Response.StatusCode = 302;
            ctx.Response.RedirectLocation = location;
            ctx.Response.Close();
        }

        private static void NotFound(HttpListenerContext ctx, string what)
        {
            Send(ctx, 404, new { error = "Unknown request: " + ctx.Request.HttpMethod + " " + what });
        }

        private static string RfcTime(DateTime utc)
        {
            return utc.ToString("ddd, dd MMM yyyy HH:mm:ss +0000", CultureInfo.InvariantCulture);
        }

        private static string IsoTime(DateTime utc)
        {
            return utc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
        }
    }
}
