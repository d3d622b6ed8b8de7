/*
 * Drives the main window of a backup job editor: one JobInfo holds the job being edited, its
 * values are copied into the controls when a job is created or loaded, and the controls are
 * written back into it on save. Edit handlers follow one order: change _jobInfo, set its Changed
 * flag, then call UpdateTitle and the matching refresh method (UpdateTargetText, SetSchedule or
 * SetNotify). New and Open go through AskSave first, so unsaved edits can be saved before _jobInfo
 * is replaced. Execute saves the job and then runs JobInfo.Execute with the form disabled.
 */
using Velvolio.Cloud.Model;
using Velvolio.Library2.Utils;
using SqlBackup.Library.Model;
using SqlBackup.Library.Workers;
using SqlBackup.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SqlBackup
{
    public partial class MainPage : Form
    {
        /// <summary>
        /// The job on screen. New and OpenFile replace the whole object rather than resetting it,
        /// and its Changed flag drives both the trailing asterisk in the title and the prompt in
        /// AskSave.
        /// </summary>
        JobInfo _jobInfo = new JobInfo();
        /// <summary>
        /// Only tested for null, in UpdateTitle, where a non-null value puts the manager_update
        /// text in front of the window title.
        /// </summary>
        readonly Library.Model.Update _updateData;
        public MainPage(Library.Model.Update updateData)
        {
            _updateData = updateData;
            InitializeComponent();
        }

        private void MainPage_Load(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            // Builds the title as product name, file name or manager_newjob, optional asterisk, in
            // brackets: an edited job with no file name gives ProductName, " [", manager_newjob,
            // "*", "]" joined in that order.
            this.Text = Application.ProductName + " [";
            if (!_jobInfo.FileName.IsEmpty())
                this.Text += _jobInfo.FileName;
            else
                this.Text += Resources.manager_newjob;

            if (_jobInfo.Changed)
                this.Text += "*";

            this.Text += "]";
            if (_updateData != null)
            {
                this.Text = Resources.manager_update + this.Text;
            }
        }

        private void LoadDatabases()
        {
            try
            {
                // The form is disabled during the query and re-enabled in the finally block, which
                // also runs when the early return below is taken.
                Enabled = false;
                // Detached so that clearing and refilling the list does not run chkList_ItemCheck,
                // which would rebuild _jobInfo.Databases from a half-filled list and mark the job
                // changed.
                chkList.ItemCheck -= chkList_ItemCheck;
                chkList.Items.Clear();
                SqlDbWorker sqlDbWorker = new SqlDbWorker();
                // chkShowSystem decides whether system databases are part of the result.
                List<string> list = sqlDbWorker.GetDatabaseList(_jobInfo.SqlServer, chkShowSystem.Checked);
                // On no result the list stays empty, and _jobInfo.Databases is left as it was
                // because the handler is detached.
                if (list == null || list.Count <= 0)
                {
                    return;
                }

                // A database is checked when the job already lists it by exact name, which
                // restores the saved selection after New, OpenFile, a reconnect or a
                // system-database toggle.
                foreach (string item in list)
                    chkList.Items.Add(item, _jobInfo.Databases.Items.Contains(item));
            }
            finally
            {
                chkList.ItemCheck += chkList_ItemCheck;
                Enabled = true;
            }
        }

        /// <summary>
        /// Returns false on Cancel, and on Yes when the save is refused by validation or its file
        /// dialog is cancelled, so the caller keeps the edits.
        /// </summary>
        private bool AskSave()
        {
            if (!_jobInfo.Changed)
                return true;

            DialogResult res = MessageBox.Show(Resources.manager_ask_save, Resources.manager_ask_save_title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                // A save from here is never a Save As.
                return Save(false);
            }
            // No discards the edits and returns true; Cancel returns false and the caller stops.
            return res != DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(false);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current server; the job and database list change only
            // when it returns Yes, the result every dialog in this form is tested for rather than
            // OK.
            DBSettings settings = new DBSettings
            {
                SqlServer = _jobInfo.SqlServer
            };

            if (settings.ShowDialog() == DialogResult.Yes)
            {
                _jobInfo.SqlServer = settings.SqlServer;
                _jobInfo.Changed = true;
                UpdateTitle();
                // Reloaded so the list shows the new server's databases, with checks taken from
                // the job.
                LoadDatabases();
            }
            settings.Dispose();
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // While all non-system databases are chosen the list is only disabled, its checks are
            // kept, so unticking brings the earlier selection back.
            chkList.Enabled = !chkAll.Checked;
            _jobInfo.Changed = true;
            UpdateTitle();
        }

        private void chkShowSystem_CheckedChanged(object sender, EventArgs e)
        {
            LoadDatabases();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            New();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            Open();
        }

        /// <summary>
        /// Saves before running, so Execute runs against what is on screen. Nothing runs when the
        /// save is refused by validation or the dialog is cancelled.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Save(false))
                    return;
                Enabled = false;
                _jobInfo.Execute();
            }
            finally
            {
                Enabled = true;
            }
        }

        private void UpdateTargetText()
        {
            lblTargetInfo.Visible = _jobInfo.Targets.Items.Count == 0;
            // Clearing the panel also removes lblTargetInfo from it, so the label is added back
            // on every call and shows only while no targets exist.
            pnlTargets.Controls.Clear();
            pnlTargets.Controls.Add(lblTargetInfo);
            if (_jobInfo.Targets.Items.Count > 0)
            {
                // TargetIndex is the target's position in Targets.Items; the click handlers
                // receive it as e.Index, and it stays aligned because every add, edit or delete
                // rebuilds the whole panel.
                int index = 0;
                foreach (TargetSetting target in _jobInfo.Targets.Items)
                {
                    UITarget targetUi = new UITarget
                    {
                        TargetIndex = index
                    };
                    // A target type not matched below still gets a row, but with no title or
                    // description set.
                    if (target.TargetType == TargetTypes.Folder)
                    {
                        targetUi.Title = Resources.manager_folder + " " + Resources.backup;
                        targetUi.Description = target.FolderName;
                    }
                    else if (target.TargetType == TargetTypes.Ftp)
                    {
                        targetUi.Title = Resources.manager_ftp + " " + Resources.backup;
                        targetUi.Description = "ftp://" + target.FtpServerName + "/" + target.FolderName;
                    }
                    else if (target.TargetType == TargetTypes.DropBox)
                    {
                        targetUi.Title = Resources.manager_dropbox + " " + Resources.backup;
                        // The cloud targets show "/" when no folder is set.
                        targetUi.Description = Resources.manager_dropbox + ": " + (target.FolderName.IsEmpty() ? "/" : target.FolderName);
                    }
                    else if (target.TargetType == TargetTypes.GoogleDrive)
                    {
                        targetUi.Title = Resources.manager_google + " " + Resources.backup;
                        targetUi.Description = Resources.manager_google + ": " + (target.FolderName.IsEmpty() ? "/" : target.FolderName);
                    }
                    else if (target.TargetType == TargetTypes.OneDrive)
                    {
                        targetUi.Title = Resources.manager_onedrive + " " + Resources.backup;
                        targetUi.Description = Resources.manager_onedrive + ": " + (target.FolderName.IsEmpty() ? "/" : target.FolderName);
                    }

                    // Handlers are attached to a fresh control on each rebuild, since the old
                    // controls were removed by the Clear above.
                    targetUi.OnDeleteClicked += targetUi_OnDeleteClicked;
                    targetUi.OnTitleClicked += targetUi_OnTitleClicked;
                    pnlTargets.Controls.Add(targetUi);
                    index++;
                }
            }
        }

        private void targetUi_OnTitleClicked(object sender, UITarget.TargetClickEventArgs e)
        {
            // The dialog is handed the stored target itself; on Yes its result is written back at
            // the same position.
            AddTarget target = new AddTarget
            {
                BackupTarget = _jobInfo.Targets.Items[e.Index]
            };
            if (target.ShowDialog() == DialogResult.Yes)
            {
                _jobInfo.Targets.Items[e.Index] = target.BackupTarget;
                _jobInfo.Changed = true;
                UpdateTitle();
                UpdateTargetText();
            }
            target.Dispose();
        }

        private void targetUi_OnDeleteClicked(object sender, UITarget.TargetClickEventArgs e)
        {
            // Removes by position; the rebuild below renumbers the remaining rows so later clicks
            // use the new indices.
            _jobInfo.Targets.Items.RemoveAt(e.Index);
            _jobInfo.Changed = true;
            UpdateTitle();
            UpdateTargetText();
        }

        private void txtJobName_TextChanged(object sender, EventArgs e)
        {
            // Only the first differing edit marks the job changed; the text is copied into JobName
            // only in SaveChanges, so comparing to a loaded "Daily", typing "Daily2" sets Changed.
            if (!_jobInfo.Changed && _jobInfo.JobName != txtJobName.Text)
            {
                _jobInfo.Changed = true;
                UpdateTitle();
            }
        }

        private void SetSchedule()
        {
            if (_jobInfo.ScheduleSetting.Enabled)
            {
                string text = "";
                // Example: Hour 2, Minute 30 gives "2" + manager_hours + manager_and + "30" +
                // manager_minutes; Hour 1, Minute 0 gives "1" + manager_hour with no joiner; both
                // zero passes an empty string to manager_schedule.
                if (_jobInfo.ScheduleSetting.Hour > 0)
                {
                    text += _jobInfo.ScheduleSetting.Hour.ToString() + ((_jobInfo.ScheduleSetting.Hour > 1) ? Resources.manager_hours : Resources.manager_hour);
                }

                if (_jobInfo.ScheduleSetting.Hour > 0 && _jobInfo.ScheduleSetting.Minute > 0)
                {
                    text += Resources.manager_and;
                }

                if (_jobInfo.ScheduleSetting.Minute > 0)
                {
                    text += _jobInfo.ScheduleSetting.Minute.ToString() + ((_jobInfo.ScheduleSetting.Minute > 1) ? Resources.manager_minutes : Resources.manager_minute);
                }

                lblScheduleInfo.Text = string.Format(Resources.manager_schedule, text);
            }
            else
            {
                lblScheduleInfo.Text = Resources.manager_schedule_no;
            }

        }

        private void btnSetSchedule_Click(object sender, EventArgs e)
        {
            // The Schelude dialog starts from the current setting, and its setting replaces the
            // job's only on Yes.
            Schelude schelude = new Schelude
            {
                ScheduleSetting = _jobInfo.ScheduleSetting
            };
            if (schelude.ShowDialog() == DialogResult.Yes)
            {
                _jobInfo.ScheduleSetting = schelude.ScheduleSetting;
                _jobInfo.Changed = true;
                UpdateTitle();
                SetSchedule();
            }
            schelude.Dispose();
        }

        private void chkSchedule_CheckedChanged(object sender, EventArgs e)
        {
            btnSetSchedule.Enabled = chkSchedule.Checked;
            // The enabled flag is written to the job straight away; the hours and minutes stay as
            // they were.
            _jobInfo.ScheduleSetting.Enabled = chkSchedule.Checked;
            _jobInfo.Changed = true;
            UpdateTitle();
            SetSchedule();
        }

        private void btnAddTarget_Click(object sender, EventArgs e)
        {
            // Each new target gets a fresh Guid; the target is discarded unless the dialog returns
            // Yes.
            TargetSetting st = new TargetSetting
            {
                Id = Guid.NewGuid()
            };

            AddTarget target = new AddTarget();
            target.BackupTarget = st;
            if (target.ShowDialog() == DialogResult.Yes)
            {
                _jobInfo.Targets.Items.Add(target.BackupTarget);
                _jobInfo.Changed = true;
                UpdateTitle();
                UpdateTargetText();
            }
            target.Dispose();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            New();
        }

        private void New()
        {
            if (AskSave())
            {
                // A fresh job, then the controls are set from its defaults before the list, title
                // and labels are refreshed.
                _jobInfo = new JobInfo();
                txtJobName.Text = _jobInfo.JobName;
                chkAll.Checked = _jobInfo.AllNonSystemDbs;
                chkSchedule.Checked = _jobInfo.ScheduleSetting.Enabled;
                chkNotify.Checked = _jobInfo.MailSetting.Enabled;
                LoadDatabases();
                UpdateTitle();
                UpdateTargetText();
                SetSchedule();
                SetNotify();
            }
        }

        private void Open()
        {
            // Short-circuits: when AskSave returns false the file dialog is never shown.
            if (!AskSave() || openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                OpenFile(openFileDialog1.FileName);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.manager_open_error);
            }
        }

        /// <summary>
        /// Public so a job file can be loaded by path without the file dialog; any exception shows
        /// manager_open_error instead of propagating.
        /// </summary>
        public void OpenFile(string fileName)
        {
            try
            {
                // Load returns the job that replaces _jobInfo; if it throws, the assignment does
                // not happen and the previous job stays in place.
                _jobInfo = _jobInfo.Load(fileName);
                txtJobName.Text = _jobInfo.JobName;
                chkAll.Checked = _jobInfo.AllNonSystemDbs;
                chkSchedule.Checked = _jobInfo.ScheduleSetting.Enabled;
                chkNotify.Checked = _jobInfo.MailSetting.Enabled;
                // Runs after the new job is in place so its saved database checks are applied to
                // the list.
                LoadDatabases();
                UpdateTitle();
                UpdateTargetText();
                SetSchedule();
                SetNotify();
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.manager_open_error);
            }
        }

        private void SaveChanges(string fileName)
        {
            // The UI is copied into the job before writing; Databases is rebuilt from the checked
            // items, so a saved database missing from the current list is dropped.
            _jobInfo.JobName = txtJobName.Text;
            _jobInfo.AllNonSystemDbs = chkAll.Checked;
            _jobInfo.Databases = new SqlBackup.Library.Model.Database
            {
                Items = new List<string>()
            };
            foreach (object checkedItem in chkList.CheckedItems)
            {
                _jobInfo.Databases.Items.Add(checkedItem.ToString());
            }

            _jobInfo.Save(fileName, false);
            // Cleared only after Save returns, so a failed write leaves the job marked changed.
            _jobInfo.Changed = false;
            UpdateTitle();
        }

        /// <summary>
        /// A save is refused unless the job either backs up all non-system databases or has at
        /// least one database checked, and it has at least one target. A job with no file name
        /// always asks for a path, the same as Save As. Returns whether the job was saved.
        /// </summary>
        private bool Save(bool saveas = false)
        {

            // Checks run in order: no database chosen is reported before no target, and neither
            // case opens a file dialog.
            if (!chkAll.Checked && chkList.CheckedItems.Count == 0)
            {
                MessageBox.Show(Resources.err_save_2, Resources.title_save, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else if (_jobInfo.Targets.Items.Count == 0)
            {
                MessageBox.Show(Resources.err_save_3, Resources.title_save, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else if (saveas == true)
            {
                // Save As always asks for a path, even when the job already has one.
                if (saveFile.ShowDialog() != DialogResult.OK)
                    return false;
                SaveChanges(saveFile.FileName);
            }
            else if (_jobInfo.FileName.IsEmpty())
            {
                if (saveFile.ShowDialog() != DialogResult.OK)
                    return false;

                SaveChanges(saveFile.FileName);
            }
            else
                SaveChanges(_jobInfo.FileName);
            return true;
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            Open();
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            Save(true);
        }

        private void mnuScheduleService_Click(object sender, EventArgs e)
        {
            // These tool windows are opened modally and are not given the current job.
            new ServiceState().ShowDialog();
        }

        private void mnuScheduledList_Click(object sender, EventArgs e)
        {
            new JobList().ShowDialog();
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            new AboutUs().ShowDialog();
        }


        private void btnNotify_Click(object sender, EventArgs e)
        {
            // The mail dialog starts from the current setting, which its result replaces only on
            // Yes.
            MailSettings settings = new MailSettings
            {
                MailSetting = _jobInfo.MailSetting
            };
            if (settings.ShowDialog() == DialogResult.Yes)
            {
                _jobInfo.MailSetting = settings.MailSetting;
                _jobInfo.Changed = true;
                UpdateTitle();
                SetNotify();
            }
            settings.Dispose();
        }

        private void chkNotify_CheckedChanged(object sender, EventArgs e)
        {
            btnNotify.Enabled = chkNotify.Checked;
            // Toggling writes the enabled flag to the job immediately and enables the button that
            // edits the rest of the mail setting.
            _jobInfo.MailSetting.Enabled = chkNotify.Checked;
            _jobInfo.Changed = true;
            UpdateTitle();
            SetNotify();
        }

        private void SetNotify()
        {
            if (_jobInfo.MailSetting.Enabled)
            {
                // The recipient field To is formatted into manager_email.
                lblNotify.Text = string.Format(Resources.manager_email, _jobInfo.MailSetting.To);
            }
            else
            {
                lblNotify.Text = Resources.manager_email_no;
            }
        }

        private void btnBackupSettings_Click(object sender, EventArgs e)
        {
            BackupSettings settings = new BackupSettings();
            // The dialog receives the job object itself and nothing is copied back afterwards; on
            // Yes only the changed flag and title are updated.
            settings.JobInfo = _jobInfo;
            if (settings.ShowDialog() == DialogResult.Yes)
            {
                _jobInfo.Changed = true;
                UpdateTitle();
            }
            settings.Dispose();
        }

        private void chkList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check changes, so CheckedItems still holds the old state;
            // the list is rebuilt from it and then adjusted by e.NewValue. Example: with A
            // checked, checking B gives [A] then adds B to make [A, B]; unchecking A gives [A]
            // then removes A to make [].
            _jobInfo.Databases = new SqlBackup.Library.Model.Database
            {
                Items = new List<string>()
            };
            foreach (object checkedItem in chkList.CheckedItems)
            {
                _jobInfo.Databases.Items.Add(checkedItem.ToString());
            }
            string changedItem = chkList.Items[e.Index].ToString();
            if (e.NewValue == CheckState.Checked && !_jobInfo.Databases.Items.Contains(changedItem))
                _jobInfo.Databases.Items.Add(changedItem);
            else if (e.NewValue != CheckState.Checked)
                _jobInfo.Databases.Items.Remove(changedItem);
            _jobInfo.Changed = true;
            UpdateTitle();
        }
    }
}
