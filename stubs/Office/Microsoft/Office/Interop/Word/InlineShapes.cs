// Stand-in for Microsoft.Office.Interop.Word.InlineShapes (Office, not served).
namespace Microsoft.Office.Interop.Word
{
    public class InlineShapes
    {
        private readonly Range range;

        internal InlineShapes(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// Embeds an object of the given class at the start of the range: one character in the
        /// text, and for "Excel.Chart" an Excel workbook behind it.
        /// </summary>
        public InlineShape AddOLEObject(object ClassType = null, object FileName = null, object LinkToFile = null,
            object DisplayAsIcon = null, object IconFileName = null, object IconIndex = null, object IconLabel = null,
            object Range = null)
        {
            int position = range.Start;
            range.Document.Insert(position, Document.ShapeMark.ToString());
            return new InlineShape(new Range(range.Document, position, position + 1), ClassType as string);
        }
    }
}
