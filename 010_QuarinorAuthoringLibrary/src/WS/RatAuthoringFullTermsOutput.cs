namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringFullTermsOutput class
    /// </summary>
    public class RatAuthoringFullTermsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringFullTermsOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringFullTermsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the available terms obtained
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringTerm[] Terms { get; set; }

    }
}
