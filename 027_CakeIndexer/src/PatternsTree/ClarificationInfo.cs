namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// The clarifier rule that selected a candidate.
    /// </summary>
    public class ClarificationInfo
    {
        public string SelectedCRCode { get; set; }

        public void Dispose()
        {
            SelectedCRCode = null;
        }
    }
}
