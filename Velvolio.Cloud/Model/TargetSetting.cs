/*
 * Configuration of one backup target, serialized to XML as attributes of a single element. It
 * covers the kind of target, the folder, how many days of backups to keep, FTP login details and
 * OAuth token fields. The token fields are filled and cleared by GoogleDriveDataStore.
 */
using System;
using System.Xml.Serialization;

using Velvolio.Library2.Utils;

namespace Velvolio.Cloud.Model
{
    public class TargetSetting
    {
        [XmlAttribute]
        public Guid Id { get; set; }

        [XmlAttribute]
        public TargetTypes TargetType { get; set; }

        [XmlAttribute]
        public int KeepDays { get; set; }

        [XmlAttribute]
        public string FolderName { get; set; }

        [XmlAttribute]
        public string FtpServerName { get; set; }

        [XmlAttribute]
        public string FtpUserName { get; set; }

        [XmlIgnore]
        public string FtpPassword { get; set; }

        /// <summary>
        /// FtpPassword itself is excluded from XML. This property writes it under the attribute
        /// name "FtpPassword" through ProtectString.Protect, and on reading it passes the stored
        /// text through Unprotect into FtpPassword.
        /// </summary>
        [XmlAttribute("FtpPassword")]
        public string FtpPasswordSecured
        {
            get { return ProtectString.Protect(FtpPassword); }
            set { FtpPassword = ProtectString.Unprotect(value); }
        }

        [XmlAttribute]
        public string AccessToken { get; set; }

        [XmlAttribute]
        public string RefreshToken { get; set; }

        [XmlAttribute]
        public string TokenType { get; set; }

        /// <summary>
        /// GoogleDriveDataStore sets this to -1 on delete and to long.MaxValue on clear.
        /// </summary>
        [XmlAttribute]
        public long ExpiresIn { get; set; }

        [XmlAttribute]
        public string Issued { get; set; }

        [XmlAttribute]
        public DateTime IssueTime { get; set; }
    }
}
