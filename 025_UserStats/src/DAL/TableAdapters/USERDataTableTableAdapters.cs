/*
 * Finds, inserts and renames rows of the USER table. Within a company, a user is identified by the
 * pair of company ID and user code. The constructor builds four parameterized commands. Each
 * method fills a reused per-command object array in placeholder order and hands it to the base
 * type's Fill or ExecuteNonQuery. InsertUser and UpdateUserName then return the stored row through
 * a select: by company and code after an insert, by ID after an update.
 */
using System.Linq;

namespace User.Stats.DAL.TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    internal class USERDataTableTableAdapters : global::Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter {
        private const string COMPANY = "COMPANY";
        private const string CODE = "CODE";
        /// <summary>
        /// The company ID binds the first ? and the code the second. A code is matched only within
        /// one company, so the same code under two companies selects two different users.
        /// </summary>
        private const string SelectFromUserCommandString = @"SELECT [USER].[ID],  [USER].[CODE], [USER].[USERNAME], [USER].[COMPANY] FROM [USER] WHERE COMPANY = ? AND CODE = ?";

        private object[] SelectFromUserValueHolder;
        private global::System.Data.IDbCommand SelectFromUserCommand;
        
        /// <summary>
        /// Built from the constants, so the names line up with COMPANY = ? and CODE = ? in that
        /// order.
        /// </summary>
        private string[] SelectFromUserParametersNames = new string[] {
            COMPANY,
            CODE};

        private global::System.Type[] SelectFromUserParametersTypes = new global::System.Type[] {
            typeof(long),
            typeof(string)};
        private const string ID = "ID";
        private const string SelectFromIDCommandString = @"SELECT [USER].[ID],  [USER].[CODE], [USER].[USERNAME], [USER].[COMPANY] FROM [USER] WHERE [USER].ID = ?";

        private object[] SelectFromIDValueHolder;
        private global::System.Data.IDbCommand SelectFromIDCommand;

        private string[] SelectFromIDParametersNames = new string[] {
            "ID"};

        private global::System.Type[] SelectFromIDParametersTypes = new global::System.Type[] {
            typeof(long)};
        private const string USERNAME = "USERNAME";
        /// <summary>
        /// ID is not listed, so the table must supply it; InsertUser recovers the new row through
        /// GetUserRowByCompanyIdAndUserCode.
        /// </summary>
        private const string InsertIntoUserCommandString = @"INSERT INTO [USER] ([COMPANY], [CODE], [USERNAME]) VALUES (?,?,?)";
        
        private object[] InsertIntoUserValueHolder;
        private global::System.Data.IDbCommand InsertIntoUserCommand;
        
        private string[] InsertIntoUserParametersNames = new string[] {
            COMPANY,
            CODE,
            USERNAME};
        
        private global::System.Type[] InsertIntoUserParametersTypes = new global::System.Type[] {
            typeof(long),
            typeof(string),
            typeof(string)};

        /// <summary>
        /// USERNAME is bound first and the key second, matching UpdateUserNameParametersNames and
        /// indexes 0 and 1 of UpdateUserNameValueHolder.
        /// </summary>
        private const string UpdateUserNameCommandString = @"UPDATE [USER] SET [USERNAME] = ? WHERE [ID] = ?";
        
        private object[] UpdateUserNameValueHolder;
        private global::System.Data.IDbCommand UpdateUserNameCommand;

        private string[] UpdateUserNameParametersNames = new string[] {
            USERNAME,
            ID};

        private global::System.Type[] UpdateUserNameParametersTypes = new global::System.Type[] {
            typeof(string),
            typeof(long)};

        internal USERDataTableTableAdapters(Cake.IConnectionFactory.ICakeConnections connectionFactory, global::System.Data.IDbConnection connection) : 
                base(connectionFactory, connection) {
            this.InsertIntoUserCommand = this.InitCommand(InsertIntoUserCommandString, InsertIntoUserParametersNames, InsertIntoUserParametersTypes, false);
            this.SelectFromIDCommand = this.InitCommand(SelectFromIDCommandString, SelectFromIDParametersNames, SelectFromIDParametersTypes, false);
            this.SelectFromUserCommand = this.InitCommand(SelectFromUserCommandString, SelectFromUserParametersNames, SelectFromUserParametersTypes, false);
            this.UpdateUserNameCommand = this.InitCommand(UpdateUserNameCommandString, UpdateUserNameParametersNames, UpdateUserNameParametersTypes, false);
        }

