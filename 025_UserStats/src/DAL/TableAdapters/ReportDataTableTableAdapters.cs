/*
 * Builds monthly login reports as typed data tables from the YEAR, MONTH, LOGIN, USER, COMPANY and
 * ACTIONS tables. Each query first finds the MONTH row for a given year number and month number.
 * It then takes that month's LOGIN rows and joins them to their users. The per-company and
 * all-users queries also count, per login, the ACTIONS rows whose ACTION is 1. The constructor
 * builds three commands once; two methods bind the year, month and, for one company, its code,
 * then call Fill.
 */
namespace User.Stats.DAL.TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    internal class ReportDataTableTableAdapters : global::Cake.ConnectionFactory.CakeConnectionFactoryBaseTableAdapter {

        internal const string YEAR = "YEAR";
        internal const string MONTH = "MONTH";
        /// <summary>
        /// Sums LOGIN.COUNT per company for the chosen month. The final RIGHT JOIN to COMPANY keeps
        /// companies with no logins that month; their LOGINCount is null rather than zero. It is
        /// bound through MonthlyReportParametersNames: year first, month second.
        /// </summary>
        private const string MonthlyReportCommandString = "SELECT [COMPANY].NAME as COMPANYName, UGP.LOGINCount FROM (SELECT [USER].COMPANY, Sum(L.Count) AS LOGINCount FROM (SELECT [LOGIN].USER, [LOGIN].COUNT FROM [LOGIN] RIGHT JOIN (SELECT [MONTH].ID FROM (SELECT ID FROM [YEAR] WHERE [YEAR].YEAR = ? ) AS Q LEFT JOIN [MONTH] ON ([MONTH].YEAR_ID = Q.ID) WHERE [MONTH].MONTH = ?) AS Q ON ([LOGIN].MONTH = Q.ID))  AS L LEFT JOIN [USER] ON (L.USER = [USER].ID) GROUP BY ([USER].COMPANY)) AS UGP RIGHT JOIN [COMPANY] ON (UGP.COMPANY=[COMPANY].ID)";


        private global::System.Data.IDbCommand MonthlyReportCommand;

        internal const string CODE = "CODE";

        /// <summary>
        /// Produces per-user rows for the company whose CODE is the third parameter; the INNER JOIN
        /// drops users of other companies. IIf turns a missing action count into 0. The ACTIONS
        /// subquery has no date filter of its own; it is narrowed to the month only through the
        /// join on LOGIN.ID, whose values come from that month's LOGIN rows.
        /// </summary>
        private const string MonthlyCompanyReportCommandString = "SELECT [T].USERUserName, [T].LOGINCount, IIf([LOG].CountOfActionForLogin Is Null, 0, [LOG].CountOfActionForLogin) as CountOfActionForLogin FROM\r\n(SELECT [UGP].USERNAME as USERUserName, [UGP].LOGINCount, [UGP].ID FROM \r\n(SELECT [USER].USERNAME, [USER].COMPANY, L.Count AS LOGINCount, L.ID FROM \r\n(SELECT [LOGIN].ID, [LOGIN].USER, [LOGIN].COUNT FROM [LOGIN] RIGHT JOIN (SELECT [MONTH].ID FROM (\r\nSELECT ID FROM [YEAR] WHERE [YEAR].YEAR = ? ) AS Q LEFT JOIN [MONTH] ON ([MONTH].YEAR_ID = Q.ID) WHERE [MONTH].MONTH = ?) AS Q ON ([LOGIN].MONTH = Q.ID))  AS L LEFT JOIN [USER] ON (L.USER = [USER].ID) ) AS UGP INNER JOIN (SELECT * FROM [COMPANY] WHERE CODE = ?) AS R ON (UGP.COMPANY=R.ID)) AS T LEFT JOIN (SELECT LOGIN, Count(ACTIONS.LOGIN) AS CountOfActionForLogin\r\nFROM ACTIONS\r\nWHERE ACTION = 1    \r\nGROUP BY (LOGIN)) AS LOG ON(T.ID = LOG.LOGIN)";
        
        private object[] MonthlyCompanyReportValueHolder;
        private global::System.Data.IDbCommand MonthlyCompanyReportCommand;


        /// <summary>
        /// Same per-user shape across all companies, adding company name and ID plus
        /// FIRSTMONTHLYLOGIN and LASTMONTHLYLOGIN. The INNER JOIN to the whole COMPANY table leaves
        /// out logins whose user has no matching company.
        /// </summary>
        private const string MonthlyUsersReportCommandString = "SELECT [T].USERUserName, [T].COMPANYName, [T].COMPANYId, [T].USERFirstLoginDate, [T].USERLastLoginDate, [T].LOGINCount, IIf([LOG].CountOfActionForLogin Is Null, 0, [LOG].CountOfActionForLogin) as CountOfActionForLogin FROM ((\r\nSELECT [UGP].ID, [UGP].USERNAME as USERUserName, R.Name as COMPANYName,R.ID as COMPANYId, [UGP].FIRSTMONTHLYLOGIN as USERFirstLoginDate, [UGP].LASTMONTHLYLOGIN as USERLastLoginDate, [UGP].LOGINCount as LOGINCount FROM \r\n(SELECT [USER].USERNAME, [USER].COMPANY, L.Count AS LOGINCount, L.FIRSTMONTHLYLOGIN, L.LASTMONTHLYLOGIN, L.ID  FROM \r\n(SELECT [LOGIN].ID, [LOGIN].USER, [LOGIN].COUNT, [LOGIN].FIRSTMONTHLYLOGIN,  [LOGIN].LASTMONTHLYLOGIN FROM [LOGIN] RIGHT JOIN \r\n(SELECT [MONTH].ID FROM (SELECT ID FROM [YEAR] WHERE [YEAR].YEAR = ? ) AS Q LEFT JOIN [MONTH] ON ([MONTH].YEAR_ID = Q.ID) \r\nWHERE [MONTH].MONTH = ?) AS Q ON ([LOGIN].MONTH = Q.ID))  AS L LEFT JOIN [USER] ON (L.USER = [USER].ID) ) AS UGP INNER JOIN (SELECT * FROM [COMPANY]) AS R ON (UGP.COMPANY=R.ID)) AS T LEFT JOIN (SELECT LOGIN, Count(ACTIONS.LOGIN) AS CountOfActionForLogin\r\nFROM ACTIONS\r\nWHERE ACTION = 1    \r\nGROUP BY (LOGIN)) AS LOG ON(T.ID = LOG.LOGIN))";
        
