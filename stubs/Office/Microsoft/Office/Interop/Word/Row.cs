// Stand-in for Microsoft.Office.Interop.Word.Row (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public class Row
    {
        internal Row(int index)
        {
            Index = index;
            Cells = new Cells(this);
        }

        public int Index { get; }

        public Cells Cells { get; }

        internal Range EndMark { get; set; }
    }
}
