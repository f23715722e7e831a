namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatOntologyDictionaryOutput class
    /// </summary>
    public class RatOntologyDictionaryOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatOntologyDictionaryOutput() { }

        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">The sessionIdentifer</param>
        public RatOntologyDictionaryOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the attribute OntologyDictionary
        /// </summary>
        public string OntologyDictionary { get; set; }
    }
}
