/*
 * Lets the user edit one backup target of five kinds: folder, FTP, Dropbox, Google Drive or
 * OneDrive. The caller sets BackupTarget before the form loads; AddTarget_Load picks the combo
 * index for its TargetType, which raises ddTargetTypes_SelectedIndexChanged to show one panel and
 * set the Save button, and for cloud kinds then calls the matching Update method to query the
 * service with the stored tokens. Authorize and Delete buttons write or clear token fields
 * directly on BackupTarget and refresh the panel. Save rebuilds BackupTarget from the chosen type
 * and closes with DialogResult.Yes; Cancel closes with No. Combo indexes 0 to 4 must keep the item
 * order set in the designer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Velvolio.Library2;
using Velvolio.Library2.Utils;
using Velvolio.Cloud.CloudStorage.Model.OneDrive;
using Velvolio.Cloud.Model;
using Velvolio.OAuth2;
using Velvolio.Cloud.CloudStorage.Model.Dropbox;
using Velvolio.Cloud.CloudStorage.Model.GoogleDrive;
using Velvolio.Cloud.CloudStorage;
using System.Globalization;

namespace SqlBackup
{
    public partial class AddTarget : Form
    {
        /// <summary>
        /// The designer gives the Google button no text, so its sign-in image is set here; Zoom
        /// scales the image to fit the 225x44 button, and the mouse handlers further down swap it
        /// for the pressed and focus images.
        /// </summary>
        public AddTarget()
        {
            InitializeComponent();

            btnGoogleAuthorize.BackgroundImageLayout = ImageLayout.Zoom;
            btnGoogleAuthorize.BackgroundImage = Properties.Resources.btn_google_signin_light_normal_web;
        }

        /// <summary>
        /// Serves as both input and output: it must be non-null before Load, and Save replaces the
        /// instance, so the caller should read this property again after DialogResult.Yes rather
        /// than keep the object it passed in.
        /// </summary>
        public TargetSetting BackupTarget { get; set; }

        /// <summary>
        /// Save is enabled only when the Folder type is selected and a path is entered; for example
        /// index 0 with an empty path leaves Save disabled.
        /// </summary>
        private void CheckFolder()
        {
            if (ddTargetTypes.SelectedIndex == 0 &&
                !txtFolderName.Text.IsEmpty())
                btnSave.Enabled = true;
            else
                btnSave.Enabled = false;
        }

        private void txtFolderName_TextChanged(object sender, EventArgs e)
        {
            CheckFolder();
        }

        /// <summary>
        /// Only checks that an access token is present and does not contact any service. The single
        /// AccessToken field is shared by all three cloud panels, so a token obtained under one
        /// cloud type also enables Save after switching to another.
        /// </summary>
        private void CheckCloud()
        {
            if (!BackupTarget.AccessToken.IsEmpty())
                btnSave.Enabled = true;
            else
                btnSave.Enabled = false;
        }

        /// <summary>
        /// Leaves btnSave.Enabled as it was when the FTP type is chosen.
        /// </summary>
        private void CheckFtp()
        {
        }

        /// <summary>
        /// With no token the panel returns to its unauthorized state and Save is disabled. With a
        /// token the Dropbox account is queried for its display name and quota. The whole form is
        /// disabled during this blocking call, and the finally block re-enables it even when the
        /// call fails. On failure the token is cleared, so the panel, and any later CheckCloud,
        /// treat the target as unauthorized. txtDropBoxPath is never cleared here.
        /// </summary>
        private void UpdateDropBox()
        {
            if (BackupTarget.AccessToken.IsEmpty())
            {
                btnDropBoxAuthorize.Visible = true;
                btnDropBoxRemove.Visible = false;

                txtDropBoxName.Text = "";
                txtQuota.Text = "";
                btnSave.Enabled = false;
            }
            else
            {
                btnDropBoxAuthorize.Visible = false;
                btnDropBoxRemove.Visible = true;

                try
                {
                    Enabled = false;

                    var dboxClient = new DropBoxClient(BackupTarget.AccessToken);
                    var dboxInfo = dboxClient.UserInfo();

                    txtDropBoxName.Text = dboxInfo.DisplayName;
                    // Shows the Normal and Total quota values, each passed through ToKb and joined
                    // by " / ".
                    txtQuota.Text = dboxInfo.Quota.Normal.ToKb() + " / " + dboxInfo.Quota.Total.ToKb();
                    btnSave.Enabled = true;
                }
                catch (Exception ex)
                {
                    BackupTarget.AccessToken = "";

                    btnDropBoxAuthorize.Visible = true;
                    btnDropBoxRemove.Visible = false;

                    txtDropBoxName.Text = "";
                    txtQuota.Text = "";

                    MessageBox.Show(Properties.Resources.error + Logger.GetErrorMessage(ex, false));
                }
                finally
                {
                    Enabled = true;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as UpdateDropBox, but the client is handed the whole target
        /// through AuthenticateAndSet before the user info is read. Any failure clears all five
        /// token fields instead of only the access token.
        /// </summary>
        private void UpdateGoogleDrive()
        {
            if (BackupTarget.AccessToken.IsEmpty())
            {
                btnGoogleAuthorize.Visible = true;
                btnGoogleLogOff.Visible = false;

                txtGoogleName.Text = "";
                txtGoogleQuota.Text = "";

                btnSave.Enabled = false;
            }
            else
            {
                btnGoogleAuthorize.Visible = false;
                btnGoogleLogOff.Visible = true;

                try
                {
                    Enabled = false;

                    var gDriveClient = new GoogleDriveClient("YOUR_GOOGLE_CLIENT_ID", "YOUR_GOOGLE_CLIENT_SECRET");
                    gDriveClient.AuthenticateAndSet(BackupTarget);

                    var gDriveInfo = gDriveClient.GetUserInfo();

                    txtGoogleName.Text = gDriveInfo.DisplayName;
                    txtGoogleQuota.Text = gDriveInfo.Quota.Normal.ToKb() + " / " + gDriveInfo.Quota.Total.ToKb();

                    btnSave.Enabled = true;
                }
                catch (Exception ex)
                {
                    BackupTarget.AccessToken = "";
                    BackupTarget.RefreshToken = "";
                    BackupTarget.ExpiresIn = 0;
                    BackupTarget.Issued = "";
                    BackupTarget.TokenType = "";

                    btnGoogleAuthorize.Visible = true;
                    btnGoogleLogOff.Visible = false;

                    txtGoogleName.Text = "";
                    txtGoogleQuota.Text = "";

                    MessageBox.Show(Properties.Resources.error + Logger.GetErrorMessage(ex, false));
                }
                finally
                {
                    Enabled = true;
                }
            }
        }

        /// <summary>
        /// The client is built from both the access and refresh tokens. The quota line shows
        /// Remaining over Total, unlike the other two providers, which show Normal over Total.
        /// </summary>
        private void UpdateOneDrive()
        {
            if (BackupTarget.AccessToken.IsEmpty())
            {
                btnOneDriveAuthorize.Visible = true;
                btnOneDriveLogoff.Visible = false;

                txtOneDriveName.Text = "";
                txtOneDriveQuota.Text = "";

                btnSave.Enabled = false;
            }
            else
            {
                btnOneDriveAuthorize.Visible = false;
                btnOneDriveLogoff.Visible = true;

                try
                {
                    Enabled = false;

                    var oneDriveClient = new OneDriveClient(BackupTarget.AccessToken, BackupTarget.RefreshToken);
                    var oneDriveInfo = oneDriveClient.UserInfo();

                    txtOneDriveName.Text = oneDriveInfo.Owner.User.DisplayName;
                    txtOneDriveQuota.Text = oneDriveInfo.Quota.Remaining.ToKb() + " / " + oneDriveInfo.Quota.Total.ToKb();
                    btnSave.Enabled = true;
                }
                catch (Exception ex)
                {
                    BackupTarget.AccessToken = "";
                    BackupTarget.RefreshToken = "";
                    BackupTarget.ExpiresIn = 0;
                    BackupTarget.Issued = "";
                    BackupTarget.TokenType = "";

                    btnOneDriveAuthorize.Visible = true;
                    btnOneDriveLogoff.Visible = false;

                    txtOneDriveName.Text = "";
                    txtOneDriveQuota.Text = "";

                    MessageBox.Show(Properties.Resources.error + Logger.GetErrorMessage(ex, false));
                }
                finally
                {
                    Enabled = true;
                }
            }
        }

        /// <summary>
        /// The using block disposes the dialog. A cancelled dialog leaves the path unchanged, while
        /// a chosen path sets the text and so raises TextChanged, which runs CheckFolder.
        /// </summary>
        private void btnChooseTarget_Click(object sender, EventArgs e)
        {
            using (var fdlg = new FolderBrowserDialog())
            {
                var dr = fdlg.ShowDialog();
                if (dr != DialogResult.OK) return;

                txtFolderName.Text = fdlg.SelectedPath;
            }
        }

        /// <summary>
        /// The same redirect address is used for building the request URL and for the OAuth form,
        /// which watches for it. Only an access token comes back, so no refresh token, expiry or
        /// type is stored for Dropbox. A result other than OK changes nothing.
        /// </summary>
        private void btnDropBoxAuthorize_Click(object sender, EventArgs e)
        {
            var url = OAuth2.RequestAuthenticationTokenUrl(ClientTypes.DropBox, "https://www.dropbox.com/1/oauth2/redirect_receiver");

            var oauth = new OAuth
                            {
                                Url = url,
                                RedirectUrl = "https://www.dropbox.com/1/oauth2/redirect_receiver"
                            };

            var dr = oauth.ShowDialog();
            if (dr != DialogResult.OK) return;

            BackupTarget.AccessToken = oauth.AccessToken;
            UpdateDropBox();
        }

        /// <summary>
        /// Clearing the token and re-running UpdateDropBox resets the name and quota fields and
        /// disables Save.
        /// </summary>
        private void btnDropBoxRemove_Click(object sender, EventArgs e)
        {
            BackupTarget.AccessToken = "";
            UpdateDropBox();
        }

        /// <summary>
        /// Closes the modal form with No. Tokens that Authorize or Delete already wrote into
        /// BackupTarget remain in the object the caller passed in.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Requests an authorization code with an empty scope list and the client's native redirect
        /// URL. The OAuth form is told the client type, and its Token carries either the tokens or
        /// an error, which is checked before anything is stored. Issued is not set in this flow.
        /// </summary>
        private void btnOneDriveAuthorize_Click(object sender, EventArgs e)
        {
            var scopes = new List<String>();

            var redirectUrl = OneDriveClient.NativeRedirectUrl;

            var url = OAuth2.RequestAuthenticationCodeUrl(ClientTypes.OneDrive, redirectUrl, scopes);

            var oauth = new OAuth
            {
                Url = url,
                RedirectUrl = redirectUrl,
                ClientType = ClientTypes.OneDrive
            };

            var dr = oauth.ShowDialog();
            if (dr != DialogResult.OK) return;

            if (oauth.Token.Error.IsEmpty())
            {
                BackupTarget.AccessToken = oauth.Token.AccessToken;
                BackupTarget.ExpiresIn = oauth.Token.Expires;
                BackupTarget.RefreshToken = oauth.Token.RefreshToken;
                BackupTarget.TokenType = oauth.Token.TokenType;

                UpdateOneDrive();
            }
            else
            {
                // Shows the error code and its description on separate lines, and leaves
                // BackupTarget untouched.
                MessageBox.Show(oauth.Token.Error + "\r\n" + oauth.Token.ErrorDesc);
            }
        }

        /// <summary>
        /// Clears all five token fields, so UpdateOneDrive takes its unauthorized branch and
        /// disables Save.
        /// </summary>
        private void btnOneDriveLogoff_Click(object sender, EventArgs e)
        {
            BackupTarget.AccessToken = "";
            BackupTarget.RefreshToken = "";
            BackupTarget.ExpiresIn = 0;
            BackupTarget.Issued = "";
            BackupTarget.TokenType = "";

            UpdateOneDrive();
        }

        private void btnGoogleAuthorize_Click(object sender, EventArgs e)
        {
            // Login
            BackupTarget.Issued = DateTime.MinValue.ToString(CultureInfo.InvariantCulture);
            var gDriveClient = new GoogleDriveClient("YOUR_GOOGLE_CLIENT_ID", "YOUR_GOOGLE_CLIENT_SECRET");
            try
            {
                gDriveClient.AuthenticateAndSet(BackupTarget);
                // UpdateGoogleDrive authenticates again with the same target and then fills the
                // name and quota. Errors from either call are shown here without the error prefix
                // that UpdateGoogleDrive adds.
                UpdateGoogleDrive();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Logger.GetErrorMessage(ex, false));
            }
        }

        /// <summary>
        /// Clears all five token fields, so UpdateGoogleDrive shows the sign-in button and disables
        /// Save.
        /// </summary>
        private void btnGoogleLogOff_Click(object sender, EventArgs e)
        {
            BackupTarget.AccessToken = "";
            BackupTarget.RefreshToken = "";
            BackupTarget.ExpiresIn = 0;
            BackupTarget.Issued = "";
            BackupTarget.TokenType = "";

            UpdateGoogleDrive();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Keep the incoming target: the saved object is rebuilt from scratch, so only the Id,
            // KeepDays and the fields of the chosen type are carried over, and token fields left
            // over from another type are dropped.
            var backupTarget = BackupTarget;

            // The new object starts with empty token fields, so each branch below copies back only
            // the fields its type uses.
            BackupTarget = new TargetSetting { Id = backupTarget.Id, KeepDays = backupTarget.KeepDays };

            if (ddTargetTypes.SelectedIndex == 0)
            {
                BackupTarget.TargetType = TargetTypes.Folder;
                BackupTarget.FolderName = txtFolderName.Text;
            }
            else if (ddTargetTypes.SelectedIndex == 1)
            {
                // FTP stores only its type, with no path or credentials.
                BackupTarget.TargetType = TargetTypes.Ftp;
            }
            else if (ddTargetTypes.SelectedIndex == 2)
            {
                BackupTarget.TargetType = TargetTypes.DropBox;
                // Only the access token is kept for Dropbox, matching what
                // btnDropBoxAuthorize_Click stores.
                BackupTarget.AccessToken = backupTarget.AccessToken;
                BackupTarget.FolderName = txtDropBoxPath.Text;
            }
            else if (ddTargetTypes.SelectedIndex == 3)
            {
                BackupTarget.TargetType = TargetTypes.GoogleDrive;
                BackupTarget.AccessToken = backupTarget.AccessToken;
                BackupTarget.RefreshToken = backupTarget.RefreshToken;
                BackupTarget.ExpiresIn = backupTarget.ExpiresIn;
                BackupTarget.TokenType = backupTarget.TokenType;
                BackupTarget.Issued = backupTarget.Issued;
                BackupTarget.FolderName = txtGooglePath.Text;
            }
            else if (ddTargetTypes.SelectedIndex == 4)
            {
                BackupTarget.TargetType = TargetTypes.OneDrive;
                BackupTarget.AccessToken = backupTarget.AccessToken;
                BackupTarget.RefreshToken = backupTarget.RefreshToken;
                BackupTarget.ExpiresIn = backupTarget.ExpiresIn;
                BackupTarget.TokenType = backupTarget.TokenType;
                BackupTarget.Issued = backupTarget.Issued;
                BackupTarget.FolderName = txtOneDrivePath.Text;

                // An empty OneDrive path is saved as "/", the same default that Load shows for an
                // empty folder name.
                if (BackupTarget.FolderName.IsEmpty())
                    BackupTarget.FolderName = "/";
            }

            // Setting DialogResult on a modal form closes it. An index outside 0 to 4 saves a
            // target with only Id and KeepDays copied.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Each branch fills the path box before setting SelectedIndex, because setting the index
        /// raises SelectedIndexChanged, which runs CheckFolder or CheckCloud against the values
        /// already present. The cloud branches then call their Update method, which contacts the
        /// service. A TargetType that matches no branch leaves the index at -1, and the designer's
        /// default panel, Folder, stays visible.
        /// </summary>
        private void AddTarget_Load(object sender, EventArgs e)
        {
            if (BackupTarget.TargetType == TargetTypes.Folder)
            {
                txtFolderName.Text = BackupTarget.FolderName;
                ddTargetTypes.SelectedIndex = 0;
            }
            else if (BackupTarget.TargetType == TargetTypes.Ftp)
            {
                ddTargetTypes.SelectedIndex = 1;

            }
            else if (BackupTarget.TargetType == TargetTypes.DropBox)
            {
                txtDropBoxPath.Text = BackupTarget.FolderName;
                ddTargetTypes.SelectedIndex = 2;
                UpdateDropBox();
            }
            else if (BackupTarget.TargetType == TargetTypes.GoogleDrive)
            {
                txtGooglePath.Text = BackupTarget.FolderName;
                ddTargetTypes.SelectedIndex = 3;
                UpdateGoogleDrive();
            }
            else if (BackupTarget.TargetType == TargetTypes.OneDrive)
            {
                txtOneDrivePath.Text = BackupTarget.FolderName;

                if (txtOneDrivePath.Text.IsEmpty())
                {
                    txtOneDrivePath.Text = "/";
                }

                ddTargetTypes.SelectedIndex = 4;

                // Exchanges the stored refresh token for new tokens before UpdateOneDrive uses
                // them. Issued is not updated here.
                var authToken = OneDriveClient.RefreshToken(BackupTarget);
                BackupTarget.AccessToken = authToken.AccessToken;
                BackupTarget.RefreshToken = authToken.RefreshToken;
                BackupTarget.TokenType = authToken.TokenType;
                BackupTarget.ExpiresIn = authToken.Expires;

                UpdateOneDrive();
            }
        }

        /// <summary>
        /// All five panels share one location in the designer, so each branch shows exactly one
        /// panel and hides the other four; otherwise they would overlap. Index -1 matches no
        /// branch.
        /// </summary>
        private void ddTargetTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddTargetTypes.SelectedIndex == 0)
            {
                pnlFolder.Visible = true;

                pnlFtp.Visible = false;
                pnlDropBox.Visible = false;
                pnlGoogleDrive.Visible = false;
                pnlOneDrive.Visible = false;

                CheckFolder();
            }
            else if (ddTargetTypes.SelectedIndex == 1)
            {
                pnlFtp.Visible = true;

                pnlFolder.Visible = false;
                pnlDropBox.Visible = false;
                pnlGoogleDrive.Visible = false;
                pnlOneDrive.Visible = false;

                CheckFtp();
            }
            else if (ddTargetTypes.SelectedIndex == 2)
            {
                pnlDropBox.Visible = true;

                pnlFolder.Visible = false;
                pnlFtp.Visible = false;
                pnlGoogleDrive.Visible = false;
                pnlOneDrive.Visible = false;

                CheckCloud();
            }
            else if (ddTargetTypes.SelectedIndex == 3)
            {
                pnlGoogleDrive.Visible = true;

                pnlFolder.Visible = false;
                pnlFtp.Visible = false;
                pnlDropBox.Visible = false;
                pnlOneDrive.Visible = false;

                CheckCloud();
            }
            else if (ddTargetTypes.SelectedIndex == 4)
            {
                pnlOneDrive.Visible = true;

                pnlFolder.Visible = false;
                pnlFtp.Visible = false;
                pnlDropBox.Visible = false;
                pnlGoogleDrive.Visible = false;

                CheckCloud();
            }

        }

        /// <summary>
        /// Shows the pressed sign-in image while the mouse button is held.
        /// </summary>
        private void btnGoogleAuthorize_MouseDown(object sender, MouseEventArgs e)
        {
            btnGoogleAuthorize.BackgroundImage = Properties.Resources.btn_google_signin_light_pressed_web;
        }

        /// <summary>
        /// Restores the normal image rather than the focus image, even if the pointer is still over
        /// the button.
        /// </summary>
        private void btnGoogleAuthorize_MouseUp(object sender, MouseEventArgs e)
        {
            btnGoogleAuthorize.BackgroundImage = Properties.Resources.btn_google_signin_light_normal_web;
        }

        /// <summary>
        /// Shows the focus image while the pointer is over the button.
        /// </summary>
        private void btnGoogleAuthorize_MouseEnter(object sender, EventArgs e)
        {
            btnGoogleAuthorize.BackgroundImage = Properties.Resources.btn_google_signin_light_focus_web;
        }

        private void btnGoogleAuthorize_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image once the pointer leaves.
            btnGoogleAuthorize.BackgroundImage = Properties.Resources.btn_google_signin_light_normal_web;
        }
    }
}
