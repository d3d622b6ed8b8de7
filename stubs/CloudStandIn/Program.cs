// Stand-in for the Dropbox, OneDrive, Microsoft sign-in and licence servers: starts CloudServer.
using System;
using System.Threading;

namespace CloudStandIn
{
    internal static class Program
    {
        /// <summary>
        /// CloudStandIn.exe &lt;storageFolder&gt; [port=8090]; runs until the process is ended.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: CloudStandIn.exe <storageFolder> [port=8090]");
                return 1;
            }

            var port = args.Length > 1 ? int.Parse(args[1]) : 8090;
            new CloudServer(port, args[0]).Start();
            Console.WriteLine("Cloud stand-in on http://127.0.0.1:{0}/ storing in {1}; point the program at it with CLOUD_STANDIN=http://127.0.0.1:{0}", port, args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
