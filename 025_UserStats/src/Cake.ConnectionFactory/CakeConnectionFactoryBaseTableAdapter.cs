/*
 * Gives each derived adapter a fixed set of reusable commands that share one connection, and the
 * two ways to run them. A derived constructor builds each command once with InitCommand.
 * GetAllCommands hands them back, so the Connection setter, SetCommandTimeout and
 * SetCommandTransaction can change every command at once. Each call writes its argument values
 * into the command's parameters by position, then either runs the command for an affected-row
 * count (ExecuteNonQuery) or reads its rows into a new typed table (Fill). Commands and their
 * parameter objects persist between calls, so a parameter keeps its last value until a later call
 * overwrites it.
 */
using Cake.IConnectionFactory;
using System;
using System.Data;
using System.Globalization;

namespace Cake.ConnectionFactory
{
    /// <summary>
    /// Base of the table adapters: commands made once on the factory's connection, whose
    /// parameters are bound by position to the "?" placeholders of their SQL.
    /// </summary>
    internal abstract class CakeConnectionFactoryBaseTableAdapter
    {
        /// <summary>
        /// Read only by InitCommand, and only when no connection is set, to open a fresh connection
        /// for the command being made.
        /// </summary>
        private readonly ICakeConnections _connectionFactory;
        /// <summary>
        /// May be null at construction; in that case each command InitCommand makes gets its own
        /// connection from the factory.
        /// </summary>
        private IDbConnection _connection;

        protected CakeConnectionFactoryBaseTableAdapter(ICakeConnections connectionFactory, IDbConnection connection)
        {
            _connectionFactory = connectionFactory;
            _connection = connection;
        }

        /// <summary>
        /// Setting this also points every existing command at the new connection, so later runs all
        /// go through it rather than through the connections they were made with.
        /// </summary>
        internal IDbConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;

                // Null entries are skipped, because this may run before a derived constructor has
                // made all its commands.
                foreach (IDbCommand command in GetAllCommands())
                {
                    if (command != null)
                    {
                        command.Connection = value;
                    }
                }
            }
        }

        /// <summary>
        /// Must return every command the adapter holds, because the setters below reach only the
        /// commands listed here; entries may be null.
        /// </summary>
        protected abstract IDbCommand[] GetAllCommands();

        /// <summary>
        /// The same timeout, in seconds, goes to every command.
        /// </summary>
        internal void SetCommandTimeout(int timeout)
        {
            foreach (IDbCommand command in GetAllCommands())
            {
                if (command != null)
                {
                    command.CommandTimeout = timeout;
                }
            }
        }

        /// <summary>
        /// Every command joins the same transaction, so an insert and the select that reads it back
        /// both run inside it.
        /// </summary>
        internal void SetCommandTransaction(IDbTransaction transaction)
        {
            foreach (IDbCommand command in GetAllCommands())
            {
                if (command != null)
                {
                    command.Transaction = transaction;
                }
            }
        }

        /// <summary>
        /// A command on the current connection with one parameter per name, of the type at the
        /// same index.
        /// </summary>
        protected IDbCommand InitCommand(string commandText, string[] parametersNames, Type[] parametersTypes, bool isStoredProcedure)
        {
            // With no shared connection, each command gets a connection of its own, and commands
            // made this way share nothing until the Connection setter is used.
            IDbCommand command = _connection != null ? _connection.CreateCommand() : _connectionFactory.CreateConnection().CreateCommand();
            command.CommandText = commandText;
            command.CommandType = isStoredProcedure ? CommandType.StoredProcedure : CommandType.Text;

            // The names and types arrays are read by the same index, so they must be the same
            // length and follow the order of the placeholders.
            for (int i = 0; i < parametersNames.Length; i++)
            {
                IDbDataParameter parameter = command.CreateParameter();
                // The name only goes to SourceColumn; values are later matched to parameters by
                // index in SetValues, not by name.
                parameter.SourceColumn = parametersNames[i];
                parameter.DbType = ToDbType(parametersTypes[i]);
                command.Parameters.Add(parameter);
            }

            return command;
        }

        /// <summary>
        /// Returns the provider's count of affected rows, after values[i] has gone into the i-th
        /// parameter.
        /// </summary>
        protected int ExecuteNonQuery(IDbCommand command, string[] parametersNames, Type[] parametersTypes, object[] values)
        {
            SetValues(command, parametersTypes, values);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the query and fills a new table with its rows; columns the table lacks are left out.
        /// </summary>
        protected T Fill<T>(IDbCommand command, string[] parametersNames, Type[] parametersTypes, object[] values) where T : DataTable, new()
        {
            // Values are bound before the reader opens, and the reader is disposed before the
            // table is returned, so the same command can be run again at once.
            SetValues(command, parametersTypes, values);
            T table = new T();

            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    DataRow row = table.NewRow();

                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Matched by the result column's name; DataColumnCollection lookups ignore
                        // case, and a result column with no match is read and then dropped.
                        DataColumn column = table.Columns[reader.GetName(i)];
                        object value = reader.GetValue(i);

                        if (column != null)
                        {
                            // Nulls become DBNull. Other values are converted to the column's type
                            // with the invariant culture, e.g. an Int32 5 from the provider
                            // becomes the Int64 5 of a long column. A value that can't be
                            // converted throws.
                            row[column] = value == null || value is DBNull ? DBNull.Value : Convert.ChangeType(value, column.DataType, CultureInfo.InvariantCulture);
                        }
                    }

                    // Table columns the result lacks stay DBNull in the added row.
                    table.Rows.Add(row);
                }
            }

            // Marks every row Unchanged, so the returned table holds no pending inserts.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Copies the values by position into the parameters and turns a null into DBNull.Value. If
        /// the array is shorter than the parameter list, the later parameters keep their earlier
        /// values.
        /// </summary>
        private static void SetValues(IDbCommand command, Type[] parametersTypes, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                ((IDbDataParameter)command.Parameters[i]).Value = values[i] ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Only these four CLR types get their own DbType; any other, such as decimal, is typed as
        /// DbType.String.
        /// </summary>
        private static DbType ToDbType(Type type)
        {
            if (type == typeof(long)) return DbType.Int64;
            if (type == typeof(int)) return DbType.Int32;
            if (type == typeof(DateTime)) return DbType.DateTime;
            if (type == typeof(bool)) return DbType.Boolean;
            return DbType.String;
        }
    }
}
