using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Velvolio.Library2.Utils;
using SqlBackup.Library.Static;

namespace SqlBackup
{
    static class Program
    {
        /// <summary>
        /// Starts the job editor; a single argument is a job file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // JobInfo.Save registers scheduled jobs with DataStore, so it is loaded first.
            DataStore.Load();
            if (!DataStore.AppSettings.Language.IsEmpty())
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(DataStore.AppSettings.Language);

            var mainPage = new MainPage(null);
            if (args.Length == 1)
                mainPage.OpenFile(args[0]);
            Application.Run(mainPage);
        }
    }
}
