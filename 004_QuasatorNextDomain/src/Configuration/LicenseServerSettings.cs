/*
 * Host name, port and source for a license server, with no defaults.
 */
namespace Quasator.Next.Domain.Configuration
{
    public class LicenseServerSettings
    {
        public string Hostname { get; set; }
        public int Port { get; set; } 
        public string Source { get; set; }
    }
}
