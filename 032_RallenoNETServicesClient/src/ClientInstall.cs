/*
 * Installer that installation tools find through RunInstaller(true); its designer part adds a
 * LocalSystem process installer and an automatic-start service installer that share the service
 * name Client uses.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Ralleno.NET.Services.Client
{
    [RunInstaller(true)]
    public partial class ClientInstall : Installer
    {
        public ClientInstall()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            this.processInstaller = null;
            this.installer = null;

            base.Dispose(disposing);
        }
    }
}
