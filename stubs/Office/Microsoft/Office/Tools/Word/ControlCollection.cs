// Stand-in for Microsoft.Office.Tools.Word.ControlCollection (VSTO, not served): adds content
// controls to a document.
using Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Tools.Word
{
    public class ControlCollection
    {
        private readonly Microsoft.Office.Interop.Word.Document document;

        internal ControlCollection(Microsoft.Office.Interop.Word.Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// A rich text control around the range.
        /// </summary>
        public RichTextContentControl AddRichTextContentControl(Range range, string name)
        {
            return new RichTextContentControl(document.AddControl(WdContentControlType.wdContentControlRichText, range.Start, range.End), name);
        }

        /// <summary>
        /// A control of the given type around the current selection.
        /// </summary>
        public ContentControl AddContentControl(string name, WdContentControlType type)
        {
            Selection selection = document.Selection;
            return new ContentControl(document.AddControl(type, selection.Start, selection.End), name);
        }
    }
}
