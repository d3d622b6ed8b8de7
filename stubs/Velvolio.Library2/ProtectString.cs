// Stand-in for the maker's helper library (Velvolio.Library2): protection of stored secrets.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Velvolio.Library2.Utils
{
    /// <summary>
    /// DPAPI (ProtectedData, machine scope) as Base64 text; null and empty pass through unchanged.
    /// </summary>
    public static class ProtectString
    {
        public static string Protect(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.LocalMachine);
            return Convert.ToBase64String(data);
        }

        public static string Unprotect(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.LocalMachine);
            return Encoding.UTF8.GetString(data);
        }
    }
}
