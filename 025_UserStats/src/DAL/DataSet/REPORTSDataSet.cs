using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (MonthlyUsersReportDataTable, MonthlyCompanyReportDataTable).
    /// </summary>
    public partial class REPORTSDataSet : global::System.Data.DataSet
    {
        public REPORTSDataSet()
        {
            DataSetName = "REPORTSDataSet";
            Tables.Add(new MonthlyUsersReportDataTableDataTable());
            Tables.Add(new MonthlyCompanyReportDataTableDataTable());
        }
    }
}
