// Stand-in for Microsoft.Office.Interop.Excel.XlChartType (Office, not served).
namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType
    {
        xlLine = 4,
        xlPie = 5,
        xlBarClustered = 57,
        xlBarStacked = 58
    }
}
