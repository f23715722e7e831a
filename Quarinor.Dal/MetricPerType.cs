namespace Quarinor.Dal
{
    /// <summary>
    /// A metric as a block's metrics give it (QuarinorMetric row) with its weight; the quality schema keeps
    /// no weights, so it weighs 0.
    /// </summary>
    public class MetricPerType
    {
        public int MetricPerTypeId { get; set; }

        public int NullableWeight { get; set; }
    }
}
