/*
 * Talks to one FTP server through FtpWebRequest. The host and login sit in public fields that
 * every call reads when it builds its request. Uploads and deletes address a file as
 * Host/uploadDir/name. The two listing methods fetch a detailed directory listing and cut each
 * line at fixed character positions: one keeps the folder names, the other the file names with
 * their times. Each method opens and closes its own request, so calls share no connection and need
 * no set order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace Velvolio.Cloud.CloudStorage
{
    public class FtpClient
    {
        public class FtpFileInfo
        {
            public string FileName { get; set; }
            public DateTime CreateDateTime { get; set; }
        }

        public string Username;
        public string Password;
        public string Host;

        public FtpClient(string userName, string password, string host)
        {
            Username = userName;
            Password = password;
            Host = host;
        }

        /// <summary>
        /// Sends the whole file, read into memory first, in one request. Returns true only when the
        /// final status line begins with 226, the FTP reply for a completed transfer. Network and
        /// server errors come out as exceptions from GetRequestStream or GetResponse, not as false.
        /// </summary>
        public bool UploadFile(string fileName, string uploadDir = "")
        {
            var fi = new FileInfo(fileName);
            // Only the file's name is kept, e.g. C:\tmp\a.zip with uploadDir "backups" goes to
            // Host/backups/a.zip.
            var request = (FtpWebRequest) WebRequest.Create(string.Format("ftp://{0}/{1}/{2}", Host, uploadDir,fi.Name));
            request.Timeout = 3600000; //1 hour
            // A null proxy makes the request connect straight to the host instead of through the
            // system proxy.
            request.Proxy = null;
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(Username, Password);
            request.UseBinary = true;
            request.UsePassive = true;
            var buffer = File.ReadAllBytes(fileName);
            request.ContentLength = buffer.Length;
            using (var stream = request.GetRequestStream())
                stream.Write(buffer, 0, buffer.Length);
            // The transfer finishes only when the response is read, so the status check has to
            // come after the write.
            using (var response = (FtpWebResponse) request.GetResponse())
                return response.StatusDescription.StartsWith("226");
        }

        /// <summary>
        /// Nothing is returned, so a failed delete shows only as an exception from GetResponse.
        /// </summary>
        public void DeleteFile(string filename, string uploadDir = "")
        {
            var request = (FtpWebRequest)WebRequest.Create(string.Format("ftp://{0}/{1}/{2}", Host, uploadDir, filename));
            request.Timeout = 3600000; //1 hour
            request.Proxy = null;
            request.Method = WebRequestMethods.Ftp.DeleteFile;
            request.Credentials = new NetworkCredential(Username, Password);
            request.UseBinary = true;
            request.UsePassive = true;
            request.GetResponse().Close();
        }

        /// <summary>
        /// Checks the login by listing the server's top directory. The listing is read to the end
        /// before the status line is checked for 226.
        /// </summary>
        public bool Test()
        {
            var request = (FtpWebRequest)WebRequest.Create("ftp://" + Host);
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            request.Credentials = new NetworkCredential(Username, Password);
            var response = (FtpWebResponse)request.GetResponse();
            var reader = new StreamReader(response.GetResponseStream());
            reader.ReadToEnd();
            reader.Close();
            response.Close();
            return response.StatusDescription.StartsWith("226");
        }

        /// <summary>
        /// Returns the subfolder names of Host/folder. "." and ".." come first, even when the
        /// listing has no folders.
        /// </summary>
        public List<string> GetDirectoryList(string folder = null)
        {
            var fRequest = (FtpWebRequest) WebRequest.Create(string.Format("ftp://{0}/{1}", Host, folder));
            fRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            fRequest.Credentials = new NetworkCredential(Username, Password);

            var response = (FtpWebResponse) fRequest.GetResponse();
            var reader = new StreamReader(response.GetResponseStream());
            var listing = reader.ReadToEnd();
            reader.Close();
            response.Close();

            var dirList = new List<string>();
            dirList.Add(".");
            dirList.Add("..");


            var lines = listing.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                // Each line is read at fixed positions. Characters 0 to 23 hold the date, time and
                // padding, and 24 to 28 are compared with "<dir>" in any case. The marker and 10
                // further places are skipped, so the name starts at character 39. A line shorter
                // than 39 characters makes Remove or Substring throw ArgumentOutOfRangeException.
                var filedata = line.Remove(0, 24);
                var isdir = filedata.Substring(0, 5).Equals("<dir>", StringComparison.InvariantCultureIgnoreCase)
                    ? 1
                    : 0;

                var fname = filedata.Remove(0, 5).Remove(0, 10);
                if (isdir == 1)
                    dirList.Add(fname);
            }

            return dirList;
        }

        /// <summary>
        /// Lists the plain files of Host/folder with the same fixed-position parsing as
        /// GetDirectoryList, adding a time to each. Lines carrying the "&lt;dir&gt;" marker are
        /// left out.
        /// </summary>
        public List<FtpFileInfo> GetFiles(string folder = null)
        {
            var request = (FtpWebRequest) WebRequest.Create(string.Format("ftp://{0}/{1}", Host, folder));
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = new NetworkCredential(Username, Password);

            var response = (FtpWebResponse) request.GetResponse();
            var reader = new StreamReader(response.GetResponseStream());
            var listing = reader.ReadToEnd();
            reader.Close();
            response.Close();

            var fileInfos = new List<FtpFileInfo>();


            var lines = listing.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                // The first 17 characters are parsed under en-US rules, so numeric dates are read
                // month first.
                var sdatetime = DateTime.Parse(line.Substring(0, 17), CultureInfo.GetCultureInfo("en-us"));
                var filedata = line.Remove(0, 24);
                var isdir = filedata.Substring(0, 5).Equals("<dir>", StringComparison.InvariantCultureIgnoreCase)
                    ? 1
                    : 0;

                var fname = filedata.Remove(0, 5).Remove(0, 10);
                if (isdir == 0)
                    fileInfos.Add(new FtpFileInfo { CreateDateTime = sdatetime, FileName = fname });
            }
            return fileInfos;
        }
    }
}
