/*
 * Drives MainPage's dialogs and buttons through reflection. F and C read private fields by name,
 * Call invokes private handlers with a null sender and null event args, and Answer waits for the
 * modal form a handler opens, fills it and presses a button before the handler returns. Each test
 * builds a page with NewPage or OpenJob and acts through these helpers. It then checks the page's
 * private JobInfo through Job, along with the page's controls and title. OpenJob writes a job file
 * first, so the save tests can compare what lands on disk, and each test ends by closing its page.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;
using Velvolio.Cloud.Model;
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
        /// <summary>
        /// Reads a non-public instance field by name. GetField returns null for a misspelled name,
        /// so the call then fails with a NullReferenceException rather than naming the field.
        /// </summary>
        internal static object F(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        /// <summary>
        /// Invokes a non-public instance method with two null arguments, which matches the (sender,
        /// EventArgs) shape of the form's event handlers. An exception thrown inside reaches the
        /// test wrapped in a TargetInvocationException.
        /// </summary>
        internal static void Call(object o, string name) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, null });
        /// <summary>
        /// Typed form of F; the cast throws InvalidCastException if the field holds another type.
        /// </summary>
        internal static T C<T>(object o, string name) => (T)F(o, name);

        internal static MainPage NewPage()
        {
            DataStore.Load();
            var page = new MainPage(null);
            // Showing the page matters for the Visible checks, because a control reports Visible
            // as false while its form is hidden, so lblTargetInfo's state could not be tested
            // otherwise.
            page.Show();
            return page;
        }

        /// <summary>
        /// Answers the modal T that open shows: fill, then a click on the named button (none for null).
        /// </summary>
        internal static void Answer<T>(Action open, Action<T> fill, string button = "btnSave") where T : Form
        {
            Exception error = null;
            // A Windows Forms timer ticks on the UI thread. While open() is blocked in ShowDialog,
            // the dialog's own message loop keeps dispatching these ticks, which is how the
            // callback reaches the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible modal form of type T counts, so the page itself and a form not
                // yet shown are passed over, and the timer tries again 50 ms later.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible && d.Modal);
                if (form == null) return;
                // Stopping before fill keeps a later tick from answering the same dialog a second
                // time.
                timer.Stop();
                // Errors are stored rather than thrown, because the tick runs inside the dialog's
                // message loop; they are rethrown once open returns.
                try { fill(form); if (button != null) C<Button>(form, button).PerformClick(); }
                catch (Exception ex) { error = ex; }
                // A refused save leaves the dialog open: close it so the test fails instead of hanging.
                if (form.Visible) form.Close();
            };
            timer.Start();
            open();
            // Disposing also stops a timer that never found a dialog, so it cannot act on forms
            // opened later.
            timer.Dispose();
            if (error != null) throw error;
        }

        /// <summary>
        /// Read afresh on each call, so it returns whatever JobInfo the page holds at that moment.
        /// </summary>
        internal static JobInfo Job(MainPage page) => C<JobInfo>(page, "_jobInfo");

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
            // The database list is expected to be filled from the server just set, in the order
            // given.
            Assert.Equal(new[] { "alpha", "beta" }, C<CheckedListBox>(page, "chkList").Items.Cast<string>());
            // A title ending in "*]" marks the job as changed and not yet saved. After a save, the
            // title ends with the file name and "]" instead.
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
            // The page's schedule label is expected to show the minute that was chosen.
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
            // The expected values are an int and a bool, so equality holds only if SmtpPort and
            // SmtpRequireLogin keep those types; a boxed 2526 of another numeric type would not
            // compare equal.
            Assert.Equal(new object[] { "ops@mail.example", "127.0.0.1", 2526, true, "pw" }, new object[] { mail.To, mail.SmtpHost, mail.SmtpPort, mail.SmtpRequireLogin, mail.SmtpPassword });
            Assert.Contains("ops@mail.example", C<Label>(page, "lblNotify").Text);
            page.Close();
        }

        [Fact]
        public void BackupSettings_ChangesJobInPlace()
        {
            var page = NewPage();
            // A target is added first because the dialog's keep-days value is written to the job's
            // first target. The assertion below reads it as Targets.Items[0].KeepDays, and without
            // a target that index would throw.
            Job(page).Targets.Items.Add(new TargetSetting());
            Answer<BackupSettings>(() => Call(page, "btnBackupSettings_Click"), f =>
            {
                // Index 1 of the backup type list is expected to map to BackupTypes.Script.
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
            var panel = C<FlowLayoutPanel>(page, "pnlTargets");
            var hint = C<Label>(page, "lblTargetInfo");
            // Single also checks that exactly one UITarget exists; zero or several make it throw.
            UITarget Ui() => panel.Controls.OfType<UITarget>().Single();
            Assert.Equal("/tmp/a", Ui().Description);
            // With a target listed, the hint label is hidden.
            Assert.False(hint.Visible);

            // KeepDays is set on the model directly so the edit below shows whether the dialog
            // changes the existing target or replaces it; a replacement would lose the 3.
            Job(page).Targets.Items.Single().KeepDays = 3;
            Answer<AddTarget>(() => Call(Ui(), "lblTitle_LinkClicked"), f => C<TextBox>(f, "txtFolderName").Text = "/tmp/b");
            Assert.Equal("/tmp/b", Job(page).Targets.Items.Single().FolderName);
            Assert.Equal(3, Job(page).Targets.Items.Single().KeepDays);
            Assert.Equal("/tmp/b", Ui().Description);

            C<Button>(Ui(), "btnDelete").PerformClick();
            Assert.Empty(Job(page).Targets.Items);
            // Deleting the last target brings the hint back, placed inside the targets panel.
            Assert.True(hint.Visible && hint.Parent == panel);
            page.Close();
        }

        /// <summary>
        /// The program's start with a job file: OpenFile, then the form is shown. The job backs up
        /// "sales" of the databases "sales" and "stock" to one folder.
        /// </summary>
        static MainPage OpenJob(out JobInfo job)
        {
            // NewJob gets both names, but "stock" is removed before saving. The file therefore
            // selects only "sales", while the page is still expected to list both.
            job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.Folder, FolderName = "/tmp/a" }, "sales", "stock");
            job.Databases.Items.Remove("stock");
            job.Save(job.FileName, false);
            var page = new MainPage(null);
            page.OpenFile(job.FileName);
            page.Show();
            return page;
        }

        [Fact]
        public void Start_ShowsTheJobFileGiven()
        {
            var page = OpenJob(out var job);
            Assert.Contains(job.FileName, page.Text);
            Assert.Equal(job.JobName, C<TextBox>(page, "txtJobName").Text);
            var list = C<CheckedListBox>(page, "chkList");
            Assert.Equal(new[] { "sales", "stock" }, list.Items.Cast<string>());
            // Both databases are listed in order, but only the one kept in the file is checked.
            Assert.Equal(new[] { "sales" }, list.CheckedItems.Cast<string>());
            Assert.Equal("/tmp/a", C<FlowLayoutPanel>(page, "pnlTargets").Controls.OfType<UITarget>().Single().Description);
            page.Close();
        }

        /// <summary>
        /// Save writes the edited job back to its file; with no database checked it shows the
        /// refusal and leaves the file as it was.
        /// </summary>
        [Fact]
        public void Save_WritesTheOpenedJobBackOrRefusesWithoutDatabase()
        {
            var page = OpenJob(out var job);
            var list = C<CheckedListBox>(page, "chkList");
            C<TextBox>(page, "txtJobName").Text = "renamed";
            // Index 1 is "stock", so the saved file must now hold both databases.
            list.SetItemChecked(1, true);
            Call(page, "btnSave_Click");
            var saved = new JobInfo().Load(job.FileName);
            Assert.Equal("renamed", saved.JobName);
            Assert.Equal(new[] { "sales", "stock" }, saved.Databases.Items);
            // There is no star here, because once saved the title shows the file name without the
            // changed mark.
            Assert.EndsWith(job.FileName + "]", page.Text);

            // The file's bytes are kept so the test can show that the refused save leaves it
            // untouched.
            var bytes = File.ReadAllBytes(job.FileName);
            list.SetItemChecked(0, false);
            list.SetItemChecked(1, false);
            string caption = null;
            // With Form as T, the refusal message box itself is caught. With a null button nothing
            // is clicked and only the caption is recorded; Answer then closes the box.
            Answer<Form>(() => Call(page, "btnSave_Click"), box => caption = box.Text, null);
            // The caption must equal the title_save resource string, loaded by name from the
            // program's resources.
            Assert.Equal(new ResourceManager("SqlBackup.Properties.Resources", typeof(MainPage).Assembly).GetString("title_save"), caption);
            Assert.Equal(bytes, File.ReadAllBytes(job.FileName));
            page.Close();
        }

        /// <summary>
        /// A refused save, Yes to ask-to-save before New or the save before Execute, keeps the
        /// edited job and runs nothing.
        /// </summary>
        [Fact]
        public void RefusedSave_KeepsTheJobForNewAndRunsNothingOnExecute()
        {
            var page = OpenJob(out var job);
            // Unchecking "sales" leaves no database checked, so every save this test triggers is
            // refused.
            C<CheckedListBox>(page, "chkList").SetItemChecked(0, false);
            var resources = new ResourceManager("SqlBackup.Properties.Resources", typeof(MainPage).Assembly);
            var boxes = new System.Collections.Generic.List<Form>();
            var captions = new System.Collections.Generic.List<string>();
            // Unlike Answer's timer, this one is never stopped between boxes, so it answers each
            // new modal box across both handler calls.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The boxes list skips a box already answered that may still be listed as open on
                // the next tick, so each box is recorded once.
                var box = Application.OpenForms.OfType<Form>().FirstOrDefault(d => d.Visible && d.Modal && !boxes.Contains(d));
                if (box == null) return;
                boxes.Add(box);
                captions.Add(box.Text);
                // Yes to the ask-to-save question makes New try to save first; any other box, here
                // the refusal, is closed with OK.
                box.DialogResult = box.Text == resources.GetString("manager_ask_save_title") ? DialogResult.Yes : DialogResult.OK;
            };
            timer.Start();
            Call(page, "btnNew_Click");
            // The file name is unchanged, so New kept the edited job after its save was refused.
            Assert.Equal(job.FileName, Job(page).FileName);
            Call(page, "btnExecute_Click");
            timer.Dispose();

            // Worked order: the ask-save box from New, then its refused save, then the refused
            // save before Execute, for three boxes in all.
            Assert.Equal(new[] { "manager_ask_save_title", "title_save", "title_save" }.Select(resources.GetString), captions);
            // CreateDirectory returns the Logs folder whether or not it exists, so GetFiles cannot
            // fail on a missing folder. No log for the job name means Execute ran nothing.
            Assert.Empty(Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Logs")).GetFiles(job.JobName + "-*.log"));
            page.Close();
        }

        [Fact]
        public void JobList_ListsTheScheduledJobsOfJobsXml()
        {
            var job = TestEnv.NewJob(new TargetSetting { TargetType = TargetTypes.Folder, FolderName = "/tmp/a" }, "sales");
            // The scheduled list is emptied first so that the dialog can list only this job, as
            // the single-row assertion expects.
            DataStore.ScheduleJobs = new ScheduleJobs();
            job.ScheduleSetting.Enabled = true;
            job.Save(job.FileName, false);
            // NewPage reloads DataStore from disk, so the row comes from what the save stored.
            var page = NewPage();
            string[][] rows = null;
            Answer<JobList>(() => Call(page, "mnuScheduledList_Click"),
                f => rows = C<ListView>(f, "lstJobs").Items.Cast<ListViewItem>().Select(i => new[] { i.SubItems[0].Text, i.SubItems[1].Text }).ToArray(), "btnClose");
            Assert.Equal(new[] { new[] { job.JobName, job.FileName } }, rows);
            page.Close();
        }

        [Fact]
        public void AboutUs_ShowsTheLibraryAssemblyAttributes()
        {
            var page = NewPage();
            string[] shown = null;
            Answer<AboutUs>(() => Call(page, "aboutToolStripMenuItem1_Click"),
                f => shown = new[] { "lblTitle", "lblVersionValue", "lblCompanyValue", "lblCopyrightValue" }.Select(n => C<Label>(f, n).Text).ToArray(), "btnClose");
            Assert.Equal(new[] { "SqlBackup", "1.0.0", "Back end", "Copyright © Back end" }, shown);
            page.Close();
        }
    }
}
