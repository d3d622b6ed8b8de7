// Stand-in for the maker's OAuth library: the providers' sign-in addresses, and tokens asked of the
// provider's token endpoint through WebRequest2 (so CLOUD_STANDIN applies to them too).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Velvolio.Library2.Http;

namespace Velvolio.OAuth2
{
    public enum ClientTypes
    {
        Installed,
        DropBox,
        OneDrive
    }

    public class ClientConfig
    {
        public ClientConfig(string clientId, string clientSecret, string scope, string redirectUrl)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            Scope = scope;
            RedirectUrl = redirectUrl;
        }

        public string ClientId { get; private set; }
        public string ClientSecret { get; private set; }
        public string Scope { get; private set; }
        public string RedirectUrl { get; private set; }
    }

    /// <summary>
    /// A token endpoint's answer; on failure only Error and ErrorDesc are set.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class AuthenticationToken
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }

        [JsonProperty(PropertyName = "expires_in")]
        public long Expires { get; set; }

        [JsonProperty(PropertyName = "error")]
        public string Error { get; set; }

        [JsonProperty(PropertyName = "error_description")]
        public string ErrorDesc { get; set; }
    }

    public static class OAuth2
    {
        private const string OneDriveTokenUrl = "https://login.live.com/oauth20_token.srf";

        /// <summary>
        /// The client ids are placeholders until the application is registered with each provider.
        /// </summary>
        private static readonly Dictionary<ClientTypes, ClientConfig> Clients = new Dictionary<ClientTypes, ClientConfig>
        {
            { ClientTypes.DropBox, new ClientConfig("YOUR_DROPBOX_APP_KEY", "YOUR_DROPBOX_APP_SECRET", null, null) },
            { ClientTypes.OneDrive, new ClientConfig("YOUR_ONEDRIVE_CLIENT_ID", "YOUR_ONEDRIVE_CLIENT_SECRET", "wl.signin wl.offline_access onedrive.readwrite", null) }
        };

        public static void Register(ClientTypes clientType, ClientConfig config)
        {
            Clients[clientType] = config;
        }

        /// <summary>
        /// Dropbox's token flow: the sign-in page redirects to redirectUrl with the access token in
        /// the fragment.
        /// </summary>
        public static string RequestAuthenticationTokenUrl(ClientTypes clientType, string redirectUrl)
        {
            return string.Format("https://www.dropbox.com/1/oauth2/authorize?response_type=token&client_id={0}&redirect_uri={1}",
                Uri.EscapeDataString(Clients[clientType].ClientId), Uri.EscapeDataString(redirectUrl));
        }

        /// <summary>
        /// OneDrive's code flow: the sign-in page redirects to redirectUrl with a code in the query,
        /// which GetAccessToken exchanges. No scopes given means the registered scope.
        /// </summary>
        public static string RequestAuthenticationCodeUrl(ClientTypes clientType, string redirectUrl, List<string> scopes)
        {
            var config = Clients[clientType];
            var scope = scopes.Count > 0 ? string.Join(" ", scopes) : config.Scope;
            return string.Format("https://login.live.com/oauth20_authorize.srf?client_id={0}&scope={1}&response_type=code&redirect_uri={2}",
                Uri.EscapeDataString(config.ClientId), Uri.EscapeDataString(scope), Uri.EscapeDataString(redirectUrl));
        }

        /// <summary>
        /// New access and refresh tokens for a refresh token; a refused one comes back with Error set.
        /// </summary>
        public static AuthenticationToken GetRefreshToken(ClientTypes clientType, string refreshToken)
        {
            return RequestToken(clientType, new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "refresh_token", refreshToken }
            });
        }

        internal static AuthenticationToken GetAccessToken(ClientTypes clientType, string code, string redirectUrl)
        {
            return RequestToken(clientType, new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "code", code },
                { "redirect_uri", redirectUrl }
            });
        }

        private static AuthenticationToken RequestToken(ClientTypes clientType, Dictionary<string, string> form)
        {
            var config = Clients[clientType];
            form.Add("client_id", config.ClientId);
            form.Add("client_secret", config.ClientSecret);
            return new WebRequest2().PostForm(OneDriveTokenUrl, form, null, null).ParseJson<AuthenticationToken>();
        }
    }
}
