// Stand-in for the maker's helper library (Velvolio.Library2): error text for logs and message boxes.
using System;

namespace Velvolio.Library2
{
    public static class Logger
    {
        /// <summary>
        /// The innermost exception's message; with trace, followed by the stack trace of the given exception.
        /// </summary>
        public static string GetErrorMessage(Exception ex, bool trace)
        {
            var inner = ex;
            while (inner.InnerException != null)
                inner = inner.InnerException;
            return trace ? inner.Message + Environment.NewLine + ex.StackTrace : inner.Message;
        }
    }
}
