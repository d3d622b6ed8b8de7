/*
 * Compile-time constants shared by the library: cloud client credentials, a support mail address,
 * the Windows service name and its executable file name, and an application identifier.
 */
using Velvolio.Library2.Utils;
using Microsoft.Win32;
using System.Windows.Forms;
using SqlBackup.Library.Model;
using SqlBackup.Library.Static;

namespace SqlBackup.Library
{
    public class Consts
    {
        public const string GoogleDriveClientId = "YOUR_GOOGLE_DRIVE_CLIENT_ID";
        public const string GoogleDriveClientSecret = "YOUR_GOOGLE_DRIVE_CLIENT_SECRET";

        public const string EmailCC = "support@mail.example";

        public const string ServiceName = "SqlBackup Service";
        public const string ServiceFileName = "SqlBackup.Service.exe";

        /// <summary>
        /// Sent as the appId form field in every KeyChecker request.
        /// </summary>
        public const string AppId = "YOUR_APP_ID";
    }
}
