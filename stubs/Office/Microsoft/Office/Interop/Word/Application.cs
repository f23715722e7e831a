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

        public Documents Documents { get; }

        public Document ActiveDocument { get; internal set; }

        /// <summary>
        /// The selection of the active document; null while no document is open.
        /// </summary>
        public Selection Selection
        {
            get { return ActiveDocument?.Selection; }
        }
    }
}
