namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringTermsOutput class
    /// </summary>
    public class RatAuthoringTermsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringTermsOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringTermsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets attribute Terms
        /// </summary>
        public string[] Terms { get; set; }
    }
}
