namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringFullTermOutput class
    /// </summary>
    public class RatAuthoringFullTermOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringFullTermOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringFullTermOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the term obtained
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringTerm Term { get; set; }
    }
}
