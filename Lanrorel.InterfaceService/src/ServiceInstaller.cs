/*
 * Registers the service with Windows at install time: the constructor calls InitializeComponent,
 * which configures a process installer and a service installer, attaches AfterInstall handlers to
 * each, and adds both to Installers so the install tooling runs them together.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Lanrorel.InterfaceService
{
    /// <summary>
    /// InstallUtil picks this up. The service runs as NetworkService with no user name or password
    /// and starts automatically at boot.
    /// </summary>
    [RunInstaller(true)]
    public class ServiceInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller installerService;

        public ServiceInstaller()
        {
            InitializeComponent();
        }

        private void serviceProcessInstaller_AfterInstall(object sender, InstallEventArgs e)
        {

        }

        private void installerService_AfterInstall(object sender, InstallEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each installer does its part only once it is in Installers: the process installer
        /// supplies the account, and the service installer supplies the name, display text and
        /// start mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.installerService = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller
            // 
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.NetworkService;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            this.serviceProcessInstaller.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceProcessInstaller_AfterInstall);
            // 
            // installerService
            // 
            this.installerService.Description = "Lanrorel Service WCF";
            this.installerService.DisplayName = "Lanrorel Service";
            this.installerService.ServiceName = "InterfaceService";
            this.installerService.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.installerService.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.installerService_AfterInstall);
            // 
            // ServiceInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller,
            this.installerService});
        }
    }
}
