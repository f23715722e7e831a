/*
 * Server name and port, left null and zero until set.
 */
namespace Quasator.Next.Domain.Configuration
{
    public class SesServerSettings
    {
        public string Server { get; set; }
        public int Port { get; set; } 
    }
}
