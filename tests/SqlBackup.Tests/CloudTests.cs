using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SqlBackup.Library.Model;
using SqlBackup.Library.Utils;
using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;
using Velvolio.Library2.Http;
using Velvolio.OAuth2;
using Xunit;

namespace SqlBackup.Tests
{
    /// <summary>
    /// Dropbox and OneDrive targets and the licence API against the cloud stand-in, which each test
    /// starts on a free port and points WebRequest2 at through CLOUD_STANDIN.
    /// </summary>
    [Collection("serial")]
    public class CloudTests : IDisposable
    {
        private readonly string _store = TestEnv.NewFolder();
        private readonly CloudStandIn.CloudServer _server;

        public CloudTests()
        {
            // xUnit builds a new instance for every test, so each test gets its own port, server
            // and store.
            var port = TestEnv.FreePort();
            _server = new CloudStandIn.CloudServer(port, _store);
            _server.Start();
            Environment.SetEnvironmentVariable("CLOUD_STANDIN", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CLOUD_STANDIN", null);
            _server.Stop();
        }

        /// <summary>
        /// The access token or code in the sign-in page's redirect, as the OAuth dialog reads it.
        /// </summary>
        private static string SignIn(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url.Replace("https://", Environment.GetEnvironmentVariable("CLOUD_STANDIN") + "/"));
            request.AllowAutoRedirect = false;
            // From a Location such as ...#access_token=abc&token_type=bearer, the second regex
            // group gives abc; when nothing matches, the value is an empty string.
            using (var response = request.GetResponse())
                return Regex.Match(response.Headers["Location"], "(access_token|code)=([^&]+)").Groups[2].Value;
        }

        private static string DropboxToken()
        {
            return SignIn(OAuth2.RequestAuthenticationTokenUrl(ClientTypes.DropBox, "https://www.dropbox.com/1/oauth2/redirect_receiver"));
        }

        private static AuthenticationToken OneDriveToken()
        {
            var code = SignIn(OAuth2.RequestAuthenticationCodeUrl(ClientTypes.OneDrive, OneDriveClient.NativeRedirectUrl, new List<string>()));
            return new WebRequest2().PostForm("https://login.live.com/oauth20_token.srf", new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" }, { "code", code }, { "client_id", "YOUR_ONEDRIVE_CLIENT_ID" }
            }, null, null).ParseJson<AuthenticationToken>();
        }

