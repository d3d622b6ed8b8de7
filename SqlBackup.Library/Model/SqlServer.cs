/*
 * Connection details for a job's SQL server: server type, name, port text, and either integrated
 * security or a user name and password. Only the ProtectString form of the password is serialized,
 * under the element name Password.
 */
using Velvolio.Library2;
using SqlBackup.Library.Static;
using SqlBackup.Library.Workers;
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    public class SqlServer
    {
        public SqlDbWorker.SqlType ServerType { get; set; }

        public string ServerName { get; set; }

        public bool IntegratedSecurity { get; set; }

        public string UserName { get; set; }
        [XmlIgnore]
        public string Password { get; set; }

        [XmlElement("Password")]
        public string PasswordSecured
        {
            get => Velvolio.Library2.Utils.ProtectString.Protect(Password);
            set => Password = Velvolio.Library2.Utils.ProtectString.Unprotect(value);
        }

        public string Port { get; set; }
    }
}
