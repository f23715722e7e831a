namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatNextSlotPossibilitiesOutput class
    /// </summary>
    public class RatNextSlotPossibilitiesOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatNextSlotPossibilitiesOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatNextSlotPossibilitiesOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the attribute NextSlotPossibilities
        /// </summary>
        public string[] NextSlotPossibilities { get; set; }
    }
}
