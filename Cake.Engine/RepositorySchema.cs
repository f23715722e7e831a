using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;

namespace Cake.Engine
{
    /// <summary>
    /// The repository database an engine is created on, loaded from and saved to (MariaDB through the connection
    /// factory's MySQL type, a .lib file through its SQLite type): the version of the engine that wrote it, the engine's
    /// languages, affixes, users (the "users" table the data store's users repository reads) and elements
    /// (RepositorySchema.sql). Every table is made only when missing.
    /// </summary>
    public static class RepositorySchema
    {
        /// <summary>
        /// The version the running engine writes.
        /// </summary>
        public const string Version = CAKEEngine.Commercial_SW_Version;

        /// <summary>
        /// The statements that make the repository's tables (RepositorySchema.sql, embedded), as the connection's
        /// database takes them: on SQLite an AUTO_INCREMENT key is an INTEGER PRIMARY KEY; SQL Server makes a missing
        /// table through OBJECT_ID, its keys IDENTITY, its doubles FLOAT, its texts NVARCHAR(MAX), its blobs
        /// VARBINARY(MAX), its names bracketed.
        /// </summary>
        private static IEnumerable<string> Tables(ICakeConnections connections)
        {
            string schema;
            using (Stream stream = typeof(RepositorySchema).Assembly.GetManifestResourceStream("Cake.Engine.RepositorySchema.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                schema = string.Join("\n", reader.ReadToEnd().Split('\n').Where(line => !line.TrimStart().StartsWith("--")));
            }
            if (IsSQLite(connections))
            {
                schema = schema.Replace("INT NOT NULL AUTO_INCREMENT PRIMARY KEY", "INTEGER PRIMARY KEY");
            }
            else if (IsSqlServer(connections))
            {
                schema = Regex.Replace(schema, @"CREATE TABLE IF NOT EXISTS (\w+)", "IF OBJECT_ID('$1') IS NULL CREATE TABLE $1");
                schema = Regex.Replace(schema.Replace("AUTO_INCREMENT", "IDENTITY(1,1)").Replace("DOUBLE", "FLOAT").Replace(" TEXT ", " NVARCHAR(MAX) ").Replace("LONGBLOB", "VARBINARY(MAX)"), "`(\\w+)`", "[$1]");
            }
            return schema.Split(';').Select(statement => statement.Trim()).Where(statement => statement.Length > 0);
        }

        public static bool IsSqlServer(ICakeConnections connections)
        {
            return connections.ConnectionType == CAKEDBConnectionType.SQL_SERVER || connections.ConnectionType == CAKEDBConnectionType.MSSQL
                || connections.ConnectionType == CAKEDBConnectionType.SqlServer;
        }

        /// <summary>
        /// A column's name quoted as the connection's database takes it.
        /// </summary>
        public static string Quote(ICakeConnections connections, string column)
        {
            return IsSqlServer(connections) ? "[" + column + "]" : "`" + column + "`";
        }

        public static bool IsSQLite(ICakeConnections connections)
        {
            return connections.ConnectionType == CAKEDBConnectionType.SQLite || connections.ConnectionType == CAKEDBConnectionType.SQLITE
                || connections.ConnectionType == CAKEDBConnectionType.Cake_Lib;
        }

        public static bool IsLatest(string dbVersion)
        {
            return string.Equals(dbVersion, Version, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Makes the missing tables (and the engine's columns of a users table made before) and stores the version. False
        /// with the reason in errors when the database refuses.
        /// </summary>
        public static bool Create(ICakeConnections connections, int timeout, ref string errors)
        {
            try
            {
                using (IDbConnection connection = connections.CreateConnection())
                {
                    connection.Open();
                    foreach (string table in Tables(connections))
                    {
                        Execute(connection, timeout, table);
                    }
                    AddUserColumns(connection, timeout);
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
        /// Gives a users table the repository already had (the services' schema makes it with login, password and
        /// administrator only) the columns the engine keeps a user's full name and permission in.
        /// </summary>
        private static void AddUserColumns(IDbConnection connection, int timeout)
        {
            HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (IDbCommand command = Command(connection, timeout, "SELECT * FROM users WHERE 1 = 0"))
            using (IDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    columns.Add(reader.GetName(i));
                }
            }
            if (!columns.Contains("full_name"))
            {
                Execute(connection, timeout, "ALTER TABLE users ADD full_name VARCHAR(255) NULL");
            }
            if (!columns.Contains("permission"))
            {
                Execute(connection, timeout, "ALTER TABLE users ADD permission INT NULL");
            }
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
                if (!TableExists(connections, connection, timeout, "cake_version"))
                {
                    return null;
                }
                using (IDbCommand command = Command(connection, timeout, "SELECT version FROM cake_version"))
                {
                    return command.ExecuteScalar() as string;
                }
            }
        }

        public static bool TableExists(ICakeConnections connections, IDbConnection connection, int timeout, string table)
        {
            using (IDbCommand command = Command(connection, timeout, IsSQLite(connections)
                ? "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @table"
                : IsSqlServer(connections) ? "SELECT COUNT(*) FROM information_schema.tables WHERE table_name = @table"
                : "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = @table", "@table", table))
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

        public static void Execute(IDbConnection connection, IDbTransaction transaction, string sql, params object[] parameters)
        {
            using (IDbCommand command = Command(connection, 0, sql, parameters))
            {
                command.Transaction = transaction;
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
