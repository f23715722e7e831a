// Stand-in for Microsoft.Office.Interop.Excel.Workbook (Office, not served): the workbook behind
// an embedded Excel.Chart object.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        public Chart ActiveChart { get; } = new Chart();
    }
}
