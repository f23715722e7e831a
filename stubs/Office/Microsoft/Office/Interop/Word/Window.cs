// Stand-in for Microsoft.Office.Interop.Word.Window (Office, not served): the window showing a document.
namespace Microsoft.Office.Interop.Word
{
    public class Window
    {
        internal Window(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
