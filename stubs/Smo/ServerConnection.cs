// Stands in for SMO's ServerConnection (Microsoft.SqlServer.Management.Common): a SqlClient
// connection to the server's master database.
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        private readonly string serverInstance;

        public ServerConnection(string serverInstance)
        {
            this.serverInstance = serverInstance;
        }

        /// <summary>
        /// LoginSecure starts false here, whereas SMO's ServerConnection starts with true.
        /// </summary>
        public bool LoginSecure { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public SqlConnection SqlConnectionObject { get; private set; }

        public void Connect()
        {
            var builder = new SqlConnectionStringBuilder { DataSource = serverInstance, InitialCatalog = "master", IntegratedSecurity = LoginSecure };
            if (!LoginSecure)
            {
                builder.UserID = Login ?? string.Empty;
                builder.Password = Password ?? string.Empty;
            }
            SqlConnectionObject = new SqlConnection(builder.ConnectionString);
            SqlConnectionObject.Open();
        }

        public void Disconnect()
        {
            SqlConnectionObject?.Close();
        }
    }
}
