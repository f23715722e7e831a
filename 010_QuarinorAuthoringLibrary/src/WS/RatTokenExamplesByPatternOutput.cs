namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatTokenExamplesByPatternOutput class
    /// </summary>
    public class RatTokenExamplesByPatternOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatTokenExamplesByPatternOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session Identifier</param>
        public RatTokenExamplesByPatternOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets attribute tokens defined by a list of examples
        /// </summary>
        public string[] Tokens { get; set; }

    }
}
