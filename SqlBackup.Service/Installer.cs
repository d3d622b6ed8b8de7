/*
 * Registers this executable as a Windows service when installer tooling runs it, which finds the
 * class through RunInstaller(true). Each Install or Uninstall call first builds a process
 * installer and a service installer and adds them to Installers, and only then lets the base class
 * act on that collection. The service runs under the LocalSystem account and starts automatically.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SqlBackup.Service
{
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        private ServiceProcessInstaller _processInstaller;
        private ServiceInstaller _serviceInstaller;

        public Installer()
        {
            InitializeComponent();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // The collection has to be filled before base.Install runs, because the base class
            // works only on the installers it holds at that moment.
            Initialize();
            base.Install(stateSaver);
        }

        public override void Uninstall(System.Collections.IDictionary stateSaver)
        {
            Initialize();
            base.Uninstall(stateSaver);
        }

        private void Initialize()
        {
            _processInstaller = new ServiceProcessInstaller();
            _serviceInstaller = new ServiceInstaller();

            //set the privileges
            _processInstaller.Account = ServiceAccount.LocalSystem;

            _serviceInstaller.StartType = ServiceStartMode.Automatic;

            _serviceInstaller.ServiceName = "SqlBackup Service";
            try
            {
                Installers.Add(_serviceInstaller);
                Installers.Add(_processInstaller);
            }
            catch (System.Exception e)
            {
                // A failure to add is only written to the install context's log, so the base call
                // goes on with whatever was added.
                Context.LogMessage("An error occured while creating configuration information for the service.  The error is " + e.Message);
            }
        }

        #region Designer generated Code

        private IContainer components;

        private ServiceProcessInstaller proInstall;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
