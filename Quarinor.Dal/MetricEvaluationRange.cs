namespace Quarinor.Dal
{
    /// <summary>
    /// The range of a metric's values (QuarinorMetricRange row) its value fell in, with that range's quality level.
    /// </summary>
    public class MetricEvaluationRange
    {
        public int metricRangeId { get; set; }

        public int qualityLevelId { get; set; }

        public string QualityLevelName { get; set; }

        public double? NullableLowerLimit { get; set; }

        public double? NullableUpperLimit { get; set; }
    }
}
