// Stand-in for Microsoft.Office.Interop.Word.ContentControls (Office, not served): the content
// controls of a document or of a range.
using System.Collections;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class ContentControls : IEnumerable
    {
        private readonly Document document;
        private readonly Range range;

        internal ContentControls(Document document, Range range)
        {
            this.document = document;
            this.range = range;
        }

        public int Count
        {
            get { return document.ControlsWithin(range).Count(); }
        }

        /// <summary>
        /// Adds a control around the range (the selection for the whole document's collection).
        /// </summary>
        public ContentControl Add(WdContentControlType Type = WdContentControlType.wdContentControlRichText)
        {
            Range target = range ?? document.Selection.Range;
            return document.AddControl(Type, target.Start, target.End);
        }

        public IEnumerator GetEnumerator()
        {
            return document.ControlsWithin(range).ToList().GetEnumerator();
        }
    }
}
