namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatBooleanOutput class
    /// </summary>
    public class RatBooleanOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatBooleanOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatBooleanOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets the result
        /// </summary>
        public bool Result { get; set; }
    }
}
