namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// The value of one quality metric for a text and the quality level it falls in.
    /// </summary>
    public partial class AuthoringMetric
    {
        public int MetricCode { get; set; }

        public string MetricName { get; set; }

        public double AbsoluteValue { get; set; }

        public int QualityId { get; set; }

        public string Summary { get; set; }
    }
}
