namespace TBS.IndexingOutput.DAL.Implementation
{
    /// <summary>
    /// A document given to the indexing: the text file at a path.
    /// </summary>
    public class Document
    {
        public Document(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
