/*
 * Records one action against a login row and reads the stored row back. The constructor prepares
 * an insert and a select that take the same three values in the same order, so InsertAction fills
 * one array and passes it to both. The select orders by ID, newest first, so the row just written
 * is read back even when older identical rows exist. Both commands go through the base class, so a
 * connection, timeout or transaction set there applies to both.
 */
using System;
using System.Linq;

namespace User.Stats.DAL.TableAdapters
{
    /// <summary>
    /// Table adapter for the ACTIONS table: the actions (such as a Quarinor report) registered
    /// against a login row.
    /// </summary>
    internal class ACTIONSCakeConnectionFactoryTableAdapter : Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter
    {
        private const string LOGIN = "LOGIN";
        private const string ACTION = "ACTION";
        private const string ACTIONDATE = "ACTIONDATE";

        private const string InsertIntoActionsCommandString = "INSERT INTO [ACTIONS] ([LOGIN], [ACTION], [ACTIONDATE]) VALUES (?,?,?)";

        /// <summary>
        /// Made on first use and then reused; every call overwrites all three slots before either
        /// command runs.
        /// </summary>
        private object[] InsertIntoActionsValueHolder;
        private System.Data.IDbCommand InsertIntoActionsCommand;
        private string[] InsertIntoActionsParametersNames = new[] { LOGIN, ACTION, ACTIONDATE };
        private Type[] InsertIntoActionsParametersTypes = new[] { typeof(long), typeof(long), typeof(DateTime) };

        /// <summary>
        /// The newest row of a login, action and date, to read back what the insert stored.
        /// </summary>
        private const string SelectFromActionsCommandString = "SELECT [ACTIONS].[ID], [ACTIONS].[LOGIN], [ACTIONS].[ACTION], [ACTIONS].[ACTIONDATE] FROM [ACTIONS] WHERE [LOGIN] = ? AND [ACTION] = ? AND [ACTIONDATE] = ? ORDER BY [ACTIONS].[ID] DESC";

        private System.Data.IDbCommand SelectFromActionsCommand;

        internal ACTIONSCakeConnectionFactoryTableAdapter(Cake.IConnectionFactory.ICakeConnections connectionFactory, System.Data.IDbConnection connection) : base(connectionFactory, connection)
        {
            InsertIntoActionsCommand = InitCommand(InsertIntoActionsCommandString, InsertIntoActionsParametersNames, InsertIntoActionsParametersTypes, false);
            // Reuses the insert's names and types because the WHERE clause lists login, action and
            // date in the same order as the insert's VALUES.
            SelectFromActionsCommand = InitCommand(SelectFromActionsCommandString, InsertIntoActionsParametersNames, InsertIntoActionsParametersTypes, false);
        }

        /// <summary>
        /// Null when the login row has no id or the row can't be read back.
        /// </summary>
        internal DataSet.ACTIONSDataSet.ACTIONSRow InsertAction(DataSet.LOGINDataSet.LOGINRow loginRow, Enums.ACTIONS action, DateTime dateRegistered)
        {
            // Returns before anything is written when there is no login row or it has no id.
            if (loginRow == null || loginRow.NullableId == null)
            {
                return null;
            }

            if (InsertIntoActionsValueHolder == null)
            {
                InsertIntoActionsValueHolder = new object[3];
            }
            // For a login id of 7 and an action whose value is 2, the array becomes {7L, 2L,
            // dateRegistered}; the enum goes in as long to match the Int64 parameter.
            InsertIntoActionsValueHolder[0] = loginRow.NullableId.Value;
            InsertIntoActionsValueHolder[1] = (long)action;
            InsertIntoActionsValueHolder[2] = dateRegistered;
            ExecuteNonQuery(InsertIntoActionsCommand, InsertIntoActionsParametersNames, InsertIntoActionsParametersTypes, InsertIntoActionsValueHolder);

            // The select binds the same array, so it matches the row just inserted. With
            // duplicates, the DESC order makes FirstOrDefault take the one with the largest ID,
            // and an empty result gives null.
            var dataTable = Fill<DataSet.ACTIONSDataSet.ACTIONSDataTable>(SelectFromActionsCommand, InsertIntoActionsParametersNames, InsertIntoActionsParametersTypes, InsertIntoActionsValueHolder);
            return dataTable == null ? null : dataTable.FirstOrDefault();
        }

        protected override System.Data.IDbCommand[] GetAllCommands()
        {
            // Lists both commands, so connection, timeout and transaction changes reach them.
            return new System.Data.IDbCommand[] { InsertIntoActionsCommand, SelectFromActionsCommand };
        }
    }
}
