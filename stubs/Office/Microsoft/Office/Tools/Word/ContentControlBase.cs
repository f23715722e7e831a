// Stand-in for the members that VSTO's content controls (Microsoft.Office.Tools.Word) share (VSTO,
// not served): each wraps one Word content control.
namespace Microsoft.Office.Tools.Word
{
    public abstract class ContentControlBase
    {
        protected ContentControlBase(Microsoft.Office.Interop.Word.ContentControl control, string name)
        {
            InnerObject = control;
            Name = name;
        }

        public Microsoft.Office.Interop.Word.ContentControl InnerObject { get; }

        public string Name { get; }

        public Microsoft.Office.Interop.Word.Application Application
        {
            get { return InnerObject.Application; }
        }

        public Microsoft.Office.Interop.Word.Range Range
        {
            get { return InnerObject.Range; }
        }

        public string Title
        {
            get { return InnerObject.Title; }
            set { InnerObject.Title = value; }
        }

        public string Tag
        {
            get { return InnerObject.Tag; }
            set { InnerObject.Tag = value; }
        }

        public bool LockContents
        {
            get { return InnerObject.LockContents; }
            set { InnerObject.LockContents = value; }
        }

        public string PlaceholderText
        {
            get { return InnerObject.Placeholder; }
            set { InnerObject.Placeholder = value; }
        }
    }
}
