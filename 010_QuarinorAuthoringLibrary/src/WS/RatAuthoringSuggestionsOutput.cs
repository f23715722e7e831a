namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringSuggestionsOutput class
    /// </summary>
    public class RatAuthoringSuggestionsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringSuggestionsOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringSuggestionsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets attribute Suggestions
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringSuggestion[] Suggestions { get; set; }
    }
}
