using System;
using System.IO;
using System.Net.Sockets;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Asks the Quarinor server whether it grants a policy to a user.
    /// </summary>
    public static partial class LicenseChecker
    {
        /// <summary>
        /// The server answers "OK" and true/false, or refuses with a reason; granted is false when it
        /// refuses or can't be reached, and reason tells why.
        /// </summary>
        public static bool CheckPolicy(string server, int port, string user, string policy, out bool granted, out string reason)
        {
            granted = false;
            reason = string.Empty;
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (!client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds))
                    {
                        reason = "The Quarinor server can't be reached.";
                        return false;
                    }

                    using (NetworkStream stream = client.GetStream())
                    using (StreamWriter writer = new StreamWriter(stream) { AutoFlush = true })
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        writer.WriteLine("POLICY " + policy + " " + user);
                        string answer = reader.ReadLine();
                        if (answer != "OK")
                        {
                            reason = answer ?? "The Quarinor server refused the policy check.";
                            return false;
                        }
                        granted = bool.Parse(reader.ReadLine());
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                reason = e.Message;
                return false;
            }
        }
    }
}
