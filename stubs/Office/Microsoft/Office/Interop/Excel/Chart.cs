// Stand-in for Microsoft.Office.Interop.Excel.Chart (Office, not served): the chart of an
// embedded Excel.Chart object.
namespace Microsoft.Office.Interop.Excel
{
    public class Chart
    {
        public XlChartType ChartType { get; set; } = XlChartType.xlBarClustered;
    }
}
