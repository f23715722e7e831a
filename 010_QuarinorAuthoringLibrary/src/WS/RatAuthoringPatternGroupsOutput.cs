namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringPatternGroupsOutput class
    /// </summary>
    public class RatAuthoringPatternGroupsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringPatternGroupsOutput() :base() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringPatternGroupsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the pattern group to return
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringPatternGroup[] AuthoringPatternGroups { get; set; }


    }
}
