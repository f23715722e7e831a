// Stand-in for Microsoft.Office.Interop.Excel.AppEvents_WorkbookOpenEventHandler (Office, not served).
namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
}
