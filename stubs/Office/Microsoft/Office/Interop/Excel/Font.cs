// Stand-in for Microsoft.Office.Interop.Excel.Font (Office, not served).
namespace Microsoft.Office.Interop.Excel
{
    public class Font
    {
        public dynamic Color { get; set; }
    }
}
