// Stand-in for the maker's helper library (Velvolio.Library2): HTTP calls returning the response body as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Velvolio.Library2.Http
{
    /// <summary>
    /// Each call returns the response body, also for an error status; it throws only when no
    /// response comes. With CLOUD_STANDIN set, https://HOST/PATH goes to $CLOUD_STANDIN/HOST/PATH.
    /// </summary>
    public class WebRequest2
    {
        public string PostForm(string url, Dictionary<string, string> form, string token, string tokenType)
        {
            var body = form == null ? string.Empty : Encode(form);
            return Send("POST", url, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body), null, token, tokenType);
        }

        public string PostJsonString(string url, string json, string token, string tokenType)
        {
            return Send("POST", url, "application/json", Encoding.UTF8.GetBytes(json ?? string.Empty), null, token, tokenType);
        }

        public string Delete(string url, string token, string tokenType)
        {
            return Send("DELETE", url, null, null, null, token, tokenType);
        }

        /// <summary>
        /// The query is URL-encoded and appended to the url; headers, when given, are sent as well.
        /// </summary>
        public string GetUrl(string url, Dictionary<string, string> query, Dictionary<string, string> headers, string token, string tokenType)
        {
            if (query != null && query.Count > 0)
                url += (url.Contains("?") ? "&" : "?") + Encode(query);
            return Send("GET", url, null, null, headers, token, tokenType);
        }

        /// <summary>
        /// Uploads the buffer as bytes from..to of a file of the given length.
        /// </summary>
        public string PutFile(string url, byte[] buffer, long from, long to, long length, string token, string tokenType)
        {
            var headers = new Dictionary<string, string> { { "Content-Range", string.Format("bytes {0}-{1}/{2}", from, to, length) } };
            return Send("PUT", url, "application/octet-stream", buffer, headers, token, tokenType);
        }

        public string PutFile(string url, byte[] buffer, string token, string tokenType)
        {
            return Send("PUT", url, "application/octet-stream", buffer, null, token, tokenType);
        }

        private static string Encode(Dictionary<string, string> values)
        {
            return string.Join("&", values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }

        private static string Send(string method, string url, string contentType, byte[] body, Dictionary<string, string> headers, string token, string tokenType)
        {
            var standIn = Environment.GetEnvironmentVariable("CLOUD_STANDIN");
            if (!string.IsNullOrEmpty(standIn) && url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                url = standIn.TrimEnd('/') + "/" + url.Substring("https://".Length);

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            if (!string.IsNullOrEmpty(token))
                request.Headers[HttpRequestHeader.Authorization] = tokenType + " " + token;
            if (headers != null)
                foreach (var h in headers)
                    request.Headers[h.Key] = h.Value;
            if (body != null)
            {
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (var s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }

            try
            {
                using (var response = request.GetResponse())
                    return Read(response);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var response = ex.Response)
                    return Read(response);
            }
        }

        private static string Read(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
