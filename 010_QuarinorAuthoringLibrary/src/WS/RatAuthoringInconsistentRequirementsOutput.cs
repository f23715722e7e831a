namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringInconsistentRequirementsOutput class
    /// </summary>
    public class RatAuthoringInconsistentRequirementsOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringInconsistentRequirementsOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringInconsistentRequirementsOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the inconsistent requirements obtained.
        /// </summary>
        public Quarinor.Face.Authoring.AuthoringInconsistentRequirement[] Requirements { get; set; }
    }
}
