namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatDefaultBlockId class
    /// </summary>
    public class RatDefaultBlockId : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatDefaultBlockId() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatDefaultBlockId(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets attribute DefaultBlockId
        /// </summary>
        public int? DefaultBlockId { get; set; }

    }
}
