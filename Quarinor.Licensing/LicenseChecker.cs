using System;
using System.IO;
using System.Net.Sockets;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Talks to the SES (Quarinor) server.
    /// </summary>
    public static class LicenseChecker
    {
        private const int ConnectTimeoutMilliseconds = 3000;

        /// <summary>
        /// True when the server accepts a connection on its port.
        /// </summary>
        public static bool IsQuarinorServerRunning(string server, int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    return client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the server for the parameters of the repository database with the given id. The
        /// server answers "OK" and one parameter per line, or refuses; false when it refuses or
        /// can't be reached.
        /// </summary>
        public static bool GetRqsParametersById(string server, int port, ref RqsParameters rqsParameters, int databaseId)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (!client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds))
                    {
                        return false;
                    }

                    using (NetworkStream stream = client.GetStream())
                    using (StreamWriter writer = new StreamWriter(stream) { AutoFlush = true })
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        writer.WriteLine("RQSPARAMETERS " + databaseId);
                        if (reader.ReadLine() != "OK")
                        {
                            return false;
                        }

                        RqsParameters parameters = new RqsParameters
                        {
                            FlexLmLicenseSource = reader.ReadLine(),
                            RqsDbType = (Server.QuarinorDbType)int.Parse(reader.ReadLine()),
                            RqsDbServer = reader.ReadLine(),
                            RqsDbName = reader.ReadLine(),
                            RqsDbUser = reader.ReadLine(),
                            RqsDbPassword = reader.ReadLine(),
                            RqsDbUseWindowsAuthentication = bool.Parse(reader.ReadLine()),
                            IndexingConfigurationId = int.Parse(reader.ReadLine()),
                            RetrievalConfigurationId = int.Parse(reader.ReadLine())
                        };
                        rqsParameters = parameters;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
