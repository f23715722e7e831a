// Stand-in for Microsoft.Office.Interop.Excel.Interior (Office, not served): a cell's fill.
namespace Microsoft.Office.Interop.Excel
{
    public class Interior
    {
        public dynamic Color { get; set; }
    }
}
