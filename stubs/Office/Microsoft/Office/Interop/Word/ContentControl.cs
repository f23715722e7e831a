// Stand-in for Microsoft.Office.Interop.Word.ContentControl (Office, not served): a tagged
// placeholder around a span of the document.
namespace Microsoft.Office.Interop.Word
{
    public class ContentControl
    {
        internal ContentControl(Document document, WdContentControlType type, Range range)
        {
            Application = document.Application;
            Type = type;
            Range = range;
        }

        public Application Application { get; }

        public WdContentControlType Type { get; }

        /// <summary>
        /// The content, between the control's start and end marks.
        /// </summary>
        public Range Range { get; }

        public string Title { get; set; }

        public string Tag { get; set; }

        public bool LockContents { get; set; }

        /// <summary>
        /// The text shown while the control is empty.
        /// </summary>
        internal string Placeholder { get; set; }

        public void SetPlaceholderText(object BuildingBlock = null, object Range = null, object Text = null)
        {
            Placeholder = Text as string;
        }

        /// <summary>
        /// True when the control with its marks lies between start and end, or holds that span.
        /// </summary>
        internal bool IsIn(int start, int end)
        {
            bool inside = Range.Start - 1 >= start && Range.End + 1 <= end;
            bool holds = Range.Start <= start && end <= Range.End;
            return inside || holds;
        }
    }
}
