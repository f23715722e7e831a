/*
 * Finds, reads and adds rows of the MONTH table, each tied to a YEAR row and a month number. The
 * constructor prepares three commands on the shared connection: a select by year row and month, a
 * select by id, and an insert. Each method fills its own reusable value array in placeholder order
 * and runs its command through the base class. InsertMonthRow chains the insert to the
 * year-and-month select, because the insert gives back only a row count. Every getter returns the
 * first row read, or null when none matches.
 */
using System.Linq;

namespace User.Stats.DAL.TableAdapters
{
    /// <summary>
    /// Table adapter for the MONTH table: one row per year row and calendar month.
    /// </summary>
    internal class MONTHDataTableTableAdapters : global::Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter
    {
        private const string YEAR_ID = "YEAR_ID";
        private const string MONTH = "MONTH";
        private const string ID = "ID";

        /// <summary>
        /// The placeholders take the year row id first, then the month number, matching the order
        /// of SelectFromYearIdAndMonthParametersNames.
        /// </summary>
        private const string SelectFromYearIdAndMonthCommandString = @"SELECT [MONTH].[ID], [MONTH].[YEAR_ID], [MONTH].[MONTH] FROM [MONTH] WHERE [YEAR_ID] = ? AND [MONTH] = ?";

        /// <summary>
        /// Each command has its own value array, so one call's values never overwrite another
        /// command's.
        /// </summary>
        private object[] SelectFromYearIdAndMonthValueHolder;
        private global::System.Data.IDbCommand SelectFromYearIdAndMonthCommand;
        private string[] SelectFromYearIdAndMonthParametersNames = new string[] { YEAR_ID, MONTH };
        private global::System.Type[] SelectFromYearIdAndMonthParametersTypes = new global::System.Type[] { typeof(long), typeof(long) };

        /// <summary>
        /// The lookup by primary key; the ID column's name is the only parameter.
        /// </summary>
        private const string SelectFromIDCommandString = @"SELECT [MONTH].[ID], [MONTH].[YEAR_ID], [MONTH].[MONTH] FROM [MONTH] WHERE [ID] = ?";

        private object[] SelectFromIDValueHolder;
        private global::System.Data.IDbCommand SelectFromIDCommand;
        private string[] SelectFromIDParametersNames = new string[] { ID };
        private global::System.Type[] SelectFromIDParametersTypes = new global::System.Type[] { typeof(long) };

        /// <summary>
        /// Writes only YEAR_ID and MONTH; ID is not supplied, and GetMonthRowByYearIdAndMonth is
        /// what finds the new row afterwards.
        /// </summary>
        private const string InsertIntoMonthCommandString = @"INSERT INTO [MONTH] ([YEAR_ID], [MONTH]) VALUES (?,?)";

        private object[] InsertIntoMonthValueHolder;
        private global::System.Data.IDbCommand InsertIntoMonthCommand;
        private string[] InsertIntoMonthParametersNames = new string[] { YEAR_ID, MONTH };
        private global::System.Type[] InsertIntoMonthParametersTypes = new global::System.Type[] { typeof(long), typeof(long) };

        internal MONTHDataTableTableAdapters(Cake.IConnectionFactory.ICakeConnections connectionFactory, global::System.Data.IDbConnection connection) :
                base(connectionFactory, connection)
        {
            // All three commands are made here, before any method can run them, and GetAllCommands
            // returns them so base setters reach each one.
            this.SelectFromYearIdAndMonthCommand = this.InitCommand(SelectFromYearIdAndMonthCommandString, SelectFromYearIdAndMonthParametersNames, SelectFromYearIdAndMonthParametersTypes, false);
            this.SelectFromIDCommand = this.InitCommand(SelectFromIDCommandString, SelectFromIDParametersNames, SelectFromIDParametersTypes, false);
            this.InsertIntoMonthCommand = this.InitCommand(InsertIntoMonthCommandString, InsertIntoMonthParametersNames, InsertIntoMonthParametersTypes, false);
        }

        /// <summary>
        /// Null when the year row has no row for that month.
        /// </summary>
        internal DataSet.MONTHDataSet.MONTHRow GetMonthRowByYearIdAndMonth(long yearId, Enums.MONTHS month)
        {
            // Made on first use and then reused; both slots are overwritten on every call.
            if (this.SelectFromYearIdAndMonthValueHolder == null)
            {
                this.SelectFromYearIdAndMonthValueHolder = new object[2];
            }
            this.SelectFromYearIdAndMonthValueHolder[0] = yearId;
            // The enum is stored as its long number to match the Int64 parameter; e.g. a month
            // whose value is 4 goes in as 4L.
            this.SelectFromYearIdAndMonthValueHolder[1] = (long)month;

            DataSet.MONTHDataSet.MONTHDataTable dataTable = Fill<DataSet.MONTHDataSet.MONTHDataTable>(this.SelectFromYearIdAndMonthCommand, this.SelectFromYearIdAndMonthParametersNames, this.SelectFromYearIdAndMonthParametersTypes, this.SelectFromYearIdAndMonthValueHolder);

            // The query has no ORDER BY, so if several rows share a year row and month,
            // FirstOrDefault takes whichever one the database returns first.
            return dataTable == null ? null : dataTable.FirstOrDefault();
        }

        /// <summary>
        /// Returns null when no row has that id; otherwise the first row read.
        /// </summary>
        internal DataSet.MONTHDataSet.MONTHRow GetMonthRowById(long id)
        {
            if (this.SelectFromIDValueHolder == null)
            {
                this.SelectFromIDValueHolder = new object[1];
            }
            // The single slot holds the id, bound to the only placeholder.
            this.SelectFromIDValueHolder[0] = id;

            DataSet.MONTHDataSet.MONTHDataTable dataTable = Fill<DataSet.MONTHDataSet.MONTHDataTable>(this.SelectFromIDCommand, this.SelectFromIDParametersNames, this.SelectFromIDParametersTypes, this.SelectFromIDValueHolder);

            return dataTable == null ? null : dataTable.FirstOrDefault();
        }

        /// <summary>
        /// The insert returns no id, so the row is read back by year row and month.
        /// </summary>
        internal DataSet.MONTHDataSet.MONTHRow InsertMonthRow(long yearId, Enums.MONTHS month)
        {
            if (this.InsertIntoMonthValueHolder == null)
            {
                this.InsertIntoMonthValueHolder = new object[2];
            }
            this.InsertIntoMonthValueHolder[0] = yearId;
            this.InsertIntoMonthValueHolder[1] = (long)month;
            // The returned row count is not checked; the select that follows decides what is
            // returned.
            ExecuteNonQuery(this.InsertIntoMonthCommand, this.InsertIntoMonthParametersNames, this.InsertIntoMonthParametersTypes, this.InsertIntoMonthValueHolder);

            // Reads back by the values just inserted. If an earlier row already had the same year
            // row and month, that earlier row may come back instead of the new one.
            return GetMonthRowByYearIdAndMonth(yearId, month);
        }

        protected override global::System.Data.IDbCommand[] GetAllCommands()
        {
            // Lists all three commands so that connection, timeout and transaction changes reach
            // each of them.
            return new global::System.Data.IDbCommand[] {
            SelectFromYearIdAndMonthCommand,
            SelectFromIDCommand,
            InsertIntoMonthCommand};
        }
    }
}
