/*
 * Reads, inserts and renames rows of the COMPANY table through five parameterized commands that
 * the constructor builds once. Each method copies its arguments into a per-command object array
 * and passes that array to the base type's Fill or ExecuteNonQuery. The name and type arrays for
 * the same command go with it. The insert and update methods then run a select to return the
 * stored row: by code after an insert, by ID after an update. The value arrays are fields reused
 * across calls, so each call overwrites the arguments of the one before.
 */
using System.Linq;

namespace User.Stats.DAL.TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    internal class COMPANYDataTableTableAdapters : global::Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter {
        internal const string CODE = "CODE";
        /// <summary>
        /// The single ? is filled from index 0 of SelectFromCompanyCodeValueHolder and declared as
        /// a string by the two arrays below. The query has no ORDER BY, so when several rows share
        /// a code the SQL does not fix which one comes first.
        /// </summary>
        private const string SelectFromCompanyCodeCommandString = @"SELECT [COMPANY].[ID], [COMPANY].[CODE], [COMPANY].[NAME] FROM [COMPANY] WHERE CODE = ?";

        /// <summary>
        /// Created on the first call to GetCompanyRowByCode and kept for later calls; its length
        /// must equal the number of ? placeholders in the command.
        /// </summary>
        private object[] SelectFromCompanyCodeValueHolder;
        private global::System.Data.IDbCommand SelectFromCompanyCodeCommand;
        
        private string[] SelectFromCompanyCodeParametersNames = new string[] {
            "CODE"};
        
        private global::System.Type[] SelectFromCompanyCodeParametersTypes = new global::System.Type[] {
            typeof(string)};
        internal const string NAME = "NAME";
        /// <summary>
        /// Same shape as the code lookup but filtered on NAME, so GetCompanyRowByName returns only
        /// the first matching row when names repeat.
        /// </summary>
        private const string SelectFromCompanyNameCommandString = @"SELECT [COMPANY].[ID], [COMPANY].[CODE], [COMPANY].[NAME] FROM [COMPANY] WHERE NAME = ?";

        private object[] SelectFromCompanyNameValueHolder;
        private global::System.Data.IDbCommand SelectFromCompanyNameCommand;
        
        private string[] SelectFromCompanyNameParametersNames = new string[] {
            "NAME"};
        
        private global::System.Type[] SelectFromCompanyNameParametersTypes = new global::System.Type[] {
            typeof(string)};
        private const string ID = "ID";
        /// <summary>
        /// Serves direct lookups and also UpdateCompanyName, which uses it to return the row it
        /// changed; the key is declared as long to match the iD argument.
        /// </summary>
        private const string SelectFromIDCommandString = @"SELECT [COMPANY].[ID], [COMPANY].[CODE], [COMPANY].[NAME] FROM [COMPANY] WHERE ID = ?";

        private object[] SelectFromIDValueHolder;
        private global::System.Data.IDbCommand SelectFromIDCommand;
        
        private string[] SelectFromIDParametersNames = new string[] {
            "ID"};

        private global::System.Type[] SelectFromIDParametersTypes = new global::System.Type[] {
            typeof(long)};

        /// <summary>
        /// ID is not listed, so the table must assign it; the new key is not read back here, which
        /// is why InsertCompany finds the row again by CODE.
        /// </summary>
        private const string InsertIntoCompanyCommandString = @"INSERT INTO [COMPANY] ([CODE],[NAME]) VALUES (?,?)";
        
        private object[] InsertIntoCompanyValueHolder;
        private global::System.Data.IDbCommand InsertIntoCompanyCommand;
        
        /// <summary>
        /// Binding is positional: CODE pairs with the first ? and NAME with the second, matching
        /// indexes 0 and 1 of InsertIntoCompanyValueHolder.
        /// </summary>
        private string[] InsertIntoCompanyParametersNames = new string[] {
            "CODE",
            "NAME"};
        
        private global::System.Type[] InsertIntoCompanyParametersTypes = new global::System.Type[] {
            typeof(string),
            typeof(string)};

        /// <summary>
        /// Value order follows the SQL, not the method signature: NAME is bound first and ID
        /// second. For example, UpdateCompanyName(7, "X") stores "X" at index 0 and 7 at index 1.
        /// </summary>
        private const string UpdateCompanyNameCommandString = @"UPDATE [COMPANY] SET [NAME] = ? WHERE [ID] = ?";
        
        private object[] UpdateCompanyNameValueHolder;
        private global::System.Data.IDbCommand UpdateCompanyNameCommand;

        private string[] UpdateCompanyNameParametersNames = new string[] {
            "NAME",
            "ID"};

        private global::System.Type[] UpdateCompanyNameParametersTypes = new global::System.Type[] {
            typeof(string),
            typeof(long)};

