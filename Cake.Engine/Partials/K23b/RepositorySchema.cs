using System;
using System.Data;
using Cake.IConnectionFactory;

namespace Cake.Engine
{
    /// <summary>
    /// The repository database an engine is created on, loaded from and saved to (plainest form, MariaDB/MySQL through
    /// the connection factory): the version of the engine that wrote it, the engine's languages and affixes, and the
    /// users (the "users" table the data store's users repository reads). Every table is made only when missing.
    /// </summary>
    public static class RepositorySchema
    {
        /// <summary>
        /// The version the running engine writes.
        /// </summary>
        public const string Version = CAKEEngine.Commercial_SW_Version;

        private static readonly string[] Tables =
        {
            "CREATE TABLE IF NOT EXISTS cake_version (version VARCHAR(32) NOT NULL)",
            "CREATE TABLE IF NOT EXISTS cake_languages (jc INT NOT NULL PRIMARY KEY, name VARCHAR(100) NOT NULL)",
            "CREATE TABLE IF NOT EXISTS cake_affixes (internal_code INT NOT NULL PRIMARY KEY, language_jc INT NOT NULL, item VARCHAR(64) NOT NULL, type CHAR(1) NOT NULL)",
            "CREATE TABLE IF NOT EXISTS users (internal_code INT NOT NULL AUTO_INCREMENT PRIMARY KEY, name VARCHAR(128) NOT NULL UNIQUE, password VARCHAR(512) NOT NULL, is_admin TINYINT NOT NULL DEFAULT 0, security_profile_id INT NULL)"
        };

        public static bool IsLatest(string dbVersion)
        {
            return string.Equals(dbVersion, Version, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Makes the missing tables and stores the version. False with the reason in errors when the database refuses.
        /// </summary>
        public static bool Create(ICakeConnections connections, int timeout, ref string errors)
        {
            try
            {
                using (IDbConnection connection = connections.CreateConnection())
                {
                    connection.Open();
                    foreach (string table in Tables)
                    {
                        Execute(connection, timeout, table);
                    }
                }
            }
            catch (Exception ex)
            {
                errors = ex.Message;
                return false;
            }

            return WriteVersion(connections, timeout, ref errors);
        }

        /// <summary>
        /// Stores the running engine's version as the repository's only version row.
        /// </summary>
        public static bool WriteVersion(ICakeConnections connections, int timeout, ref string errors)
        {
            try
            {
                using (IDbConnection connection = connections.CreateConnection())
                {
                    connection.Open();
                    Execute(connection, timeout, "DELETE FROM cake_version");
                    Execute(connection, timeout, "INSERT INTO cake_version (version) VALUES (@version)", "@version", Version);
                }
                return true;
            }
            catch (Exception ex)
            {
                errors = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The version stored in the repository; null when it has none (an empty database).
        /// </summary>
        public static string ReadVersion(ICakeConnections connections, int timeout)
        {
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                if (!TableExists(connection, timeout, "cake_version"))
                {
                    return null;
                }
                using (IDbCommand command = Command(connection, timeout, "SELECT version FROM cake_version"))
                {
                    return command.ExecuteScalar() as string;
                }
            }
        }

        public static bool TableExists(IDbConnection connection, int timeout, string table)
        {
            using (IDbCommand command = Command(connection, timeout, "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = @table", "@table", table))
            {
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        public static void Execute(IDbConnection connection, int timeout, string sql, params object[] parameters)
        {
            using (IDbCommand command = Command(connection, timeout, sql, parameters))
            {
                command.ExecuteNonQuery();
            }
        }

        public static IDbCommand Command(IDbConnection connection, int timeout, string sql, params object[] parameters)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            if (timeout > 0)
            {
                command.CommandTimeout = timeout;
            }
            for (int i = 0; i + 1 < parameters.Length; i += 2)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)parameters[i];
                parameter.Value = parameters[i + 1] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
