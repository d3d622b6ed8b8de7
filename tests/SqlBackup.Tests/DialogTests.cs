using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;
using Xunit;

namespace SqlBackup.Tests
{
    /// <summary>
    /// Each test runs MainPage's own handler; a timer answers the modal dialog it opens (fills the
    /// controls, clicks Save), then the job and MainPage's labels are checked.
    /// </summary>
    [Collection("serial")]
    public class DialogTests
    {
        static object F(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        static void Call(object o, string name) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, null });
        static T C<T>(object o, string name) => (T)F(o, name);

        static MainPage NewPage()
        {
            DataStore.Load();
            var page = new MainPage(null);
            page.Show();
            return page;
        }

        static void Answer<T>(Action open, Action<T> fill) where T : Form
        {
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (form == null) return;
                timer.Stop();
                try { fill(form); C<Button>(form, "btnSave").PerformClick(); }
                catch (Exception ex) { error = ex; }
                // A refused save leaves the dialog open: close it so the test fails instead of hanging.
                if (form.Visible) form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            if (error != null) throw error;
        }

        static JobInfo Job(MainPage page) => C<JobInfo>(page, "_jobInfo");

        [Fact]
        public void DBSettings_SetsServerAndListsDatabases()
        {
            var page = NewPage();
            var server = TestEnv.StartSql("alpha", "beta");
            Answer<DBSettings>(() => Call(page, "btnConnect_Click"), f =>
            {
                C<TextBox>(f, "txtServerName").Text = server;
                C<CheckBox>(f, "chkWindowsLogin").Checked = false;
                C<TextBox>(f, "txtUserName").Text = TestEnv.SqlLogin;
                C<TextBox>(f, "txtPassword").Text = TestEnv.SqlPassword;
            });
            Assert.Equal(server, Job(page).SqlServer.ServerName);
            Assert.Equal(TestEnv.SqlPassword, Job(page).SqlServer.Password);
            Assert.Equal(new[] { "alpha", "beta" }, C<CheckedListBox>(page, "chkList").Items.Cast<string>());
            Assert.EndsWith("*]", page.Text);
            page.Close();
        }

        [Fact]
        public void Schelude_SetsHourAndMinute()
        {
            var page = NewPage();
            C<CheckBox>(page, "chkSchedule").Checked = true;
            Answer<Schelude>(() => Call(page, "btnSetSchedule_Click"), f =>
            {
                C<NumericUpDown>(f, "numHour").Value = 2;
                C<NumericUpDown>(f, "numMinute").Value = 30;
            });
            Assert.Equal(2, Job(page).ScheduleSetting.Hour);
            Assert.Equal(30, Job(page).ScheduleSetting.Minute);
            Assert.Contains("30", C<Label>(page, "lblScheduleInfo").Text);
            page.Close();
        }

        [Fact]
        public void MailSettings_SetsAddressAndServer()
        {
            var page = NewPage();
            C<CheckBox>(page, "chkNotify").Checked = true;
            Answer<MailSettings>(() => Call(page, "btnNotify_Click"), f =>
            {
                C<TextBox>(f, "txtTo").Text = "ops@mail.example";
                C<TextBox>(f, "txtSmtpHost").Text = "127.0.0.1";
                C<NumericUpDown>(f, "numSmtpPort").Value = 2526;
                C<CheckBox>(f, "chkRequireLogin").Checked = true;
                C<TextBox>(f, "txtPassword").Text = "pw";
            });
            var mail = Job(page).MailSetting;
            Assert.Equal(new object[] { "ops@mail.example", "127.0.0.1", 2526, true, "pw" }, new object[] { mail.To, mail.SmtpHost, mail.SmtpPort, mail.SmtpRequireLogin, mail.SmtpPassword });
            Assert.Contains("ops@mail.example", C<Label>(page, "lblNotify").Text);
            page.Close();
        }

        [Fact]
        public void BackupSettings_ChangesJobInPlace()
        {
            var page = NewPage();
            Job(page).Targets.Items.Add(new Velvolio.Cloud.Model.TargetSetting());
            Answer<BackupSettings>(() => Call(page, "frmBackupSetting_Click"), f =>
            {
                C<ComboBox>(f, "cmbBackupType").SelectedIndex = 1;
                C<TextBox>(f, "txtZipPassword").Text = "zip";
                C<NumericUpDown>(f, "numRetryCount").Value = 3;
                C<NumericUpDown>(f, "numKeepDays").Value = 7;
            });
            var job = Job(page);
            Assert.Equal(new object[] { BackupTypes.Script, "zip", 3, 7 }, new object[] { job.BackupType, job.ZipPassword, job.RetryCount, job.Targets.Items[0].KeepDays });
            Assert.EndsWith("*]", page.Text);
            page.Close();
        }

        /// <summary>
        /// Add Target with a typed folder (Save is enabled only by txtFolderName's TextChanged),
        /// then the UITarget's title edits it and its delete button removes it.
        /// </summary>
        [Fact]
        public void UITarget_AddEditDelete()
        {
            var page = NewPage();
            Answer<AddTarget>(() => Call(page, "btnAddTarget_Click"), f => C<TextBox>(f, "txtFolderName").Text = "/tmp/a");
            UITarget Ui() => C<FlowLayoutPanel>(page, "pnlTargets").Controls.OfType<UITarget>().Single();
            Assert.Equal("/tmp/a", Ui().Description);

            Answer<AddTarget>(() => Call(Ui(), "lblTitle_LinkClicked"), f => C<TextBox>(f, "txtFolderName").Text = "/tmp/b");
            Assert.Equal("/tmp/b", Job(page).Targets.Items.Single().FolderName);
            Assert.Equal("/tmp/b", Ui().Description);

            C<Button>(Ui(), "btnDelete").PerformClick();
            Assert.Empty(Job(page).Targets.Items);
            page.Close();
        }
    }
}
