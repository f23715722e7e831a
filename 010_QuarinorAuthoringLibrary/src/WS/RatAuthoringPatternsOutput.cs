namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringPatternsOutput class
    /// </summary>
    public class RatAuthoringPatternsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringPatternsOutput() :base() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringPatternsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the pattern group to return
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringPattern[] AuthoringPattern { get; set; }
    }
}