        internal COMPANYDataTableTableAdapters(Cake.IConnectionFactory.ICakeConnections connectionFactory, global::System.Data.IDbConnection connection) : 
                base(connectionFactory, connection) {
            this.SelectFromIDCommand = this.InitCommand(SelectFromIDCommandString, SelectFromIDParametersNames, SelectFromIDParametersTypes, false);
            this.SelectFromCompanyCodeCommand = this.InitCommand(SelectFromCompanyCodeCommandString, SelectFromCompanyCodeParametersNames, SelectFromCompanyCodeParametersTypes, false);
            this.SelectFromCompanyNameCommand = this.InitCommand(SelectFromCompanyNameCommandString, SelectFromCompanyNameParametersNames, SelectFromCompanyNameParametersTypes, false);
            this.InsertIntoCompanyCommand = this.InitCommand(InsertIntoCompanyCommandString, InsertIntoCompanyParametersNames, InsertIntoCompanyParametersTypes, false);
            this.UpdateCompanyNameCommand = InitCommand(UpdateCompanyNameCommandString, UpdateCompanyNameParametersNames, UpdateCompanyNameParametersTypes, false);
        }

        /// <summary>
        /// Runs the UPDATE, discards the affected-row count, then re-reads the row by ID. If no
        /// company has that ID, nothing changes and the re-read finds no row, so the result is
        /// null.
        /// </summary>
        internal DataSet.COMPANYDataSet.COMPANYRow UpdateCompanyName(long iD, string companyName) {
            if (this.UpdateCompanyNameValueHolder == null)
            {
                this.UpdateCompanyNameValueHolder = new object[2];
            }
            this.UpdateCompanyNameValueHolder[0] = companyName;
            this.UpdateCompanyNameValueHolder[1] = iD;
            ExecuteNonQuery(this.UpdateCompanyNameCommand, this.UpdateCompanyNameParametersNames, this.UpdateCompanyNameParametersTypes, this.UpdateCompanyNameValueHolder);
            return GetCompanyRowByID(iD);
        }

        internal DataSet.COMPANYDataSet.COMPANYRow GetCompanyRowByID(long id) {
            if (this.SelectFromIDValueHolder == null)
            {
                this.SelectFromIDValueHolder = new object[1];
            }
            this.SelectFromIDValueHolder[0] = id;

            // A null table is passed on as a null row by the check below; an empty table also
            // yields null, because FirstOrDefault returns null for a reference-type row.
            DataSet.COMPANYDataSet.COMPANYDataTable dataTable = Fill<DataSet.COMPANYDataSet.COMPANYDataTable>(this.SelectFromIDCommand, this.SelectFromIDParametersNames, this.SelectFromIDParametersTypes, this.SelectFromIDValueHolder);

            if (dataTable == null) {
                return null;
            }

            return dataTable.FirstOrDefault();
        }

        internal DataSet.COMPANYDataSet.COMPANYRow GetCompanyRowByCode(string code) {
            if (this.SelectFromCompanyCodeValueHolder == null)
            {
                this.SelectFromCompanyCodeValueHolder = new object[1];
            }
            this.SelectFromCompanyCodeValueHolder[0] = code;

            DataSet.COMPANYDataSet.COMPANYDataTable dataTable = Fill<DataSet.COMPANYDataSet.COMPANYDataTable>(this.SelectFromCompanyCodeCommand, this.SelectFromCompanyCodeParametersNames, this.SelectFromCompanyCodeParametersTypes, this.SelectFromCompanyCodeValueHolder);

            if (dataTable == null) {
                return null;
            }

            return dataTable.FirstOrDefault();
        }

        internal DataSet.COMPANYDataSet.COMPANYRow GetCompanyRowByName(string name) {
            if (this.SelectFromCompanyNameValueHolder == null)
            {
                this.SelectFromCompanyNameValueHolder = new object[1];
            }
            this.SelectFromCompanyNameValueHolder[0] = name;

            DataSet.COMPANYDataSet.COMPANYDataTable dataTable = Fill<DataSet.COMPANYDataSet.COMPANYDataTable>(this.SelectFromCompanyNameCommand, this.SelectFromCompanyNameParametersNames, this.SelectFromCompanyNameParametersTypes, this.SelectFromCompanyNameValueHolder);

            if (dataTable == null)
            {
                return null;
            }

            return dataTable.FirstOrDefault();
        }

        internal DataSet.COMPANYDataSet.COMPANYRow InsertCompany(string code, string name) {
            if (this.InsertIntoCompanyValueHolder == null)
            {
                this.InsertIntoCompanyValueHolder = new object[2];
            }
            this.InsertIntoCompanyValueHolder[0] = code;
            this.InsertIntoCompanyValueHolder[1] = name;

            // The return value of ExecuteNonQuery is not used. The result comes only from the
            // lookup by code that follows, which may match an earlier row if that code was already
            // present.
            ExecuteNonQuery(this.InsertIntoCompanyCommand, this.InsertIntoCompanyParametersNames, this.InsertIntoCompanyParametersTypes, this.InsertIntoCompanyValueHolder);
            
            return GetCompanyRowByCode(code);
        }

        /// <summary>
        /// Returns all five commands created in the constructor; a command added to this class but
        /// left out of this array is not among those this override hands to the base type.
        /// </summary>
        protected override global::System.Data.IDbCommand[] GetAllCommands()
        {
            return new global::System.Data.IDbCommand[] {
            SelectFromIDCommand,
            SelectFromCompanyNameCommand,
            SelectFromCompanyCodeCommand,
            InsertIntoCompanyCommand,
            UpdateCompanyNameCommand};
        }
    }
}

#pragma warning restore 1591
