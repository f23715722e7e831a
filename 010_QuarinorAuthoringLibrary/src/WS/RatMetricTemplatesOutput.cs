using Quarinor.Authoring.Library.Auxiliar;

namespace Quarinor.Authoring.Library.WS
{
    /// <summary>
    /// The RatMetricTemplatesOutput class
    /// </summary>
    public class RatMetricTemplatesOutput : RatOutput
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        public RatMetricTemplatesOutput() { }
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        public RatMetricTemplatesOutput(string sessionId) : base(sessionId) { }

        /// <summary>
        /// Gets or sets attribute MetricTemplates
        /// </summary>
        public MetricTemplate[] MetricTemplates { get; set; }
    }
}
