/*
 * Picks one of two modes from the command line. Exactly one argument of /i or /u installs or
 * removes the service through SelfInstaller. Any other argument count loads the stored settings,
 * applies the saved UI language, registers OAuth2 client settings and hands control to the service
 * host. A single argument that is neither switch does nothing, and the process exits.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Velvolio.Library2.Utils;
using Velvolio.OAuth2;
using SqlBackup.Library.Static;

namespace SqlBackup.Service
{
    static class Program
    {
        /// <summary>
        ///     Launch Service
        /// </summary>
        private static void Launch()
        {
            // Blocks until the service control manager stops the service.
            ServiceBase.Run(new Service1());
        }


        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args != null && args.Count() == 1)
            {
                switch (args[0])
                {
                    case "/i":
                        SelfInstaller.InstallMe();
                        break;
                    case "/u":
                        SelfInstaller.UninstallMe();
                        break;
                }
            }

            else
            {
                // The settings must be loaded before the language check reads AppSettings.
                DataStore.Load();

                if (!DataStore.AppSettings.Language.IsEmpty())
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(DataStore.AppSettings.Language);

                OAuth2.Register(ClientTypes.Installed,
                   new ClientConfig("YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", "https://www.googleapis.com/auth/plus.me https://www.googleapis.com/auth/drive", null));
                Launch();
            }
        }
    }
}
