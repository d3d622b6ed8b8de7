/*
 * Builds SQL Server connection strings against the master database and uses them to test a login
 * or list the databases on an instance. Both public methods swallow connection errors.
 * TestConnection turns an error into false, and GetDatabaseList shows it in a message box and
 * returns what it had read.
 */
using Velvolio.Library2.Utils;
using SqlBackup.Library.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SqlBackup.Library.Workers
{
    public class SqlDbWorker
    {
        public enum SqlType
        {
            MsSql
        }

        /// <summary>
        /// Any exception counts as failure. An empty serverName makes GetMsSqlConn return null, so
        /// Open throws a NullReferenceException, which is caught and returns false. A type other
        /// than MsSql returns true without connecting.
        /// </summary>
        public bool TestConnection(SqlType sqlType, string serverName, bool windowsLogin, string userName = null, string password = null, string port = null)
        {
            try
            {
                if (sqlType == SqlType.MsSql)
                {
                    var conn = GetMsSqlConn(serverName, windowsLogin, userName, password);
                    conn.Open();
                    conn.Close();
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string GetMsSqlConnStr(string serverName, bool windowsLogin, string userName = null, string password = null)
        {
            if (serverName.IsEmpty()) return null;

            // A SQL login falls back to an empty user and password when none are given; Windows
            // login ignores both.
            if (!windowsLogin)
                return new SqlConnectionStringBuilder { DataSource = serverName, InitialCatalog = "master", UserID = userName ?? string.Empty, Password = password ?? string.Empty }.ConnectionString;
            else
                return new SqlConnectionStringBuilder { DataSource = serverName, InitialCatalog = "master", IntegratedSecurity = true }.ConnectionString;
        }

        private SqlConnection GetMsSqlConn(string serverName, bool windowsLogin, string userName = null, string password = null)
        {
            string connStr = GetMsSqlConnStr(serverName, windowsLogin, userName, password);

            if (connStr.IsEmpty()) return null;
            return new SqlConnection(connStr);
        }

        private string GetMySqlConnStr(string serverName, string port, string userName = null, string password = null)
        {
            if (serverName.IsEmpty()) return null;

            if (port.IsEmpty()) port = "3309";

            return string.Format("server={0};port={3};database=test;user={1};pwd={2};Convert Zero Datetime=True", serverName, userName, password, port);
        }

        public List<string> GetDatabaseList(Model.SqlServer config, bool showSystem)
        {
            List<string> result = new List<string>();
            try
            {
                if (config.ServerType == SqlType.MsSql)
                {
                    var conn = GetMsSqlConn(config.ServerName, config.IntegratedSecurity, config.UserName, config.Password);
                    // Returns null when the server name is empty, before any connection is tried.
                    if (conn == null) return null;
                    using (conn)
                    {
                        conn.Open();
                        // dbid values 1 to 4 are the system databases master, tempdb, model and
                        // msdb. With showSystem false, only user databases are kept, sorted by
                        // name.
                        string sql = string.Format("SELECT [name] FROM master.dbo.sysdatabases {0} ORDER BY [name]", showSystem ? "" : "WHERE dbid > 4");
                        using (var reader = new SqlCommand(sql, conn).ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var databaseName = reader.GetString(0);
                                result.Add(databaseName);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // After an error the partly filled list is returned, so a caller such as
                // CheckDatabaseList gets an empty list rather than an exception.
                MessageBox.Show(ex.Message);
            }

            return result;
        }
    }
}
