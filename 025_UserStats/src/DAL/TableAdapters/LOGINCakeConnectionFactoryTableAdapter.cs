/*
 * Reads and writes rows of a LOGIN table that holds a per-user, per-month login count with first
 * and last login dates. The constructor builds four parameterized commands once through the base
 * class. UpdateLogin and InsertLogin each run a non-query and then re-read the affected row, by ID
 * or by user and month, so callers get the stored row back. Each command has parallel name, type
 * and value arrays. The value arrays are allocated on first use and overwritten on every call, so
 * calls on one instance share them.
 */
using System;
using System.Linq;

namespace User.Stats.DAL.TableAdapters
{
    internal class LOGINCakeConnectionFactoryTableAdapter : Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter
    {
        #region Consts
        private const string USER = "USER";
        private const string MONTH = "MONTH";

        /// <summary>
        /// Parameters are positional '?' placeholders, so the names and types arrays below must
        /// list USER then MONTH to match the WHERE clause.
        /// </summary>
        private const string SelectFromLoginCommandString = "SELECT [LOGIN].[ID],  [LOGIN].[USER], [LOGIN].[MONTH], [LOGIN].[COUNT], [LOGIN].[FIRSTMONTHLYLOGIN], [LOGIN].[LASTMONTHLYLOGIN] FROM [LOGIN] WHERE USER = ? AND MONTH = ?";

        private string[] SelectFromLoginParametersNames = new[] { USER, MONTH };

        private Type[] SelectFromLoginParametersTypes = new[] { typeof(System.Int64), typeof(System.Int64) };

        /// <summary>
        /// Allocated on the first call to GetLoginRowByUserIdAndMonthId and reused afterwards.
        /// </summary>
        private object[] SelectFromLoginValueHolder;

        private System.Data.IDbCommand SelectFromLoginCommand;

        private const string ID = "ID";
        private const string SelectFromIDCommandString = "SELECT [LOGIN].[ID],  [LOGIN].[USER], [LOGIN].[MONTH], [LOGIN].[COUNT], [LOGIN].[FIRSTMONTHLYLOGIN], [LOGIN].[LASTMONTHLYLOGIN] FROM [LOGIN] WHERE [LOGIN].ID = ?";

        private string[] SelectFromIDParametersNames = new[] { ID };

        private Type[] SelectFromIDParametersTypes = new[] { typeof(System.Int64) };

        private object[] SelectFromIDValueHolder;

        private System.Data.IDbCommand SelectFromIDCommand;

        private const string LOGINNAME = "LOGINNAME";
        private const string COUNT = "COUNT";
        private const string FIRSTMONTHLYLOGIN = "FIRSTMONTHLYLOGIN";
        private const string LASTMONTHLYLOGIN = "LASTMONTHLYLOGIN";
        /// <summary>
        /// Both monthly login date columns receive the same date on insert.
        /// </summary>
        private const string InsertIntoLoginCommandString = "INSERT INTO [LOGIN] ([USER], [MONTH], [COUNT], [FIRSTMONTHLYLOGIN], [LASTMONTHLYLOGIN]) VALUES (?,?,?,?,?)";

        private string[] InsertIntoLoginParametersNames = new[] { USER, MONTH, COUNT, FIRSTMONTHLYLOGIN, LASTMONTHLYLOGIN };

        private Type[] InsertIntoLoginParametersTypes = new[] { typeof(System.Int64), typeof(System.Int64), typeof(System.Int64), typeof(DateTime), typeof(DateTime) };

        private object[] InsertIntoLoginValueHolder;

        private System.Data.IDbCommand InsertIntoLoginCommand;

        /// <summary>
        /// Binding order is new count, last login date, then the row ID for the WHERE clause;
        /// reordering the names or types arrays without the SQL would put values in the wrong
        /// columns.
        /// </summary>
        private const string UpdateIntoLoginCommandString = "UPDATE [LOGIN] SET [COUNT] = ?, [LASTMONTHLYLOGIN] = ? WHERE [ID] = ?";

        private string[] UpdateIntoLoginParametersNames = new[] { COUNT, LASTMONTHLYLOGIN, ID };

        private Type[] UpdateIntoLoginParametersTypes = new[] { typeof(System.Int64), typeof(DateTime), typeof(System.Int64) };

        private object[] UpdateIntoLoginValueHolder;

        private System.Data.IDbCommand UpdateIntoLoginCommand;
        #endregion


