namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringPatternGroupOutput class
    /// </summary>
    public class RatAuthoringPatternGroupOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringPatternGroupOutput() :base() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringPatternGroupOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the pattern group to return
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringPatternGroup AuthoringPatternGroup { get; set; }


    }
}