        /// <summary>
        /// A stored archive whose file time lies the given days back.
        /// </summary>
        private static void Archive(string folder, string name, int daysOld)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), "old archive");
            // Pruning goes by this file time: with KeepDays = 1, the tests expect a 3-day-old file
            // to be removed and a 0-day-old one to be kept.
            File.SetLastWriteTimeUtc(Path.Combine(folder, name), DateTime.UtcNow.AddDays(-daysOld));
        }

        private static string Log(JobInfo job)
        {
            // Single requires exactly one log matching the job name in the Logs folder beside the
            // executable, so a missing or second log fails the test.
            return File.ReadAllText(Directory.GetFiles(Path.Combine(Application.StartupPath, "Logs"), job.JobName + "-*.log").Single());
        }

        /// <summary>
        /// The archive left besides sales-new.zip is the one the job uploaded.
        /// </summary>
        private static void AssertUploadedAndPruned(string folder)
        {
            var names = Directory.GetFiles(folder).Select(Path.GetFileName).ToList();
            Assert.DoesNotContain("sales-old.zip", names);
            Assert.Contains("sales-new.zip", names);
            // Only the uploaded archive's name starts with sales-2; neither seeded name matches,
            // so exactly one new upload must be present.
            Assert.Single(names, n => n.StartsWith("sales-2") && n.EndsWith(".zip"));
        }

        [Fact]
        public void DropboxJob_UploadsArchiveAndPrunesOldOne()
        {
            var folder = Path.Combine(_store, "dropbox", "backups");
            Archive(folder, "sales-old.zip", 3);
            Archive(folder, "sales-new.zip", 0);
            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.DropBox, AccessToken = DropboxToken(), FolderName = "backups", KeepDays = 1 }, "sales");

            job.Execute();

            AssertUploadedAndPruned(folder);
        }

        [Fact]
        public void DropboxJob_LogsUploadErrorOfRefusedToken()
        {
            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.DropBox, AccessToken = "not-issued", FolderName = "backups" }, "sales");

            job.Execute();

            var log = Log(job);
            Assert.Contains("Copy failed: sales", log);
            Assert.Contains("The given OAuth 2 access token doesn't exist or has expired.", log);
        }

        [Fact]
        public void OneDriveJob_UploadsArchivePrunesOldOneAndReportsFailedDelete()
        {
            var folder = Path.Combine(_store, "onedrive");
            // The client puts the name into the delete URL unescaped, so "#1.zip" never reaches the server.
            Archive(folder, "sales-old.zip", 3);
            Archive(folder, "sales-new.zip", 0);
            Archive(folder, "sales-a#1.zip", 3);
            // OneDrive targets are given only the refresh token, and FolderName "/" maps to the
            // onedrive folder itself in the store.
            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.OneDrive, RefreshToken = OneDriveToken().RefreshToken, FolderName = "/", KeepDays = 1 }, "sales");

            job.Execute();

            File.Delete(Path.Combine(folder, "sales-a#1.zip"));
            AssertUploadedAndPruned(folder);
            // The failed delete is written to the log with the server's itemNotFound code, while
            // the other prune and the upload still complete.
            Assert.Contains("DELETE MESSAGE: Delete File Error: sales-a#1.zip, Error: itemNotFound", Log(job));
        }

        /// <summary>
        /// One byte short of two chunks: the last chunk's range must end at the file's last byte.
        /// </summary>
        [Fact]
        public void OneDriveClient_UploadsAFileOneByteShortOfTwoChunksWhole()
        {
            var file = Path.Combine(TestEnv.NewFolder(), "big.bin");
            // 2 × 1310720 − 1 = 2621439 bytes. The first chunk covers bytes 0-1310719 and the
            // second covers 1310720-2621438 of 2621439, one byte shorter than the first.
            var data = new byte[2 * 1310720 - 1];
            new Random(2).NextBytes(data);
            File.WriteAllBytes(file, data);
            var token = OneDriveToken();

            var upload = new OneDriveClient(token.AccessToken, token.RefreshToken).UploadFile(file, "/");

            Assert.Null(upload.Error);
            // The upload to "/" must land under onedrive in the store with every byte intact.
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(_store, "onedrive", "big.bin")));
        }

        /// <summary>
        /// Add Target → Dropbox → Authorize: the OAuth dialog signs in, AddTarget shows the account
        /// and Save hands the token to the job.
        /// </summary>
        [Fact]
        public void AddTarget_SignsInToDropboxThroughTheOAuthDialog()
        {
            Directory.CreateDirectory(Path.Combine(_store, "dropbox"));
            // This 2048-byte file counts as used space, so the quota text starts with 2048 / 1024
            // = 2, shown as "2 KB".
            File.WriteAllBytes(Path.Combine(_store, "dropbox", "2kb.zip"), new byte[2048]);
            var page = DialogTests.NewPage();
            string[] account = null;
            DialogTests.Answer<AddTarget>(() => DialogTests.Call(page, "btnAddTarget_Click"), f =>
            {
                DialogTests.C<ComboBox>(f, "ddTargetTypes").SelectedIndex = 2;
                // The OAuth dialog opened by the Dropbox authorize handler is answered with its
                // Sign in button.
                DialogTests.Answer<OAuth>(() => DialogTests.Call(f, "btnDropBoxAuthorize_Click"), o => { }, "btnSignIn");
                account = new[] { DialogTests.C<TextBox>(f, "txtDropBoxName").Text, DialogTests.C<TextBox>(f, "txtQuota").Text };
            });
            page.Close();

            var target = DialogTests.Job(page).Targets.Items.Single();
            Assert.Equal(TargetTypes.DropBox, target.TargetType);
            Assert.Equal("Stand-in Dropbox User", new DropBoxClient(target.AccessToken).UserInfo().DisplayName);
            Assert.Equal("Stand-in Dropbox User", account[0]);
            Assert.StartsWith("2 KB / ", account[1]);
        }

        [Fact]
        public void KeyChecker_IsRefusedByLicenceServer()
        {
            var result = new KeyChecker().CheckKey("user", "KEY-1", "hid");

            Assert.False(result.Ok);
            Assert.Contains("refuses", result.Err);
        }
    }
}
