/*
 * SMTP settings carried by each job, all written as XML attributes on one element. The password
 * lives only in the ignored SmtpPassword property. The attribute named SmtpPassword holds its
 * ProtectString form.
 */
using Velvolio.Library2.Utils;
using System.Xml.Serialization;

namespace SqlBackup.Library.Model
{
    public class MailSetting
    {
        [XmlAttribute]
        public bool Enabled { get; set; }

        [XmlAttribute]
        public string To { get; set; }

        [XmlAttribute]
        public string From { get; set; }

        [XmlAttribute]
        public bool SmtpRequireLogin { get; set; }
        [XmlAttribute]
        public string SmtpHost { get; set; }
        [XmlIgnore]
        public string SmtpPassword { get; set; }

        [XmlAttribute("SmtpPassword")]
        public string SmtpPasswordSecured
        {
            get => ProtectString.Protect(SmtpPassword);
            set => SmtpPassword = ProtectString.Unprotect(value);
        }
        [XmlAttribute]
        public string SmtpUserName { get; set; }
        /// <summary>
        /// JobInfo's constructor defaults this to 25.
        /// </summary>
        [XmlAttribute]
        public int SmtpPort { get; set; }
        [XmlAttribute]
        public bool SmtpEnableSsl { get; set; }
    }
}
