using System;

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
    }
}
