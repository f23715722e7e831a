/*
 * Combines an authoring output and a quality output into one RatOutput response. Both constructors
 * build the two inner outputs, so neither property is null after construction.
 */
namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatAuthoringQualityTextOutput class
    /// </summary>
    public class RatAuthoringQualityTextOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatAuthoringQualityTextOutput()
            : base()
        {
            this.AuthoringOutput = new RatAuthorTextOutput();
            this.QualityOutput = new RatQualityTextOutput();
        }

        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatAuthoringQualityTextOutput(string sessionId)
            : base(sessionId) {
            // The same session id goes to the wrapper and both inner outputs, so all three report
            // one session.
            this.AuthoringOutput = new RatAuthorTextOutput(sessionId);
            this.QualityOutput = new RatQualityTextOutput(sessionId);
        }

        public RatAuthorTextOutput AuthoringOutput { get; set; }
        public RatQualityTextOutput QualityOutput { get; set; }
    }
}
