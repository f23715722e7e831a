namespace Cake.Engine
{
    /// <summary>
    /// Codes of the kinds of domain artifact a repository holds.
    /// </summary>
    public class DomainArtifactTypeCodes
    {
        /// <summary>
        /// The ontology (JC) type.
        /// </summary>
        public int JC => 1;
    }
}
