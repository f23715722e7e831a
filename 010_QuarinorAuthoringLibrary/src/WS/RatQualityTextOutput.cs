using Quarinor.Face.Authoring;

namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatQualityTextOutput class
    /// </summary>
    public class RatQualityTextOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatQualityTextOutput() { }

        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatQualityTextOutput(string sessionId) : 
            base(sessionId) { }

        /// <summary>
        /// Gets or sets the quality level identifier of the asessed text.
        /// </summary>
        public int GlobalQualityId { get; set; }

        /// <summary>
        /// Gets or sets the quality in % of the assessed text
        /// </summary>
        public double AbsoluteQualityValue { get; set; }

        /// <summary>
        /// Gets or sets the details of the semantic parameters assessed by metric.
        /// </summary>
        public AuthoringMetric[] FeaturesByMetric { get; set; }
    }
}
