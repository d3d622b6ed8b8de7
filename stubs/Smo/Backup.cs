// Stands in for SMO's Backup: BACKUP DATABASE sent through the server's connection with the
// database and the files as parameters, or scripted as T-SQL text.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum BackupActionType
    {
        Database
    }

    public enum DeviceType
    {
        File
    }

    public class BackupDeviceList
    {
        internal readonly List<string> Files = new List<string>();

        public void AddDevice(string name, DeviceType deviceType)
        {
            Files.Add(name);
        }
    }

    public class Backup
    {
        public BackupActionType Action { get; set; }
        public string Database { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public bool Initialize { get; set; }
        public bool Checksum { get; set; }

        public void SqlBackup(Server srv)
        {
            using (var command = new SqlCommand(Statement("@database", i => "@disk" + i), srv.ConnectionContext.SqlConnectionObject))
            {
                // A backup runs as long as the database needs; SMO does not cut it off either.
                command.CommandTimeout = 0;
                command.Parameters.Add("@database", SqlDbType.NVarChar, 128).Value = Database;
                for (var i = 0; i < Devices.Files.Count; i++)
                    command.Parameters.Add("@disk" + i, SqlDbType.NVarChar, 4000).Value = Devices.Files[i];
                command.ExecuteNonQuery();
            }
        }

        public StringCollection Script(Server srv)
        {
            return new StringCollection
            {
                Statement("[" + Database.Replace("]", "]]") + "]", i => "N'" + Devices.Files[i].Replace("'", "''") + "'")
            };
        }

        private string Statement(string database, Func<int, string> disk)
        {
            var disks = new List<string>();
            for (var i = 0; i < Devices.Files.Count; i++)
                disks.Add("DISK = " + disk(i));
            // Only Initialize and Checksum reach the WITH clause. No other SMO backup option has a
            // counterpart here.
            return string.Format("BACKUP DATABASE {0} TO {1} WITH {2}, {3}", database, string.Join(", ", disks),
                Initialize ? "INIT" : "NOINIT", Checksum ? "CHECKSUM" : "NO_CHECKSUM");
        }
    }
}
