/*
 * Appends lines stamped with the UTC time to a text log through one StreamWriter, which stays open
 * for the object's life. Each write is flushed right away. AddError frames an exception message
 * between marker lines, with blank lines around it. ReadLogFile reads the whole file at _path
 * through a separate StreamReader. Close flushes and releases the writer, after which no further
 * lines can be added.
 */
using Velvolio.Library2;
using Velvolio.Library2.Utils;
using System;
using System.IO;

namespace SqlBackup.Library.Utils
{
    internal class LogFile
    {
        private string _path;
        private readonly StreamWriter _streamWriter;

        public LogFile(string path)
        {
            _path = path;
            // The true argument appends to an existing file instead of truncating it; a missing
            // file is created.
            _streamWriter = new StreamWriter(path, true);
        }

        public void AddLine(string text)
        {
            // "u" prints the UTC time as yyyy-MM-dd HH:mm:ssZ, which sorts by time as text.
            _streamWriter.WriteLine("{0} {1}", DateTime.UtcNow.ToString("u"), text);
            _streamWriter.Flush();
        }

        public void AddError(Exception ex, string title, bool trace)
        {
            AddLine(string.Empty);
            AddLine(text.err);
            if (!title.IsEmpty())
                AddLine(title);
            AddLine(Logger.GetErrorMessage(ex, trace));
            AddLine(text.err);
            AddLine(string.Empty);
            _streamWriter.Flush();

        }

        public void Close()
        {
            _streamWriter.Flush();
            _streamWriter.Close();
            _streamWriter.Dispose();
        }

        public string ReadLogFile()
        {
            var sr = new StreamReader(_path);
            var log = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            return log;
        }
    }
}
