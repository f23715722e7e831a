namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatRequirementAttributesOutput class
    /// </summary>
    public class RatRequirementAttributesOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatRequirementAttributesOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatRequirementAttributesOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the requirement code
        /// </summary>
        public string RequirementCode { get; set; }

        /// <summary>
        /// Gets or sets the requirement header
        /// </summary>
        public string RequirementHeader { get; set; }

        /// <summary>
        /// Gets or sets the visible requirement text
        /// </summary>
        public string RequirementText { get; set; }
    }
}
