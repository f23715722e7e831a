// Stand-in for Microsoft.Office.Interop.Excel.XlFormatConditionType (Office, not served).
namespace Microsoft.Office.Interop.Excel
{
    public enum XlFormatConditionType
    {
        xlCellValue = 1,
        xlExpression = 2
    }
}
