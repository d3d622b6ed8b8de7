// Stand-in for the maker's helper library (Velvolio.Library2): an id of this machine.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Velvolio.Library2.Utils
{
    public class HardwareId
    {
        /// <summary>
        /// SHA-256 of the machine name and /etc/machine-id (when present), as 32 hex digits.
        /// </summary>
        public string GetUniqueID()
        {
            var source = Environment.MachineName;
            if (File.Exists("/etc/machine-id"))
                source += File.ReadAllText("/etc/machine-id").Trim();
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
                return BitConverter.ToString(hash, 0, 16).Replace("-", "");
            }
        }
    }
}
