// Stand-in for Microsoft.Office.Interop.Word.Range (Office, not served): a span of character
// positions in a document, kept up to date while the document changes.
namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal int StartValue;
        internal int EndValue;

        internal Range(Document document, int start, int end)
        {
            Document = document;
            StartValue = start;
            EndValue = end < start ? start : end;
            document.Track(this);
        }

        public Document Document { get; }

        public Application Application
        {
            get { return Document.Application; }
        }

        public int Start
        {
            get { return StartValue; }
            set { StartValue = value; }
        }

        public int End
        {
            get { return EndValue; }
            set { EndValue = value; }
        }

        /// <summary>
        /// The characters of the range without the marks around content controls. Setting it
        /// replaces them; the range then covers the new text.
        /// </summary>
        public string Text
        {
            get
            {
                return Document.GetText(Start, End).Replace(Document.ControlStartMark.ToString(), string.Empty)
                    .Replace(Document.ControlEndMark.ToString(), string.Empty);
            }
            set
            {
                Document.Delete(Start, End);
                Document.Insert(Start, value ?? string.Empty);
            }
        }

        public int Bold { get; set; }

        public Font Font { get; } = new Font();

        public Shading Shading { get; } = new Shading();

        public Paragraphs Paragraphs { get; } = new Paragraphs();

        /// <summary>
        /// The content controls that lie in the range, or that hold it.
        /// </summary>
        public ContentControls ContentControls
        {
            get { return new ContentControls(Document, this); }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(this); }
        }

        public void Select()
        {
            Document.Selection.SetRange(Start, End);
        }
    }
}
