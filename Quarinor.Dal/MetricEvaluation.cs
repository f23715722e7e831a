using System.Collections.Generic;

namespace Quarinor.Dal
{
    /// <summary>
    /// The evaluation of one metric of a requirement, as its saved quality holds it: the value, the quality
    /// level it falls in, the metric as its block's type defines it and the features that made the value.
    /// </summary>
    public class MetricEvaluation
    {
        public string MetricName { get; set; }

        public int QualityId { get; set; }

        public double AbsoluteValue { get; set; }

        public string Description { get; set; }

        public MetricPerType MetricPerType { get; set; } = new MetricPerType();

        public MetricEvaluationRange Range { get; set; } = new MetricEvaluationRange();

        public List<string> FeaturesCollection { get; set; } = new List<string>();

        public string GetDescription()
        {
            return Description ?? string.Empty;
        }

        /// <summary>
        /// "name: level", with the value when asked for.
        /// </summary>
        public string GetSummary(bool withValue)
        {
            string summary = MetricName + ": " + Range?.QualityLevelName;
            return withValue ? summary + " (" + AbsoluteValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")" : summary;
        }
    }
}
