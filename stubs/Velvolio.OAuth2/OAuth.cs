// Stand-in for the maker's sign-in dialog: instead of a browser it shows the sign-in address, and
// Sign in requests it without following the redirect and reads the answer from the redirect.
using System;
using System.Net;
using System.Web;
using System.Windows.Forms;
using Velvolio.Library2.Utils;

namespace Velvolio.OAuth2
{
    public partial class OAuth : Form
    {
        public OAuth()
        {
            InitializeComponent();
            Token = new AuthenticationToken();
        }

        public string Url { get; set; }

        public string RedirectUrl { get; set; }

        /// <summary>
        /// The client whose token endpoint exchanges a code (OneDrive); the token flow needs none.
        /// </summary>
        public ClientTypes ClientType { get; set; }

        /// <summary>
        /// Token.AccessToken, for the token flow's callers.
        /// </summary>
        public string AccessToken { get; private set; }

        /// <summary>
        /// The tokens, or the Error and ErrorDesc the redirect or the token endpoint gave.
        /// </summary>
        public AuthenticationToken Token { get; private set; }

        private void OAuth_Load(object sender, EventArgs e)
        {
            txtUrl.Text = Url;
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;

                var location = RequestRedirect(Url);
                if (location == null || !location.StartsWith(RedirectUrl))
                    throw new Exception("The sign-in page did not redirect to " + RedirectUrl);

                // The token flow answers in the fragment, the code flow in the query; both carry
                // error and error_description when the sign-in is refused.
                var start = location.IndexOfAny(new[] { '#', '?' });
                var answer = HttpUtility.ParseQueryString(start < 0 ? "" : location.Substring(start + 1));
                if (!answer["code"].IsEmpty())
                    Token = OAuth2.GetAccessToken(ClientType, answer["code"], RedirectUrl);
                else
                    Token = new AuthenticationToken
                    {
                        AccessToken = answer["access_token"],
                        TokenType = answer["token_type"],
                        Error = answer["error"],
                        ErrorDesc = answer["error_description"]
                    };

                AccessToken = Token.AccessToken;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// The Location the sign-in page redirects to. As WebRequest2 does, https://HOST/PATH is
        /// requested from $CLOUD_STANDIN/HOST/PATH when that setting is given.
        /// </summary>
        private static string RequestRedirect(string url)
        {
            var standIn = Environment.GetEnvironmentVariable("CLOUD_STANDIN");
            if (!standIn.IsEmpty() && url.StartsWith("https://"))
                url = standIn.TrimEnd('/') + "/" + url.Substring("https://".Length);

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
                return response.Headers["Location"];
        }
    }
}