        /// <summary>
        /// Inside this method the parameter ID hides the ID constant, so ID here is the long key;
        /// the names array still holds the string constant. After the UPDATE, the row is re-read by
        /// key, and an ID with no row gives null.
        /// </summary>
        internal DataSet.USERDataSet.USERRow UpdateUserName(long ID, string userName) {
            if (this.UpdateUserNameValueHolder == null)
            {
                this.UpdateUserNameValueHolder = new object[2];
            }
            this.UpdateUserNameValueHolder[0] = userName;
            this.UpdateUserNameValueHolder[1] = ID;
            ExecuteNonQuery(this.UpdateUserNameCommand, this.UpdateUserNameParametersNames, this.UpdateUserNameParametersTypes, this.UpdateUserNameValueHolder);
            return this.GetUserById(ID);
        }

        /// <summary>
        /// Only UpdateUserName calls this. It returns null when Fill returns null and also when no
        /// row has the key, since FirstOrDefault yields null on an empty table.
        /// </summary>
        private DataSet.USERDataSet.USERRow GetUserById(long iD) {
            if (this.SelectFromIDValueHolder == null)
            {
                this.SelectFromIDValueHolder = new object[1];
            }
            this.SelectFromIDValueHolder[0] = iD;
            DataSet.USERDataSet.USERDataTable dataTable = Fill<DataSet.USERDataSet.USERDataTable>(this.SelectFromIDCommand, this.SelectFromIDParametersNames, this.SelectFromIDParametersTypes, this.SelectFromIDValueHolder);
 
            if (dataTable == null)
            {
                return null;
            }

            return dataTable.FirstOrDefault();
        }

        protected override global::System.Data.IDbCommand[] GetAllCommands() {
            return new global::System.Data.IDbCommand[] {
            SelectFromIDCommand,
            SelectFromUserCommand,
            InsertIntoUserCommand,
            UpdateUserNameCommand};
        }

        /// <summary>
        /// The returned row comes from the follow-up select, not from the insert itself. If a user
        /// with this company and code already existed, the select may return that row instead of
        /// the new one, because the query has no ORDER BY.
        /// </summary>
        internal  DataSet.USERDataSet.USERRow InsertUser(long companyId, string userCode, string userName) {
            if ((this.InsertIntoUserValueHolder == null))
            {
            this.InsertIntoUserValueHolder = new object[3];
            }
            this.InsertIntoUserValueHolder[0] = companyId;
            this.InsertIntoUserValueHolder[1] =userCode;
            this.InsertIntoUserValueHolder[2] = userName;
            ExecuteNonQuery(this.InsertIntoUserCommand, this.InsertIntoUserParametersNames, this.InsertIntoUserParametersTypes, this.InsertIntoUserValueHolder);

            return GetUserRowByCompanyIdAndUserCode(companyId, userCode);
        }

        /// <summary>
        /// Returns null both when Fill returns null and when no user matches. With duplicate
        /// company and code pairs, it returns whichever row Fill placed first.
        /// </summary>
        internal DataSet.USERDataSet.USERRow GetUserRowByCompanyIdAndUserCode(long companyId, string userCode)
        {
            if (this.SelectFromUserValueHolder == null)
            {
                this.SelectFromUserValueHolder = new object[2];
            }

            this.SelectFromUserValueHolder[0] = companyId;
            this.SelectFromUserValueHolder[1] = userCode;

            DataSet.USERDataSet.USERDataTable dataTable = Fill<DataSet.USERDataSet.USERDataTable>(this.SelectFromUserCommand, this.SelectFromUserParametersNames, this.SelectFromUserParametersTypes, this.SelectFromUserValueHolder);

            if (dataTable == null)
            {
                return null;
            }

            return dataTable.FirstOrDefault();
        }
    }
}

#pragma warning restore 1591