        /// <summary>
        /// All four commands are prepared here before any method runs, and GetAllCommands hands the
        /// same four back to the base class.
        /// </summary>
        internal LOGINCakeConnectionFactoryTableAdapter(Cake.IConnectionFactory.ICakeConnections connectionFactory, System.Data.IDbConnection connection) : base(connectionFactory, connection)
        {
            InsertIntoLoginCommand = InitCommand(InsertIntoLoginCommandString, InsertIntoLoginParametersNames, InsertIntoLoginParametersTypes, false);
            SelectFromLoginCommand = InitCommand(SelectFromLoginCommandString, SelectFromLoginParametersNames, SelectFromLoginParametersTypes, false);
            SelectFromIDCommand = InitCommand(SelectFromIDCommandString, SelectFromIDParametersNames, SelectFromIDParametersTypes, false);
            UpdateIntoLoginCommand = InitCommand(UpdateIntoLoginCommandString, UpdateIntoLoginParametersNames, UpdateIntoLoginParametersTypes, false);
        }

        /// <summary>
        /// Writes nullableCount + 1 as COUNT and dateRegistered as LASTMONTHLYLOGIN for row id,
        /// then returns that row re-read. For example, nullableCount 4 stores COUNT 5. A null count
        /// writes nothing and returns null.
        /// </summary>
        internal DataSet.LOGINDataSet.LOGINRow UpdateLogin(long id, long? nullableCount, DateTime dateRegistered)
        {
            DataSet.LOGINDataSet.LOGINRow result = null;
            if (nullableCount.HasValue)
            {
                if (UpdateIntoLoginValueHolder == null)
                {
                    UpdateIntoLoginValueHolder = new object[3];
                }
                UpdateIntoLoginValueHolder[0] = nullableCount.Value + 1;
                UpdateIntoLoginValueHolder[1] = dateRegistered;
                // The ID goes last because it binds to the WHERE [ID] = ? placeholder.
                UpdateIntoLoginValueHolder[2] = id;
                ExecuteNonQuery(UpdateIntoLoginCommand,
                    UpdateIntoLoginParametersNames,
                    UpdateIntoLoginParametersTypes,
                    UpdateIntoLoginValueHolder);
                // Re-reading returns the values as stored rather than the ones just sent.
                result = GetLoginRowById(id);
            }
            return result;
        }

        /// <summary>
        /// Returns null when Fill yields no table, and FirstOrDefault returns null when no row has
        /// this ID.
        /// </summary>
        private DataSet.LOGINDataSet.LOGINRow GetLoginRowById(long id)
        {
            if (SelectFromIDValueHolder == null)
            {
                SelectFromIDValueHolder = new object[1];
            }
            SelectFromIDValueHolder[0] = id;
            var dataTable = Fill<DataSet.LOGINDataSet.LOGINDataTable>(SelectFromIDCommand, SelectFromIDParametersNames, SelectFromIDParametersTypes, SelectFromIDValueHolder);
            if (dataTable == null)
            {
                return null;
            }
            return dataTable.FirstOrDefault();
        }

        /// <summary>
        /// Inserts a row for the user and month with the given count, using firstLoginDate for both
        /// the first and last monthly login. The row is then looked up by user and month rather
        /// than by a generated ID.
        /// </summary>
        internal DataSet.LOGINDataSet.LOGINRow InsertLogin(long userId, long monthId, int count, DateTime firstLoginDate)
        {
            if (InsertIntoLoginValueHolder == null)
            {
                InsertIntoLoginValueHolder = new object[5];
            }
            InsertIntoLoginValueHolder[0] = userId;
            InsertIntoLoginValueHolder[1] = monthId;
            InsertIntoLoginValueHolder[2] = count;
            InsertIntoLoginValueHolder[3] = firstLoginDate;
            InsertIntoLoginValueHolder[4] = firstLoginDate;
            ExecuteNonQuery(InsertIntoLoginCommand,
                InsertIntoLoginParametersNames,
                InsertIntoLoginParametersTypes,
                InsertIntoLoginValueHolder);
            // If more than one row shares this user and month, the first row the query returns is
            // the one given back.
            return GetLoginRowByUserIdAndMonthId(userId, monthId);
        }

        /// <summary>
        /// Returns the first row matching both user and month, or null when Fill returns no table
        /// or nothing matches.
        /// </summary>
        internal DataSet.LOGINDataSet.LOGINRow GetLoginRowByUserIdAndMonthId(long userId, long monthId)
        {
            if (SelectFromLoginValueHolder == null)
            {
                SelectFromLoginValueHolder = new object[2];
            }
            SelectFromLoginValueHolder[0] = userId;
            SelectFromLoginValueHolder[1] = monthId;

            var dataTable = Fill<DataSet.LOGINDataSet.LOGINDataTable>(SelectFromLoginCommand, SelectFromLoginParametersNames, SelectFromLoginParametersTypes, SelectFromLoginValueHolder);
            if (dataTable == null)
            {
                return null;
            }
            return dataTable.FirstOrDefault();
        }

        /// <summary>
        /// Returns exactly the four commands created in the constructor, for the base class to
        /// handle.
        /// </summary>
        protected override System.Data.IDbCommand[] GetAllCommands()
        {
            return new System.Data.IDbCommand[] { SelectFromIDCommand, SelectFromLoginCommand, InsertIntoLoginCommand, UpdateIntoLoginCommand };
        }
    }
}
