/*
 * Shows whether the service named by Consts.ServiceName is installed and running, and lets the
 * user install, start, stop or uninstall it. Each button hands its action to RunService, which
 * runs it and then rereads the state to refresh the labels and buttons.
 */
using SqlBackup.Library;
using SqlBackup.Library.Utils;
using System;
using System.Windows.Forms;

namespace SqlBackup
{
    public partial class ServiceState : Form
    {
        private readonly ServiceManager _serviceManager = new ServiceManager();

        public ServiceState()
        {
            InitializeComponent();
        }

        private void ServiceState_Load(object sender, EventArgs e)
        {
            // A null action only reads and shows the current state.
            RunService(null);
        }

        /// <summary>
        /// Runs the button's action, then shows whether the service is installed and running. Any
        /// error is shown in lblError and leaves the dialog open; under Mono every call fails, as
        /// ServiceController.GetServices() throws NotImplementedException there.
        /// </summary>
        private void RunService(Action action)
        {
            try
            {
                lblError.Text = "";
                action?.Invoke();
                var installed = _serviceManager.IsInstalled(Consts.ServiceName);
                // The running state is queried only when the service is installed.
                var running = installed && _serviceManager.IsRuning(Consts.ServiceName);
                lblInstalledValue.Text = installed ? "Yes" : "No";
                lblRunningValue.Text = running ? "Yes" : "No";
                // Only the actions that fit the state are enabled: installed and stopped enables
                // Uninstall and Start, while installed and running enables Uninstall and Stop.
                btnInstall.Enabled = !installed;
                btnUninstall.Enabled = installed;
                btnStart.Enabled = installed && !running;
                btnStop.Enabled = running;
            }
            catch (Exception ex)
            {
                // When the action or a query throws, the labels and buttons keep their values from
                // the last successful pass.
                lblError.Text = ex.Message;
            }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            RunService(() => _serviceManager.Install(Consts.ServiceName, Consts.ServiceFileName));
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            RunService(() => _serviceManager.Run(Consts.ServiceName));
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            RunService(() => _serviceManager.Stop(Consts.ServiceName));
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            RunService(() => _serviceManager.Uninstall(Consts.ServiceName));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
