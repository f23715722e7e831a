// Stand-in for Microsoft.Office.Tools.Word.Document (VSTO, not served): the VSTO view of a Word
// document, through which add-ins add content controls.
using System;

namespace Microsoft.Office.Tools.Word
{
    public class Document : IDisposable
    {
        private readonly Microsoft.Office.Interop.Word.Document document;

        internal Document(Microsoft.Office.Interop.Word.Document document)
        {
            this.document = document;
            Controls = new ControlCollection(document);
        }

        public ControlCollection Controls { get; }

        public Microsoft.Office.Interop.Word.Tables Tables
        {
            get { return document.Tables; }
        }

        public Microsoft.Office.Interop.Word.Range Range(ref object Start, ref object End)
        {
            return document.Range(ref Start, ref End);
        }

        public Microsoft.Office.Interop.Word.Range Range(object Start = null, object End = null)
        {
            return document.Range(ref Start, ref End);
        }

        public void Dispose()
        {
        }
    }
}
