/*
 * Edits a MailSetting in a modal dialog. Load copies its values into the controls, Test sends a
 * mail built only from what is on screen, and Save copies the controls back and returns Yes, while
 * Cancel returns No and leaves the object untouched. MailSetting must be assigned before the form
 * loads.
 */
using SqlBackup.Library.Model;
using SqlBackup.Properties;
using System;
using System.Windows.Forms;
using Velvolio.Library2.Mail;

namespace SqlBackup
{
    public partial class MailSettings : Form
    {
        public MailSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the caller before showing the dialog; Save writes the values on screen into it.
        /// </summary>
        public MailSetting MailSetting { get; set; }

        private void MailSettings_Load(object sender, EventArgs e)
        {
            txtTo.Text = MailSetting.To;
            txtFrom.Text = MailSetting.From;
            txtSmtpHost.Text = MailSetting.SmtpHost;
            // A stored port of zero or less, such as an unset 0, is shown as 1.
            numSmtpPort.Value = Math.Max(MailSetting.SmtpPort, 1);
            chkEnableSsl.Checked = MailSetting.SmtpEnableSsl;
            chkRequireLogin.Checked = MailSetting.SmtpRequireLogin;
            txtUserName.Text = MailSetting.SmtpUserName;
            txtPassword.Text = MailSetting.SmtpPassword;
            // Setting Checked raises CheckedChanged only when the value changes, so with login off
            // the handler would never run; calling it here disables the user name and password
            // boxes.
            chkRequireLogin_CheckedChanged(chkRequireLogin, null);
        }

        private void chkRequireLogin_CheckedChanged(object sender, EventArgs e)
        {
            txtUserName.Enabled = chkRequireLogin.Checked;
            txtPassword.Enabled = chkRequireLogin.Checked;
        }

        /// <summary>
        /// Sends the test mail as JobWorker sends a failed job's log, from the values on screen.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Disables the whole form while the send blocks, so the test can't start twice;
                // finally re-enables it whether the send worked or threw.
                Enabled = false;
                // The user name and password are passed as empty strings when login is off,
                // whatever the boxes still hold.
                new MailSender().Send(
                    txtTo.Text,
                    "noreply@backup-mailer.example",
                    Resources.mail_test_title,
                    Resources.mail_test_body,
                    txtFrom.Text,
                    String.Empty,
                    txtSmtpHost.Text,
                    (int)numSmtpPort.Value,
                    chkRequireLogin.Checked ? txtUserName.Text : String.Empty,
                    chkRequireLogin.Checked ? txtPassword.Text : String.Empty,
                    chkEnableSsl.Checked,
                    null);
                MessageBox.Show(Resources.mail_test_ok, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.mail_test_err + "\r\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form; the caller keeps changes only on Yes.
            DialogResult = DialogResult.No;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The address and host fields are trimmed, while the user name and password are stored
            // as typed, even with login off.
            MailSetting.To = txtTo.Text.Trim();
            MailSetting.From = txtFrom.Text.Trim();
            MailSetting.SmtpHost = txtSmtpHost.Text.Trim();
            MailSetting.SmtpPort = (int)numSmtpPort.Value;
            MailSetting.SmtpEnableSsl = chkEnableSsl.Checked;
            MailSetting.SmtpRequireLogin = chkRequireLogin.Checked;
            MailSetting.SmtpUserName = txtUserName.Text;
            MailSetting.SmtpPassword = txtPassword.Text;
            DialogResult = DialogResult.Yes;
        }
    }
}
