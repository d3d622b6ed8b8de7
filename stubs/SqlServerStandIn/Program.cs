// Stands in for SQL Server: the stand-in's command line.
//   SqlServerStandIn.exe <dataFolder> [port=14330] [login=sa] [password=(empty)]
// Serves TDS on 127.0.0.1,<port> until the process ends; the databases are <dataFolder>/<name>.mdf.
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe <dataFolder> [port=14330] [login=sa] [password]");
                return 1;
            }
            var port = args.Length > 1 ? int.Parse(args[1]) : 14330;
            new TdsServer(port, args[0], args.Length > 2 ? args[2] : "sa", args.Length > 3 ? args[3] : "").Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1,{0}, databases in {1}", port, args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
