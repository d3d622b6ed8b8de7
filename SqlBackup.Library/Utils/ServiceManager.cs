/*
 * Manages Windows services by name through ServiceController. It can check whether a service is
 * installed or running, start or stop it, uninstall it, or install one by running its executable.
 * Each call enumerates all services again, so results reflect the current state. A name that
 * matches no service makes Run and Stop do nothing. Install works in order: skip if the service is
 * present, skip if the file is absent, run the installer, then start the service only if it is not
 * already running.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;

namespace SqlBackup.Library.Utils
{
    public class ServiceManager
    {
        public bool IsInstalled(string name)
        {
            var serviceController = ServiceController.GetServices();
            // The name match is exact and case-sensitive.
            return serviceController.Count(s => s.ServiceName == name) > 0;
        }

        public bool IsRuning(string name)
        {
            var serviceController = ServiceController.GetServices();
            var service = serviceController.FirstOrDefault(s => s.ServiceName == name);
            if (service != null)
            {
                return service.Status == ServiceControllerStatus.Running;
            }

            return false;
        }

        public void Run(string name)
        {
            var serviceController = ServiceController.GetServices();
            var service = serviceController.FirstOrDefault(s => s.ServiceName == name);
            // Start returns once the request is sent; it does not wait for the Running state.
            service?.Start();
        }

        public void Stop(string name)
        {
            var serviceController = ServiceController.GetServices();
            var service = serviceController.FirstOrDefault(s => s.ServiceName == name);
            service?.Stop();
        }

        public void Uninstall(string name)
        {
            // The installer gets an empty InstallContext and the service name, then
            // Uninstall(null) removes the service registered under that name.
            var serviceInstaller = new ServiceInstaller();
            var stateSaver = new InstallContext();
            serviceInstaller.Context = stateSaver;
            serviceInstaller.ServiceName = name;
            serviceInstaller.Uninstall(null);
        }

        /// <summary>
        /// Returns silently if the service exists or the executable is missing beside the
        /// application. Otherwise it runs the executable with /i through the shell and waits for
        /// it, then starts the service if it is not running.
        /// </summary>
        public void Install(string name, string fileName)
        {
            if (IsInstalled(name))
                return;

            if (!File.Exists(Path.Combine(Application.StartupPath, fileName)))
                return;

            var processInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Normal,
                FileName = Path.Combine(Application.StartupPath, fileName),
                Arguments = "/i",
                CreateNoWindow = false,
                UseShellExecute = true
            };

            // Waiting for the installer to exit lets the IsRuning check that follows see the newly
            // registered service.
            Process.Start(processInfo).WaitForExit();

            if (IsRuning(name))
                return;

            Run(name);
        }
    }
}
