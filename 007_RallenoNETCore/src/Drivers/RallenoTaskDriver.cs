/*
 * Connect opens one connection that every command of the driver uses until Disconnect. Table names
 * pass through Table before being spliced into the SQL, while the methods that build SQL send
 * values as parameters through AddParameter; rows come back through Read's name-based mapping.
 * GetTasksPendingToProcess takes tasks and SetTask(KUri) records them, the pair a crawler thread
 * calls per address, while the other Set methods insert new tasks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Cake.IConnectionFactory;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.DataModel;

namespace Ralleno.NET.Core.Drivers
{
    /// <summary>
    /// Task driver over the task tables of a MySQL (MariaDB) database: one table per task type
    /// (URI type), named as the type, with the columns of IRallenoTask. A task is pending while
    /// its ProcessDate is null; taking it sets ProcessDate, recording it sets Success and Error.
    /// </summary>
    public class RallenoTaskDriver : IRallenoTaskDriver
    {
        /// <summary>
        /// Must name RallenoTask properties, since Read maps each selected column to the property
        /// of the same name, ignoring case.
        /// </summary>
        private const string Columns = "`Id`, `Uri`, `LocalFile`, `Success`, `Error`, `ProcessDate`, `CreationDate`, `CommunicationProtocol`, `DocId`, `IsClustering`";
        /// <summary>
        /// Word characters only: "web_tasks" passes, while "web-tasks" or a name with a backtick is
        /// rejected before it reaches the SQL.
        /// </summary>
        private static readonly Regex tableName = new Regex(@"^\w+$");
        /// <summary>
        /// Static, so every driver in the process takes tasks one at a time; in the database, FOR
        /// UPDATE locks the selected rows for the length of the transaction.
        /// </summary>
        private static readonly object takeMutex = new object();

        private readonly ICakeConnections connections;
        private readonly List<string> taskTypes;
        /// <summary>
        /// Null until Connect and after Disconnect; CreateCommand refuses to run without it.
        /// </summary>
        private IDbConnection connection;

        /// <param name="connections">the task database</param>
        /// <param name="taskTypes">the task tables ExistsTask looks in</param>
        public RallenoTaskDriver(ICakeConnections connections, IEnumerable<string> taskTypes)
        {
            this.connections = connections;
            // Only ExistsTask reads this list; ToList keeps a copy taken at construction.
            this.taskTypes = taskTypes.ToList();
        }

        public void Connect()
        {
            connection = connections.CreateConnection();
            connection.Open();
        }

        public void Disconnect()
        {
            // Calling Disconnect again, or before Connect, does nothing.
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        /// <summary>
        /// Runs the text as given, with no parameters and no transaction, and maps each row to a T
        /// by column name through Read.
        /// </summary>
        public List<T> SetQuery<T>(string command)
        {
            using (IDbCommand dbCommand = CreateCommand(command))
            {
                return Read<T>(dbCommand);
            }
        }

        public bool SetTask(string taskType, RallenoTask task)
        {
            // Inserts outside any transaction, using the task's own DocId; SetInternalTask passes
            // a different one.
            return Insert(taskType, task, task.DocId, null);
        }

        /// <summary>
        /// Records the result of a processed address: Success and Failure set Success, Error and
        /// ProcessDate; DeleteJustThis deletes the task; DeleteAll deletes every task of its Uri.
        /// </summary>
        public bool SetTask(KUri uri)
        {
            string table = Table(uri.TaskType);
            IDbCommand command;

            // Every result other than the two deletes counts as processed: Success stores true,
            // Failure and anything else store false, and ProcessDate moves from the take time to
            // now.
            switch (uri.Result)
            {
                case ProcessResult.DeleteJustThis:
                    command = CreateCommand($"DELETE FROM `{table}` WHERE `Id` = @id");
                    AddParameter(command, "@id", uri.Task.Id);
                    break;

                case ProcessResult.DeleteAll:
                    // Removes every row with this Uri in the table, not just the taken one, so
                    // several rows may go.
                    command = CreateCommand($"DELETE FROM `{table}` WHERE `Uri` = @uri");
                    AddParameter(command, "@uri", uri.Task.Uri);
                    break;

                default:
                    uri.Task.Success = uri.Result == ProcessResult.Success;
                    uri.Task.ProcessDate = DateTime.Now;
                    command = CreateCommand($"UPDATE `{table}` SET `Success` = @success, `Error` = @error, `ProcessDate` = @processDate WHERE `Id` = @id");
                    AddParameter(command, "@success", uri.Task.Success);
                    AddParameter(command, "@error", uri.Task.Error);
                    AddParameter(command, "@processDate", uri.Task.ProcessDate);
                    AddParameter(command, "@id", uri.Task.Id);
                    break;
            }

            using (command)
            {
                // True when any row changed; false when the row was already gone, e.g. after
                // another DeleteAll of its Uri.
                return command.ExecuteNonQuery() > 0;
            }
        }

        public bool SetTasks(string taskType, List<RallenoTask> task)
        {
            // SetTask comes before && so every task is still inserted after a failure, and the
            // result is true only if all inserts succeeded. E.g. results true, false, true fold to
            // true, false, false. Rows stored before a failure stay, unlike in SetTasksBulk, and
            // an empty list gives true.
            return task.Aggregate(true, (stored, each) => SetTask(taskType, each) && stored);
        }

        /// <summary>
        /// Stores all the tasks in one transaction: all or none.
        /// </summary>
        public bool SetTasksBulk(string taskType, List<RallenoTask> tasks)
        {
            // Needs Connect first. The inserts share this transaction; an exception leaves the
            // using without Commit, so the transaction is disposed uncommitted. An empty list
            // commits nothing and returns true.
            using (IDbTransaction transaction = connection.BeginTransaction())
            {
                foreach (RallenoTask task in tasks)
                {
                    if (!Insert(taskType, task, task.DocId, transaction))
                    {
                        transaction.Rollback();
                        return false;
                    }
                }

                transaction.Commit();
                return true;
            }
        }

        /// <summary>
        /// Stores the task unless its table already holds a task of the same Uri.
        /// </summary>
        public bool SetUniqueTask(string taskType, RallenoTask task)
        {
            using (IDbCommand command = CreateCommand($"SELECT COUNT(*) FROM `{Table(taskType)}` WHERE `Uri` = @uri"))
            {
                AddParameter(command, "@uri", task.Uri);
                // A matching Uri returns false without inserting; otherwise the insert goes
                // through SetTask.
                if (Convert.ToInt64(command.ExecuteScalar()) > 0)
                {
                    return false;
                }
            }

            return SetTask(taskType, task);
        }

        /// <summary>
        /// True when a task table of this driver holds a task of this protocol and local file.
        /// </summary>
        public bool ExistsTask(string communicationProtocol, string localFile)
        {
            // Tables are queried in the order given at construction, and the first hit ends the
            // search; with no task types the answer is false.
            foreach (string taskType in taskTypes)
            {
                using (IDbCommand command = CreateCommand($"SELECT COUNT(*) FROM `{Table(taskType)}` WHERE `CommunicationProtocol` = @protocol AND `LocalFile` = @localFile"))
                {
                    AddParameter(command, "@protocol", communicationProtocol);
                    AddParameter(command, "@localFile", localFile);
                    if (Convert.ToInt64(command.ExecuteScalar()) > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool SetInternalTask(string taskType, RallenoTask task, long docId)
        {
            // Like SetTask, but with the docId given here; task.DocId itself is left unchanged.
            return Insert(taskType, task, docId, null);
        }

        /// <summary>
        /// Takes up to maxTasks pending tasks, oldest first, and marks them taken (ProcessDate),
        /// so no other thread or crawler takes them too.
        /// </summary>
        public List<KUri> GetTasksPendingToProcess(string tableName, int maxTasks)
        {
            string table = Table(tableName);
            List<RallenoTask> tasks;

            // Select and marking run in one transaction under the static lock, so this process
            // does not hand out a row twice.
            lock (takeMutex)
            {
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    using (IDbCommand select = CreateCommand($"SELECT {Columns} FROM `{table}` WHERE `ProcessDate` IS NULL ORDER BY `Id` LIMIT @maxTasks FOR UPDATE", transaction))
                    {
                        AddParameter(select, "@maxTasks", maxTasks);
                        tasks = Read<RallenoTask>(select);
                    }

                    // One timestamp serves the whole batch and is also copied to the in-memory
                    // tasks, so the KUris match the rows. A taken task that is never recorded
                    // keeps its ProcessDate and a null Success, and is not offered again.
                    DateTime taken = DateTime.Now;
                    foreach (RallenoTask task in tasks)
                    {
                        using (IDbCommand update = CreateCommand($"UPDATE `{table}` SET `ProcessDate` = @processDate WHERE `Id` = @id", transaction))
                        {
                            AddParameter(update, "@processDate", taken);
                            AddParameter(update, "@id", task.Id);
                            update.ExecuteNonQuery();
                        }
                        task.ProcessDate = taken;
                    }

                    transaction.Commit();
                }
            }

            // TaskType keeps the name as passed, so SetTask(KUri) returns the result to this same
            // table.
            return tasks.Select(task => new KUri { Task = task, TaskType = tableName }).ToList();
        }

        private bool Insert(string taskType, RallenoTask task, long docId, IDbTransaction transaction)
        {
            // Id is not inserted, so the database supplies it, and task.Id is not updated with the
            // new value.
            using (IDbCommand command = CreateCommand($"INSERT INTO `{Table(taskType)}` (`Uri`, `LocalFile`, `Success`, `Error`, `ProcessDate`, `CreationDate`, `CommunicationProtocol`, `DocId`, `IsClustering`) " +
                "VALUES (@uri, @localFile, @success, @error, @processDate, @creationDate, @protocol, @docId, @isClustering)", transaction))
            {
                AddParameter(command, "@uri", task.Uri);
                AddParameter(command, "@localFile", task.LocalFile);
                AddParameter(command, "@success", task.Success);
                AddParameter(command, "@error", task.Error);
                AddParameter(command, "@processDate", task.ProcessDate);
                // An unset CreationDate (the DateTime default) becomes the insert time.
                AddParameter(command, "@creationDate", task.CreationDate == default(DateTime) ? DateTime.Now : task.CreationDate);
                AddParameter(command, "@protocol", task.CommunicationProtocol);
                AddParameter(command, "@docId", docId);
                AddParameter(command, "@isClustering", task.IsClustering);
                // True only when exactly one row was inserted.
                return command.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>
        /// Table names can't be parameters: only word characters pass.
        /// </summary>
        private static string Table(string taskType)
        {
            if (taskType == null || !tableName.IsMatch(taskType))
            {
                // Throws ArgumentException, so a bad name fails before any SQL runs.
                throw new ArgumentException($"\"{taskType}\" is not a valid task table name.");
            }

            return taskType;
        }

        private IDbCommand CreateCommand(string sql, IDbTransaction transaction = null)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("The task driver is not connected.");
            }

            IDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            return command;
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A C# null is sent as SQL NULL via DBNull.Value.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// One T per row, its properties filled from the columns of the same name.
        /// </summary>
        private static List<T> Read<T>(IDbCommand command)
        {
            List<T> rows = new List<T>();

            using (IDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // T needs a public parameterless constructor for Activator.CreateInstance.
                    T row = Activator.CreateInstance<T>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        // Columns without a writable property of that name (ignoring case) are
                        // skipped, and NULL columns leave the property at its default.
                        if (property != null && property.CanWrite && !reader.IsDBNull(i))
                        {
                            // ChangeType cannot target Nullable<T>, so a bool? property converts
                            // to bool; a column read as Int32 into DocId becomes Int64 this way.
                            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            property.SetValue(row, Convert.ChangeType(reader.GetValue(i), type));
                        }
                    }
                    rows.Add(row);
                }
            }

            return rows;
        }
    }
}
