/*
 * Runs one backup job from start to finish through Execute, the only public entry point. Execute
 * validates the job, backs up each database into a Temp folder beside the assembly, and packs each
 * file into a password-protected archive. It then copies every archive to each configured target,
 * with retries. Each step hands the next a dictionary keyed by database name, whose value moves
 * from backup file to archive path. A successful run stamps LastBackup and saves the job; a failed
 * one mails the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Velvolio.Cloud;
using Velvolio.Cloud.CloudStorage;
using Velvolio.Cloud.Model;
using Velvolio.Cloud.Targets;
using Velvolio.Library2.Mail;
using Velvolio.Library2.Utils;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using SevenZip;
using SqlBackup.Library.Model;
using SqlBackup.Library.Utils;
using SqlBackup.Library.Static;

namespace SqlBackup.Library.Workers
{
    internal class JobWorker
    {
        /// <summary>
        /// Builds an SMO Server for the job's instance, using either Windows authentication or the
        /// stored SQL login. It connects at once, so a bad name or credential throws here. Execute
        /// calls this before its inner try/finally, so a failed connect never reaches Disconnect.
        /// </summary>
        private Server GetServer(Model.SqlServer sqlServer)
        {
            var result = new Server(sqlServer.ServerName);

            if (sqlServer.IntegratedSecurity)
                result.ConnectionContext.LoginSecure = true;
            else
            {
                result.ConnectionContext.LoginSecure = false;
                result.ConnectionContext.Login = sqlServer.UserName;
                result.ConnectionContext.Password = sqlServer.Password;
            }

            result.ConnectionContext.Connect();

            return result;
        }

        /// <summary>
        /// Returns the .bak path, or with script true the .sql file holding the generated T-SQL.
        /// </summary>
        private string Backup(string tmpFolder, Server sqlServer, string dbName, bool script)
        {
            if (!Directory.Exists(tmpFolder)) Directory.CreateDirectory(tmpFolder);
            // The file is named after the database and the minute, the "<database>-*" names the
            // targets prune.
            var bakFile = Path.Combine(tmpFolder, string.Format("{0}-{1}.bak", dbName, DateTime.Now.ToString("yyyyMMddHHmm")));

            var source = new Backup
            {
                Action = BackupActionType.Database,
                Database = dbName
            };
            source.Devices.AddDevice(bakFile, DeviceType.File);
            // Initialize overwrites any backup sets already in the file, so a second run in the
            // same minute replaces the file instead of appending to it. Checksum makes the server
            // check page checksums while it writes.
            source.Initialize = true;
            source.Checksum = true;
            if (script)
            {
                // In script mode nothing is backed up: the BACKUP statement is only generated and
                // saved as .sql. The script still names the .bak device, so
                // Sales-<yyyyMMddHHmm>.sql contains a BACKUP to Sales-<yyyyMMddHHmm>.bak.
                bakFile = Path.ChangeExtension(bakFile, ".sql");
                File.WriteAllLines(bakFile, source.Script(sqlServer).Cast<string>());
            }
            else
                source.SqlBackup(sqlServer);
            return bakFile;
        }

        /// <summary>
        /// Each missing requirement throws with its own message instead of returning false: no
        /// server name, a SQL login without a user name, no databases while AllNonSystemDbs is off,
        /// or no targets.
        /// </summary>
        private bool CheckJob(JobInfo jobInfo)
        {
            if ((jobInfo.SqlServer == null || jobInfo.SqlServer.ServerName.IsEmpty()) ||
                ((!jobInfo.SqlServer.IntegratedSecurity && jobInfo.SqlServer.UserName.IsEmpty())))
                throw new Exception(text.sql_err);

            if (!jobInfo.AllNonSystemDbs && (jobInfo.Databases == null || jobInfo.Databases.Items == null || jobInfo.Databases.Items.Count == 0))
                throw new Exception(text.sql_err2);
            if (jobInfo.Targets == null || jobInfo.Targets.Items.Count == 0) throw new Exception(text.sql_err3);

            return true;
        }

        /// <summary>
        /// With AllNonSystemDbs, the list is read live from the server without system databases; a
        /// read error there yields an empty list. Otherwise the job's own Items list is returned by
        /// reference.
        /// </summary>
        private List<string> CheckDatabaseList(JobInfo jobInfo)
        {
            var result = new List<string>();

            if (jobInfo.AllNonSystemDbs)
            {
                var data = new SqlDbWorker();
                result = data.GetDatabaseList(jobInfo.SqlServer, false);
            }
            else
            {
                result = jobInfo.Databases.Items;
            }

            return result;
        }

        /// <summary>
        /// Backs up each database in turn, logging and counting failures instead of stopping, and
        /// throws only when every database fails. For example, 3 databases with 1 failing return 2
        /// entries. An empty list throws at once, because 0 failures equals a count of 0.
        /// </summary>
        private Dictionary<string, string> BackupJob(string tmpFolder, LogFile logger, List<string> databaseList, Server server, bool script)
        {
            var failed = 0;
            var result = new Dictionary<string, string>();
            foreach (var dbName in databaseList)
            {
                try
                {
                    var bakFile = Backup(tmpFolder, server, dbName, script);
                    // A repeated database name makes Add throw after its backup has already run,
                    // so the repeat is counted as a failure.
                    result.Add(dbName, bakFile);

                    logger.AddLine(string.Format(text.sql_db1, dbName, bakFile));
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    logger.AddError(ex, text.backup_err + dbName, true);
                    failed++;
                }
            }

            if (failed == databaseList.Count) throw new Exception(text.sql_err4);
            return result;
        }

        /// <summary>
        /// Packs each backup file alone into an LZMA2 7z archive encrypted with zipPass, then
        /// deletes the source file. Any failure is logged and rethrown, which leaves the later
        /// files unpacked and makes Execute fail the job.
        /// </summary>
        private Dictionary<string, string> ZipFiles(LogFile logger, Dictionary<string, string> dbFileNames, ZipSetting zipSetting, string zipPass)
        {
            var result = new Dictionary<string, string>();
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\7z.dll";

            foreach (var fileName in dbFileNames)
            {
                try
                {
                    // Sales-<yyyyMMddHHmm>.bak or Sales-<yyyyMMddHHmm>.sql becomes
                    // Sales-<yyyyMMddHHmm>.zip in the same folder.
                    var targetFile = fileName.Value.Replace(".bak", ".zip").Replace(".sql", ".zip");

                    Application.DoEvents();
                    SevenZipBase.SetLibraryPath(appPath);
                    var zip = new SevenZipCompressor();
                    zip.ArchiveFormat = OutArchiveFormat.SevenZip;
                    zip.CompressionMode = CompressionMode.Create;
                    zip.TempFolderPath = Path.GetTempPath();
                    zip.CompressionMethod = CompressionMethod.Lzma2;
                    zip.CompressionLevel = CompressionLevel.Fast;
                    zip.FastCompression = true;
                    zip.CompressFilesEncrypted(targetFile, zipPass, new[] { fileName.Value });
                    File.Delete(fileName.Value);

                    result.Add(fileName.Key, targetFile);


                    logger.AddLine(string.Format(text.sql_zip, fileName.Key, targetFile, fileName.Value));
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    logger.AddError(ex, text.zip_err + fileName.Key + ", " + fileName.Value + "   " + appPath, true);
                    throw ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Copies every archive to one target, retrying each copy up to maxRetryCount attempts in
        /// total; returns false when an archive could not be copied.
        /// </summary>
        private bool Upload(JobInfo jobInfo, LogFile logger, TargetSetting target, Dictionary<string, string> zipFileNames, int maxRetryCount)
        {
            ITarget cloudTarget = null;
            if (target.TargetType == TargetTypes.Folder)
            {
                cloudTarget = new FolderTarget(target);
                logger.AddLine(text.title_folder + target.FolderName + ".");
            }
            else if (target.TargetType == TargetTypes.Ftp)
            {
                cloudTarget = new FtpTarget(target);
                logger.AddLine(text.title_ftp + target.FtpServerName + ".");
            }
            else if (target.TargetType == TargetTypes.DropBox)
            {
                cloudTarget = new DropBoxTarget(target);
                logger.AddLine(text.title_dropbox);
            }
            else if (target.TargetType == TargetTypes.GoogleDrive)
            {
                cloudTarget = new GoogleDriveTarget(target, "YOUR_GOOGLE_CLIENT_ID", "YOUR_GOOGLE_CLIENT_SECRET");
                logger.AddLine(text.title_drive);
            }
            else if (target.TargetType == TargetTypes.OneDrive)
            {
                // OneDrive tokens are refreshed on every upload and written into the job's target
                // entry with the same Id. The job file is then saved, so the next run uses the new
                // refresh token.
                var token = OneDriveClient.RefreshToken(target);
                foreach (var item in jobInfo.Targets.Items)
                {
                    if (item.Id == target.Id)
                    {
                        item.AccessToken = token.AccessToken;
                        item.RefreshToken = token.RefreshToken;
                        item.TokenType = token.TokenType;
                        item.ExpiresIn = token.Expires;
                    }
                }

                jobInfo.Save(jobInfo.FileName, false);

                cloudTarget = new OneDriveTarget(target);
                logger.AddLine(text.title_onedrive);
            }

            // An unsupported target type is only logged and returns true, so it neither blocks the
            // other targets nor fails the job.
            if (cloudTarget == null)
            {
                logger.AddLine(text.title_err + target.TargetType.ToString());
                return true;
            }

            var copied = true;
            foreach (var item in zipFileNames)
            {
                bool isSuccessful;
                int retry = 0;

                try
                {
                    string deleteMessage = "";
                    // Old backups for this database are pruned before the copy. A pruning error is
                    // logged, and the copy still goes ahead.
                    cloudTarget.DeleteOldBackups(item.Key, out deleteMessage);

                    logger.AddLine(string.Format(text.copy3, item.Key));
                    logger.AddLine(string.Format("DELETE MESSAGE: {0}", deleteMessage));
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    logger.AddError(ex, text.copy_err + item.Key + ", " + item.Value + ", " + target.TargetType.ToString() + ".", true);
                }

                // The loop retries only when Copy throws; a false return leaves the loop at once.
                // With maxRetryCount 3, attempts 0 and 1 can fail and attempt 2 succeed. A value
                // of 0 or 1 still makes one attempt, because the test follows the body.
                do
                {
                    logger.AddLine(string.Format(text.copy1, item.Key, item.Value, retry));
                    try
                    {
                        isSuccessful = cloudTarget.Copy(item.Value);
                        logger.AddLine(string.Format(text.copy2, item.Key, item.Value));
                        Application.DoEvents();

                        break;
                    }
                    catch (Exception ex)
                    {
                        logger.AddError(ex, text.copy_err + item.Key + ", " + item.Value + ", " + target.TargetType.ToString() + ".", true);
                        isSuccessful = false;
                        retry++;
                    }
                } while (retry < maxRetryCount);
                // A copy that failed on its last attempt, or reported failure, fails the job.
                if (!isSuccessful) copied = false;
            }

            logger.AddLine(text.copy4);
            return copied;
        }



        public void Execute(JobInfo jobInfo)
        {
            // Example: with EveryMin 60 and a LastBackup 45 minutes ago, the method returns here
            // without writing a log. Only a successful run moves LastBackup, so a failed job is
            // tried again on the next call.
            if ((DateTime.Now - jobInfo.LastBackup).TotalMinutes < jobInfo.ScheduleSetting.EveryMin)
                return;

            string logFile = Path.Combine(Application.StartupPath, "Logs");
            if (!Directory.Exists(logFile))
            {
                Directory.CreateDirectory(logFile);
            }
            // The log is named <JobName>-<yyyyMMddHHmm>.log and goes in a Logs folder beside the
            // executable.
            logFile = Path.Combine(logFile, jobInfo.JobName + "-" + DateTime.Now.ToString("yyyyMMddHHmm") + ".log");
            var logger = new LogFile(logFile);
            bool isSuccessful = false;

            try
            {
                logger.AddLine(text.log1);
                var tmpFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp";
                if (!Directory.Exists(tmpFolder)) Directory.CreateDirectory(tmpFolder);

                logger.AddLine(text.log2 + Environment.UserName);
                logger.AddLine(text.log3 + tmpFolder);
                logger.AddLine(text.log4);
                if (!CheckJob(jobInfo)) throw new Exception(text.log5);
                logger.AddLine(text.log6);

                var dbFileNames = new Dictionary<string, string>();

                // Only MsSql is handled. For any other server type, dbFileNames stays empty and
                // the later steps run over nothing.
                if (jobInfo.SqlServer.ServerType == SqlDbWorker.SqlType.MsSql)
                {
                    var sqlServer = GetServer(jobInfo.SqlServer);
                    try
                    {
                        logger.AddLine(text.log7);
                        var databaseList = CheckDatabaseList(jobInfo);
                        logger.AddLine(text.log8);

                        dbFileNames = BackupJob(tmpFolder, logger, databaseList, sqlServer, (jobInfo.BackupType == BackupTypes.Script));
                        logger.AddLine(text.log9);
                    }
                    finally
                    {
                        // Disconnect runs even when listing or backing up throws, before the
                        // exception reaches the outer catch.
                        sqlServer.ConnectionContext.Disconnect();
                    }
                }

                logger.AddLine(text.log10);
                Dictionary<string, string> zipFileNames = ZipFiles(logger, dbFileNames, jobInfo.ZipSetting, jobInfo.ZipPassword);

                logger.AddLine(text.log11);
                var copied = true;
                foreach (var target in jobInfo.Targets.Items)
                    copied &= Upload(jobInfo, logger, target, zipFileNames, jobInfo.RetryCount);

                // Local archives are removed only after every target has them; else they stay in
                // the temp folder and the job fails.
                if (!copied) throw new Exception(text.copy_err + string.Join(", ", zipFileNames.Values));
                foreach (var item in zipFileNames)
                    File.Delete(item.Value);
                logger.AddLine(text.log12);
                
                isSuccessful = true;
            }
            catch (Exception ex)
            {
                // Every exception from validation through cleanup is logged here and not rethrown.
                // The finally block then chooses between saving the job and mailing the log.
                logger.AddError(ex, String.Empty, true);
            }
            finally
            {
                logger.AddLine(text.log13);
                logger.Close();
                if (isSuccessful)
                {
                    // LastBackup is stamped after all the work is done, so the next interval
                    // counts from the end of this run.
                    jobInfo.LastBackup = DateTime.Now;
                    jobInfo.Save(jobInfo.FileName, true);
                }
                else
                {
                    // Mail goes out only on failure, and only when mail is enabled and a recipient
                    // is set.
                    if (jobInfo.MailSetting.Enabled && !jobInfo.MailSetting.To.IsEmpty())
                    {
                        // The log is already closed at this point. It is read back whole as the
                        // mail body, with newlines turned into <br> for HTML.
                        var message = logger.ReadLogFile().Replace("\n", "<br>");
                        var mailSender = new MailSender();
                        // SMTP credentials are passed only when SmtpRequireLogin is set; otherwise
                        // empty strings are sent.
                        mailSender.Send(
                            jobInfo.MailSetting.To,
                            "noreply@backup-mailer.example",
                            jobInfo.JobName,
                            message,
                            jobInfo.MailSetting.From,
                            String.Empty,
                            jobInfo.MailSetting.SmtpHost,
                            jobInfo.MailSetting.SmtpPort,
                            jobInfo.MailSetting.SmtpRequireLogin ? jobInfo.MailSetting.SmtpUserName : String.Empty,
                            jobInfo.MailSetting.SmtpRequireLogin ? jobInfo.MailSetting.SmtpPassword : String.Empty,
                            jobInfo.MailSetting.SmtpEnableSsl,
                            null);
                    }
                }
            }
        }
    }
}
