// Stand-in for Microsoft.Office.Interop.Word.Borders (Office, not served): formatting is only kept.
namespace Microsoft.Office.Interop.Word
{
    public class Borders
    {
        public WdLineStyle InsideLineStyle { get; set; }

        public WdLineStyle OutsideLineStyle { get; set; }
    }
}
