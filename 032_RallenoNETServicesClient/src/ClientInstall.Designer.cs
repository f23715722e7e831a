namespace Ralleno.NET.Services.Client
{
    partial class ClientInstall
    {
        #region Cercase de disseny de components

        /// <summary>
        /// Mètode necessari per al suport del dissenyador. No
        /// facis servir l'editor de codi per modificar aquest mètode.
        /// </summary>
        private void InitializeComponent()
        {
            this.processInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.processInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.processInstaller.Password = null;
            this.processInstaller.Username = null;
            // 
            // installer
            // 
            this.installer = new System.ServiceProcess.ServiceInstaller();
            this.installer.ServiceName = "RallenoService";
            this.installer.DisplayName = "Scalability Platform / Example Works Crawler";
            this.installer.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ClientInstall
            // 
            this.Installers.Add(this.processInstaller);
            this.Installers.Add(this.installer);
        }

        #endregion

        internal System.ServiceProcess.ServiceInstaller installer;

        internal System.ServiceProcess.ServiceProcessInstaller processInstaller;
    }
}
