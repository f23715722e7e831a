/*
 * Fetches the repository connections from a server over a line-based TCP exchange and fills a
 * typed table with them. The caller's table is replaced only after every record has been read.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace Quarinor.Licensing
{
    public static partial class LicenseChecker
    {
        /// <summary>
        /// Asks the server for every repository connection it hands out: "OK", their count, then for each its
        /// id, name and the lines GetConnectionById reads. False when it refuses or can't be reached.
        /// </summary>
        public static bool GetConnections(string server, int port, ref Server.RqsConnectionsDataSet.RqsConnectionsDataTable connections)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // Returns false when the connection is not made within
                    // ConnectTimeoutMilliseconds; the client is disposed on the way out.
                    if (!client.ConnectAsync(server, port).Wait(ConnectTimeoutMilliseconds))
                    {
                        return false;
                    }
                    // AutoFlush on the writer sends each command line at once, so the server has
                    // the request before the reader waits for its answer.
                    using (NetworkStream stream = client.GetStream())
                    using (StreamWriter writer = new StreamWriter(stream) { AutoFlush = true })
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        writer.WriteLine("CONNECTIONS");
                        // Any other first line, including null from a closed connection, means the
                        // request was refused.
                        if (reader.ReadLine() != "OK")
                        {
                            return false;
                        }
                        Server.RqsConnectionsDataSet.RqsConnectionsDataTable table = new Server.RqsConnectionsDataSet.RqsConnectionsDataTable();
                        // Each record takes eleven lines in fixed order. The type line is an
                        // integer cast to the enum, and the authentication line must parse as a
                        // bool.
                        int count = int.Parse(reader.ReadLine());
                        for (int i = 0; i < count; i++)
                        {
                            Server.RqsConnectionsDataSet.RqsConnectionsRow row = (Server.RqsConnectionsDataSet.RqsConnectionsRow)table.NewRow();
                            row.Id = int.Parse(reader.ReadLine());
                            row.ConnectionName = reader.ReadLine();
                            row.DbType = (Cake.ConnectionFactory.Enums.CAKEDBConnectionType)int.Parse(reader.ReadLine());
                            row.DbServer = reader.ReadLine();
                            row.DbName = reader.ReadLine();
                            row.DbUser = reader.ReadLine();
                            row.DbPassword = reader.ReadLine();
                            row.UseWindowsAuthentication = bool.Parse(reader.ReadLine());
                            row.SecurityInformation = reader.ReadLine();
                            row.IndexerConfigurationId = int.Parse(reader.ReadLine());
                            row.RetrievalConfigurationId = int.Parse(reader.ReadLine());
                            table.Rows.Add(row);
                        }
                        // Assigned only after all rows are read, so on any failure the caller
                        // keeps its earlier table.
                        connections = table;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                // A malformed or cut-short reply throws while parsing and, like a network failure,
                // ends in false.
                return false;
            }
        }
    }
}
