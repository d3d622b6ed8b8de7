/*
 * Runs the framework's managed installer on this assembly's own file, which calls its installers
 * marked with RunInstaller. The /u switch makes the same helper uninstall. Any exception is caught
 * and shows only as a false result.
 */
using System.Configuration.Install;
using System.Reflection;

namespace SqlBackup.Service
{
    /// <summary>
    ///     Installer/Uninstaller of itself.
    /// </summary>
    internal class SelfInstaller
    {
        /// <summary>
        /// The path of the running executable, read once when the class is first used.
        /// </summary>
        private static readonly string ExePath = Assembly.GetExecutingAssembly().Location;

        /// <summary>
        ///     Installs this instance.
        /// </summary>
        public static bool InstallMe()
        {
            try
            {
                ManagedInstallerClass.InstallHelper(new string[] {ExePath});
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Uninstalls this instance.
        /// </summary>
        public static bool UninstallMe()
        {
            try
            {
                ManagedInstallerClass.InstallHelper(new string[] {"/u", ExePath});
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
