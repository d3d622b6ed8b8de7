using System;
using System.IO;
using System.Windows.Forms;

namespace SqlBackup.Service
{
    public class Logger
    {
        /// <summary>
        ///     Return the last Inner message.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetErrorMessage(Exception ex)
        {
            // Walks to the innermost exception, so the message comes from the original cause
            // rather than a wrapper.
            while (ex.InnerException != null)
                ex = ex.InnerException;
            return ex.Message;
        }

        private static readonly object LogLock = new object();

        /// <summary>
        ///     Appends the time, the title and the error's message to Logs\service.log beside the
        ///     executable; a log that cannot be written does not stop the service.
        /// </summary>
        public static void Log(string title, Exception ex)
        {
            lock (LogLock)
            {
                try
                {
                    var folder = Path.Combine(Application.StartupPath, "Logs");
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, "service.log"), string.Format("{0:u} {1}: {2}{3}", DateTime.UtcNow, title, GetErrorMessage(ex), Environment.NewLine));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
