namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringSimilarRequirementsOutput class
    /// </summary>
    public class RatAuthoringSimilarRequirementsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringSimilarRequirementsOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringSimilarRequirementsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the similar requirements obtained.
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringSimilarRequirement[] Requirements { get; set; }
    }
}
