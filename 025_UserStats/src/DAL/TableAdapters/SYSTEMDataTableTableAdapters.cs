using System;
using System.Linq;

namespace User.Stats.DAL.TableAdapters
{
    /// <summary>
    /// Table adapter for the SYSTEM table: ciphered key and value pairs, among them the database
    /// version.
    /// </summary>
    internal class SYSTEMDataTableTableAdapters : global::Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter
    {
        private const string KEY = "KEY";
        private const string VALUE = "VALUE";

        private const string SelectFromKeyCommandString = @"SELECT [SYSTEM].[ID], [SYSTEM].[KEY], [SYSTEM].[VALUE] FROM [SYSTEM] WHERE [KEY] = ?";

        private object[] SelectFromKeyValueHolder;
        private global::System.Data.IDbCommand SelectFromKeyCommand;
        private string[] SelectFromKeyParametersNames = new string[] { KEY };
        private global::System.Type[] SelectFromKeyParametersTypes = new global::System.Type[] { typeof(string) };

        private const string UpdateValueByKeyCommandString = @"UPDATE [SYSTEM] SET [VALUE] = ? WHERE [KEY] = ?";

        private object[] UpdateValueByKeyValueHolder;
        private global::System.Data.IDbCommand UpdateValueByKeyCommand;
        private string[] UpdateValueByKeyParametersNames = new string[] { VALUE, KEY };
        private global::System.Type[] UpdateValueByKeyParametersTypes = new global::System.Type[] { typeof(string), typeof(string) };

        /// <summary>
        /// The ACTIONS table that version Two adds: one row per registered action of a login row.
        /// </summary>
        private const string SelectFromActionsCommandString = @"SELECT COUNT(*) FROM [ACTIONS]";
        private const string CreateActionsTableCommandString = @"CREATE TABLE [ACTIONS] ([ID] INTEGER PRIMARY KEY, [LOGIN] INTEGER, [ACTION] INTEGER, [ACTIONDATE] DATETIME)";

        private global::System.Data.IDbCommand SelectFromActionsCommand;
        private global::System.Data.IDbCommand CreateActionsTableCommand;

        internal SYSTEMDataTableTableAdapters(Cake.IConnectionFactory.ICakeConnections connectionFactory, global::System.Data.IDbConnection connection) :
                base(connectionFactory, connection)
        {
            this.SelectFromKeyCommand = this.InitCommand(SelectFromKeyCommandString, SelectFromKeyParametersNames, SelectFromKeyParametersTypes, false);
            this.UpdateValueByKeyCommand = this.InitCommand(UpdateValueByKeyCommandString, UpdateValueByKeyParametersNames, UpdateValueByKeyParametersTypes, false);
            this.SelectFromActionsCommand = this.InitCommand(SelectFromActionsCommandString, new string[0], new Type[0], false);
            this.CreateActionsTableCommand = this.InitCommand(CreateActionsTableCommandString, new string[0], new Type[0], false);
        }

        /// <summary>
        /// Null when no row has that key.
        /// </summary>
        internal DataSet.SYSTEMDataSet.SYSTEMRow GetRowByKey(string key)
        {
            if (this.SelectFromKeyValueHolder == null)
            {
                this.SelectFromKeyValueHolder = new object[1];
            }
            this.SelectFromKeyValueHolder[0] = key;

            DataSet.SYSTEMDataSet.SYSTEMDataTable dataTable = Fill<DataSet.SYSTEMDataSet.SYSTEMDataTable>(this.SelectFromKeyCommand, this.SelectFromKeyParametersNames, this.SelectFromKeyParametersTypes, this.SelectFromKeyValueHolder);

            return dataTable == null ? null : dataTable.FirstOrDefault();
        }

        internal bool UpdateValueByKey(string key, string value)
        {
            if (this.UpdateValueByKeyValueHolder == null)
            {
                this.UpdateValueByKeyValueHolder = new object[2];
            }
            this.UpdateValueByKeyValueHolder[0] = value;
            this.UpdateValueByKeyValueHolder[1] = key;

            return ExecuteNonQuery(this.UpdateValueByKeyCommand, this.UpdateValueByKeyParametersNames, this.UpdateValueByKeyParametersTypes, this.UpdateValueByKeyValueHolder) > 0;
        }

        /// <summary>
        /// True when the ACTIONS table is there, already or after creating it.
        /// </summary>
        internal bool CreateQUARINORReportsTableIfNeeded()
        {
            try
            {
                this.SelectFromActionsCommand.ExecuteScalar();
                return true;
            }
            catch (Exception)
            {
                this.CreateActionsTableCommand.ExecuteNonQuery();
            }

            this.SelectFromActionsCommand.ExecuteScalar();
            return true;
        }

        protected override global::System.Data.IDbCommand[] GetAllCommands()
        {
            return new global::System.Data.IDbCommand[] {
            SelectFromKeyCommand,
            UpdateValueByKeyCommand,
            SelectFromActionsCommand,
            CreateActionsTableCommand};
        }
    }
}
