namespace Quarinor.Authoring.Library.Auxiliar
{
    /// <summary>
    /// The ExternalTerm class
    /// </summary>
    public class ExternalTerm 
    {
        /// <summary>
        /// Gets or sets the term name
        /// </summary>
        public string TermName { get; set; }
        /// <summary>
        /// Gets or sets the term tag
        /// </summary>
        public string TermTag { get; set; }
        /// <summary>
        /// Gets or sets the term semantic
        /// </summary>
        public string[] SemanticClusters { get; set; }

    }
}