        private object[] MonthlyUsersReportValueHolder;
        private global::System.Data.IDbCommand MonthlyUsersReportCommand;
        
        private string[] MonthlyReportParametersNames = new string[] {
            "YEAR",
            "MONTH"};
        
        private global::System.Type[] MonthlyReportParametersTypes = new global::System.Type[] {
            typeof(long),
            typeof(long)};
        
        /// <summary>
        /// Order must match the placeholders in MonthlyCompanyReportCommandString: YEAR, then
        /// MONTH, then CODE. The company code therefore sits at index 2 of
        /// MonthlyCompanyReportValueHolder.
        /// </summary>
        private string[] MonthlyCompanyReportParametersNames = new string[] {
            "YEAR",
            "MONTH",
            "CODE"};
        
        private global::System.Type[] MonthlyCompanyReportParametersTypes = new global::System.Type[] {
            typeof(long),
            typeof(long),
            typeof(string)};
        
        private string[] MonthlyUsersReportParametersNames = new string[] {
            "YEAR",
            "MONTH"};
        
        private global::System.Type[] MonthlyUsersReportParametersTypes = new global::System.Type[] {
            typeof(long),
            typeof(long)};

        internal ReportDataTableTableAdapters(Cake.IConnectionFactory.ICakeConnections connectionFactory, global::System.Data.IDbConnection connection) : 
                base(connectionFactory, connection) {
            this.MonthlyReportCommand = this.InitCommand(MonthlyReportCommandString, MonthlyReportParametersNames, MonthlyReportParametersTypes, false);
            this.MonthlyCompanyReportCommand = this.InitCommand(MonthlyCompanyReportCommandString, MonthlyCompanyReportParametersNames, MonthlyCompanyReportParametersTypes, false);
            this.MonthlyUsersReportCommand = this.InitCommand(MonthlyUsersReportCommandString, MonthlyUsersReportParametersNames, MonthlyUsersReportParametersTypes, false);
        }

        /// <summary>
        /// Binds the year and month into the reused two-slot array and returns the table from Fill
        /// as it is, with no null check.
        /// </summary>
        internal DataSet.REPORTSDataSet.MonthlyUsersReportDataTableDataTable GetMonthlyUsersReport(long year, Enums.MONTHS month) {
            if ((this.MonthlyUsersReportValueHolder == null))
            {
                this.MonthlyUsersReportValueHolder = new object[2];
            }
            this.MonthlyUsersReportValueHolder[0] = year;
            // The cast sends the enum's underlying number, so each MONTHS value must equal the
            // number stored in MONTH.MONTH for the WHERE clause to match.
            this.MonthlyUsersReportValueHolder[1] = ((long)(month));
            return Fill<DataSet.REPORTSDataSet.MonthlyUsersReportDataTableDataTable>(this.MonthlyUsersReportCommand, this.MonthlyUsersReportParametersNames, this.MonthlyUsersReportParametersTypes, MonthlyUsersReportValueHolder);
        }

        /// <summary>
        /// A code with no COMPANY row yields no report rows, because the code filter is on one side
        /// of an INNER JOIN.
        /// </summary>
        internal DataSet.REPORTSDataSet.MonthlyCompanyReportDataTableDataTable GetMonthlyCompanyReport(long year, Enums.MONTHS month, string companyCode) {
            if ((this.MonthlyCompanyReportValueHolder == null))
            {
                this.MonthlyCompanyReportValueHolder = new object[3];
            }
            this.MonthlyCompanyReportValueHolder[0] = year;
            this.MonthlyCompanyReportValueHolder[1] = ((long)(month));
            this.MonthlyCompanyReportValueHolder[2] = companyCode;
            return Fill<DataSet.REPORTSDataSet.MonthlyCompanyReportDataTableDataTable>(this.MonthlyCompanyReportCommand, this.MonthlyCompanyReportParametersNames, this.MonthlyCompanyReportParametersTypes, this.MonthlyCompanyReportValueHolder);
        }

        /// <summary>
        /// Returns the three commands built in the constructor.
        /// </summary>
        protected override global::System.Data.IDbCommand[] GetAllCommands()
        {
            return new global::System.Data.IDbCommand[] {
            MonthlyReportCommand,
            MonthlyCompanyReportCommand,
            MonthlyUsersReportCommand};
        }
    }
}

#pragma warning restore 1591
