/*
 * Host name and port of the server that LicenseChecker queries for admin rights.
 */
using Cake.Engine;
using Quarinor.Bll.Services.Properties;

namespace Quarinor.Bll.Services
{
    public class Server_Settings
    {
        public string Server_Hostname;

        public int Server_Port;
    }
}
