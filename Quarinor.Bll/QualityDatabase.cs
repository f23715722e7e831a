/*
 * A thin ADO.NET layer that every repository shares. Each call without a transaction opens its own
 * connection from the connection source and disposes it afterwards. Calls with a transaction run
 * on the transaction's connection and leave it open. CreateCommand binds arguments by position as
 * @p0, @p1 and so on, and Load copies reader rows into a DataTable by column name.
 */
using Cake.IConnectionFactory;
using System;
using System.Data;

namespace Quarinor.Bll
{
    /// <summary>
    /// Runs the repositories' SQL on the quality database, with parameters named @p0, @p1, ...
    /// in the order given.
    /// </summary>
    internal partial class QualityDatabase
    {
        /// <summary>
        /// Supplies a new connection for every call without a transaction.
        /// </summary>
        private readonly ICakeConnections _connections;

        internal QualityDatabase(ICakeConnections connections)
        {
            _connections = connections;
        }

        /// <summary>
        /// Null when no connection source was given.
        /// </summary>
        internal string User => _connections?.User;

        /// <summary>
        /// Returns the number of affected rows. The connection is opened and disposed within this
        /// one call.
        /// </summary>
        internal int Execute(string sql, params object[] parameters)
        {
            using (IDbConnection connection = Open())
            using (IDbCommand command = CreateCommand(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        internal object Scalar(string sql, params object[] parameters)
        {
            using (IDbConnection connection = Open())
            using (IDbCommand command = CreateCommand(connection, sql, parameters))
            {
                object value = command.ExecuteScalar();
                // A database NULL becomes null. ExecuteScalar gives null when there are no rows,
                // so both cases reach callers as null.
                return value == DBNull.Value ? null : value;
            }
        }

        internal int? ScalarInt(string sql, params object[] parameters)
        {
            object value = Scalar(sql, parameters);
            // Convert.ToInt32 turns numeric types such as a 64-bit insert id into int; values
            // beyond the int range throw.
            return value == null ? (int?)null : Convert.ToInt32(value);
        }

        /// <summary>
        /// As ScalarInt, inside the caller's transaction when one is given.
        /// </summary>
        internal int? ScalarInt(IDbTransaction transaction, string sql, params object[] parameters)
        {
            // Without a transaction this falls back to a call on its own connection.
            if (transaction == null)
            {
                return ScalarInt(sql, parameters);
            }
            // The transaction's connection is used and not disposed, because it belongs to the
            // caller.
            using (IDbCommand command = CreateCommand(transaction.Connection, sql, parameters))
            {
                command.Transaction = transaction;
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Fills a (typed) table with the rows of a query; an empty table takes the query's columns,
        /// otherwise columns the table lacks are skipped and
        /// values are converted to the table's column types.
        /// </summary>
        internal T Fill<T>(T table, string sql, params object[] parameters) where T : DataTable
        {
            return Fill(null, table, sql, parameters);
        }

        /// <summary>
        /// As Fill, inside the caller's transaction when one is given.
        /// </summary>
        internal T Fill<T>(IDbTransaction transaction, T table, string sql, params object[] parameters) where T : DataTable
        {
            // A connection is opened here only when there is no transaction, and only that one is
            // disposed in finally.
            IDbConnection connection = transaction != null ? transaction.Connection : Open();
            try
            {
                using (IDbCommand command = CreateCommand(connection, sql, parameters))
                {
                    // Null when there is no transaction, which leaves the command outside any
                    // transaction.
                    command.Transaction = transaction;
                    Load(table, command);
                }
            }
            finally
            {
                if (transaction == null)
                {
                    connection.Dispose();
                }
            }
            return table;
        }

        private static void Load(DataTable table, IDbCommand command)
        {
            using (IDataReader reader = command.ExecuteReader())
            {
                // An empty, untyped table takes the reader's column names and types, so the
                // columns follow the query.
                if (table.Columns.Count == 0)
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    }
                }
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Columns are matched by name. Reader fields the table lacks are skipped,
                        // and table columns the query lacks stay at their defaults.
                        DataColumn column = table.Columns[reader.GetName(i)];
                        if (column != null)
                        {
                            object value = reader.GetValue(i);
                            // Values are converted to the column's type, for example a stored
                            // integer into a bool column; NULL stays DBNull.
                            row[column] = value == null || value == DBNull.Value ? DBNull.Value : Convert.ChangeType(value, column.DataType);
                        }
                    }
                    table.Rows.Add(row);
                }
            }
            // The loaded rows are marked Unchanged, so they do not look like pending inserts.
            table.AcceptChanges();
        }

        private IDbConnection Open()
        {
            IDbConnection connection = _connections.CreateConnection();
            connection.Open();
            return connection;
        }

        private static IDbCommand CreateCommand(IDbConnection connection, string sql, object[] parameters)
        {
            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                // Arguments bind by position: the first becomes @p0, the second @p1, and so on. A
                // null argument is sent as DBNull.
                parameter.ParameterName = "@p" + i;
                parameter.Value = parameters[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
