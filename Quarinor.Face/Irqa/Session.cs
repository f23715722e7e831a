using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Irqa
{
    /// <summary>
    /// The IRQA server this machine reaches: its address ("host:port") is read from the QUARINOR_IRQA_SERVER
    /// setting (environment); no address, no IRQA face.
    /// </summary>
    public static class Session
    {
        public const string ServerSetting = "QUARINOR_IRQA_SERVER";
        private const string Administrator = "Admin";

        public static bool IsIrqaFaceInstalled()
        {
            return !string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(ServerSetting));
        }

        /// <summary>
        /// The login IRQA keeps for its administrator, who works in no user group.
        /// </summary>
        public static string AdminLogin()
        {
            return Administrator;
        }

        /// <summary>
        /// The IRQA repositories (data source name and description); empty when the server can't be reached. The
        /// server names only IRQA's own data sources, so all of them and the IRQA ones are the same list.
        /// </summary>
        public static Dictionary<string, string> GetInstalledIrqaDatabases(bool all)
        {
            var databases = new Dictionary<string, string>();
            string host;
            string port;
            if (GetServer(out host, out port))
            {
                foreach (string[] row in RmsServerClient.Get(host, port, Database.Tool, "databases", null, null) ?? new List<string[]>())
                {
                    if (row.Length > 1)
                    {
                        databases[row[0]] = row[1];
                    }
                }
            }

            return databases;
        }

        public static IDatabase GetDatabaseForClient(string dsn, string login, string password, int validationMode, string domain, string validationServer, int irqaVersion)
        {
            return new Database(ConnectionParams.Format(new[]
            {
                new KeyValuePair<string, string>(ConnectionParams.Provider, Database.Tool),
                new KeyValuePair<string, string>(ConnectionParams.Dsn, dsn),
                new KeyValuePair<string, string>(ConnectionParams.ProjectLogin, login),
                new KeyValuePair<string, string>(ConnectionParams.ProjectPassword, password),
                new KeyValuePair<string, string>(ConnectionParams.ProjectValidationMode, validationMode.ToString()),
                new KeyValuePair<string, string>(ConnectionParams.ProjectUserDomain, domain),
                new KeyValuePair<string, string>(ConnectionParams.ProjectUserValidationServer, validationServer),
                new KeyValuePair<string, string>(ConnectionParams.Version, irqaVersion.ToString()),
            }));
        }

        internal static bool GetServer(out string host, out string port)
        {
            string[] address = (Environment.GetEnvironmentVariable(ServerSetting) ?? string.Empty).Split(':');
            host = address.FirstOrDefault();
            port = address.Length > 1 ? address[1] : null;
            return !string.IsNullOrWhiteSpace(host) && !string.IsNullOrWhiteSpace(port);
        }
    }
}
