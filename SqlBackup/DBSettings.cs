/*
 * Edits a SqlServer connection record. Load copies its fields into the controls, and the checkbox
 * handler disables the login fields when Windows authentication is checked. Test tries the values
 * on screen, and Save writes them back and returns Yes, while Cancel returns No. SqlServer must be
 * set before the form loads.
 */
using SqlBackup.Library.Model;
using SqlBackup.Library.Workers;
using SqlBackup.Properties;
using System;
using System.Windows.Forms;

namespace SqlBackup
{
    public partial class DBSettings : Form
    {
        public DBSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the caller before showing the dialog; Save writes the values on screen into it.
        /// </summary>
        public SqlServer SqlServer { get; set; }

        private void DBSettings_Load(object sender, EventArgs e)
        {
            txtServerName.Text = SqlServer.ServerName;
            chkWindowsLogin.Checked = SqlServer.IntegratedSecurity;
            txtUserName.Text = SqlServer.UserName;
            txtPassword.Text = SqlServer.Password;
            // Called directly because assigning Checked raises CheckedChanged only when the value
            // actually changes.
            chkWindowsLogin_CheckedChanged(chkWindowsLogin, null);
        }

        private void chkWindowsLogin_CheckedChanged(object sender, EventArgs e)
        {
            txtUserName.Enabled = !chkWindowsLogin.Checked;
            txtPassword.Enabled = !chkWindowsLogin.Checked;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Uses the text on screen, not the stored SqlServer, so unsaved edits can be checked
            // before Save.
            var ok = new SqlDbWorker().TestConnection(SqlDbWorker.SqlType.MsSql, txtServerName.Text, chkWindowsLogin.Checked, txtUserName.Text, txtPassword.Text);
            MessageBox.Show(ok ? Resources.conn_ok : Resources.conn_err, Text, MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Hand);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the server name is trimmed. User name and password are stored as typed, even
            // when Windows authentication is checked.
            SqlServer.ServerName = txtServerName.Text.Trim();
            SqlServer.IntegratedSecurity = chkWindowsLogin.Checked;
            SqlServer.UserName = txtUserName.Text;
            SqlServer.Password = txtPassword.Text;
            DialogResult = DialogResult.Yes;
        }
    }
}
