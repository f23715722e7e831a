// Stand-in for Microsoft.Office.Interop.Excel._Worksheet (Office, not served): what a sheet offers.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        string Name { get; set; }

        Range Cells { get; }

        Range Columns { get; }

        Range Rows { get; }
    }
}
