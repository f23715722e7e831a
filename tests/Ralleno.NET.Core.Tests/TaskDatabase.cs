/*
 * Builds and queries the MySQL test databases over connections from the ICakeConnections factory.
 * Create drops and recreates a database with its task tables. Execute and Rows each open their own
 * connection for one command and close it afterwards, and both pass their values to Command, which
 * binds them as positional parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.IConnectionFactory;

namespace Ralleno.NET.Core.Tests
{
    /// <summary>
    /// A test database on the local MariaDB, with task tables made the way example.sql makes them.
    /// </summary>
    internal static class TaskDatabase
    {
        public const string Host = "127.0.0.1";
        public const string User = "ralleno";
        public const string Password = "ralleno";

        public static ICakeConnections Connections(string dataBase)
        {
            string error = string.Empty;
            return Factory.CreateFactory(CAKEDBConnectionType.MySQL, Host, dataBase, User, Password, false, string.Empty, ref error);
        }

        /// <summary>
        /// Makes (again) the database with empty task tables.
        /// </summary>
        public static void Create(string dataBase, params string[] tables)
        {
            // The drop and the create run as one command text, so a database left from an earlier
            // run is replaced with an empty one.
            Execute(string.Empty, $"DROP DATABASE IF EXISTS `{dataBase}`; CREATE DATABASE `{dataBase}`");
            foreach (string table in tables)
            {
                // A NULL Success marks a pending task. DocId and IsClustering default to 0 when an
                // insert leaves them out.
                Execute(dataBase, $"CREATE TABLE `{table}` (`Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Uri` VARCHAR(2048) NOT NULL, `LocalFile` VARCHAR(2048) NULL, " +
                    "`Success` TINYINT(1) NULL, `Error` TEXT NULL, `ProcessDate` DATETIME NULL, `CreationDate` DATETIME NOT NULL, `CommunicationProtocol` VARCHAR(32) NULL, " +
                    "`DocId` BIGINT NOT NULL DEFAULT 0, `IsClustering` BIGINT NOT NULL DEFAULT 0)");
            }
        }

        public static void Execute(string dataBase, string sql, params object[] values)
        {
            using (IDbConnection connection = Connections(dataBase).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = Command(connection, sql, values))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The rows of a query, each as column name to value (DBNull as null).
        /// </summary>
        public static List<Dictionary<string, object>> Rows(string dataBase, string sql, params object[] values)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (IDbConnection connection = Connections(dataBase).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = Command(connection, sql, values))
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Column names are the keys, so a query returning two columns with the
                            // same name keeps only the later value.
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        private static IDbCommand Command(IDbConnection connection, string sql, object[] values)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Values bind by position as @p0, @p1 and so on, and the SQL must use these names. For
            // example, Execute(db, "... VALUES (@p0, NOW())", uri) binds uri as @p0. A null value
            // is sent as DBNull.Value.
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
