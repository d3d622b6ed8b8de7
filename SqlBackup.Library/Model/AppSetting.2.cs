using System.Security.Cryptography;
using System.Xml.Serialization;
using Velvolio.Library2.Utils;
using System.Windows;
using System.Windows.Forms;

namespace SqlBackup.Library.Model
{
    /// <summary>
    /// Has no members here; DataStore calls Load on it.
    /// </summary>
    public partial class AppSetting
    {

    }
}
