/*
 * Holds per-installation settings stored as XML, with the hardware id, user name and licence key
 * written only through ProtectString. Each of these values has an ignored plain property and a
 * paired Secured property, which XmlSerializer reads and writes under the plain name. On write,
 * the value goes through Protect, and on read through Unprotect. Load reads the file when it
 * exists. Otherwise it builds a settings object holding a fresh hardware id and saves it at once,
 * so later loads find the file.
 */
using Velvolio.Library2.Utils;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;

namespace SqlBackup.Library.Model
{
    /// <summary>
    /// DataStore calls Load on it.
    /// </summary>
    public class AppSetting
    {
        public string Language { get; set; }

        [XmlIgnore]
        public string Hid { get; set; }

        /// <summary>
        /// Serialized as the Hid element in place of the plain property. Deserializing calls this
        /// setter, which fills Hid from Unprotect.
        /// </summary>
        [XmlElement("Hid")]
        public string HidSecured
        {
            get => ProtectString.Protect(Hid);
            set => Hid = ProtectString.Unprotect(value);
        }

        [XmlIgnore]
        public string UserName { get; set; }

        [XmlElement("UserName")]
        public string UserNameSecured
        {
            get => ProtectString.Protect(UserName);
            set => UserName = ProtectString.Unprotect(value);
        }

        [XmlIgnore]
        public string LicenceKey { get; set; }

        [XmlElement("LicenceKey")]
        public string LicenceKeySecured
        {
            get => ProtectString.Protect(LicenceKey);
            set => LicenceKey = ProtectString.Unprotect(value);
        }

        public string Owner { get; set; }
    }

    public static class AppSettingExtender
    {
        public static void Save(this AppSetting appSetting, string fileName)
        {
            var writer = new XmlSerializer(typeof(AppSetting));
            var file = new StreamWriter(fileName);
            writer.Serialize(file, appSetting);
            file.Close();
            file.Dispose();
        }

        public static AppSetting Load(this AppSetting appSetting, string fileName)
        {
            if (File.Exists(fileName))
            {
                var reader = new XmlSerializer(typeof(AppSetting));
                using (var file = new StreamReader(fileName))
                    return (AppSetting)reader.Deserialize(file);
            }
            else
            {
                // On first run only Hid is filled. Language, UserName, LicenceKey and Owner stay
                // null until they are assigned and the settings are saved again.
                var hw = new HardwareId();
                var js = new AppSetting();
                js.Hid = hw.GetUniqueID();
                js.Save(fileName);
                return js;
            }
        }
    }
}
