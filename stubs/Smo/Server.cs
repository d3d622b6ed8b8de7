// Stands in for SQL Server Management Objects (SMO): the Server class JobWorker connects through.
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public class Server
    {
        public Server(string name)
        {
            ConnectionContext = new ServerConnection(name);
        }

        public ServerConnection ConnectionContext { get; private set; }
    }
}
