// Stand-in for Microsoft.Office.Interop.Word.Application (Office, not served): Word itself,
// with its open documents and the one selection of the active document.
namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public event ApplicationEvents4_WindowBeforeRightClickEventHandler WindowBeforeRightClick;

        public Documents Documents { get; }

        public Microsoft.Office.Core.CommandBars CommandBars { get; } = new Microsoft.Office.Core.CommandBars(
            new Microsoft.Office.Core.CommandBar("Text", "Cut", "Copy", "Paste Options:", "Font...", "Paragraph..."));

        /// <summary>
        /// The window of the active document; null while no document is open.
        /// </summary>
        public Window ActiveWindow
        {
            get { return ActiveDocument == null ? null : new Window(ActiveDocument); }
        }

        public Document ActiveDocument { get; internal set; }

        /// <summary>
        /// The selection of the active document; null while no document is open.
        /// </summary>
        public Selection Selection
        {
            get { return ActiveDocument?.Selection; }
        }

        /// <summary>
        /// The user right-clicks the selection: the add-ins may change the "Text" menu first.
        /// </summary>
        internal bool RightClick()
        {
            bool cancel = false;
            WindowBeforeRightClick?.Invoke(Selection, ref cancel);
            return cancel;
        }
    }
}
