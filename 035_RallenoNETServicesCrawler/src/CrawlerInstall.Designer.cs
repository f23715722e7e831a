using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Ralleno.NET.Services.Crawler
{
    [RunInstaller(true)]
    public class CrawlerInstall : Installer
    {
        internal ServiceInstaller installer;

        internal ServiceProcessInstaller processInstaller;

        public CrawlerInstall()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            processInstaller = null;
            installer = null;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            processInstaller = new ServiceProcessInstaller();
            processInstaller.Account = ServiceAccount.LocalSystem;
            processInstaller.Password = null;
            processInstaller.Username = null;

            installer = new ServiceInstaller();
            installer.ServiceName = "CrawlerService";
            installer.DisplayName = "Crawler Platform / Northwind Crawler";
            installer.StartType = ServiceStartMode.Automatic;

            Installers.Add(processInstaller);
            Installers.Add(installer);
        }
    }
}
