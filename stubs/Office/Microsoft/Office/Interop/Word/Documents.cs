// Stand-in for Microsoft.Office.Interop.Word.Documents (Office, not served).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Documents : IEnumerable
    {
        private readonly Application application;
        private readonly List<Document> documents = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return documents.Count; }
        }

        /// <summary>
        /// Opens a blank document (one empty paragraph) and makes it the active one.
        /// </summary>
        public Document Add()
        {
            Document document = new Document(application);
            documents.Add(document);
            application.ActiveDocument = document;
            return document;
        }

        public IEnumerator GetEnumerator()
        {
            return documents.GetEnumerator();
        }
    }
}
