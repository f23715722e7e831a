using Quarinor.Dal;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// The metrics, their ranges and the metrics of each metric template, read once from the
    /// quality database. Requirements are of one type, so a metric is its own metric per type.
    /// </summary>
    public partial class QualityCache
    {
        private readonly Dictionary<int, List<int>> _metricsByTemplate;

        internal QualityCache(QuarinorMetric.QuarinorMetricDataTable metrics, QuarinorMetricRange.QuarinorMetricRangeDataTable ranges, Dictionary<int, List<int>> metricsByTemplate)
        {
            Metrics = metrics;
            MetricRanges = ranges;
            _metricsByTemplate = metricsByTemplate;
        }

        public QuarinorMetric.QuarinorMetricDataTable Metrics { get; }

        public QuarinorMetric.QuarinorMetricDataTable MetricsPerType => Metrics;

        public QuarinorMetricRange.QuarinorMetricRangeDataTable MetricRanges { get; }

        public int? GetMetricPerTypeIdByMetricIdAndTypeId(int metricId, int typeId)
        {
            return Metrics.Any(m => m.id == metricId) ? metricId : (int?)null;
        }

        public QuarinorMetric.QuarinorMetricRow GetMetricPerTypeByMetricPerTypeId(int metricPerTypeId)
        {
            return Metrics.FirstOrDefault(m => m.id == metricPerTypeId);
        }

        /// <summary>
        /// The range of a metric a value falls in (LowValue &lt;= value &lt; HighValue), or null.
        /// </summary>
        public QuarinorMetricRange.QuarinorMetricRangeRow GetMetricRangeRowByAbsoluteValueAndMetricPerTypeId(double absoluteValue, int metricPerTypeId)
        {
            return MetricRanges.FirstOrDefault(r => r.QuarinorMetric == metricPerTypeId && r.LowValue <= absoluteValue && absoluteValue < r.HighValue);
        }

        /// <summary>
        /// The metrics of a metric template, in id order.
        /// </summary>
        internal List<QuarinorMetric.QuarinorMetricRow> GetMetricsOfTemplate(int? templateId)
        {
            if (!templateId.HasValue || !_metricsByTemplate.TryGetValue(templateId.Value, out List<int> ids))
            {
                return new List<QuarinorMetric.QuarinorMetricRow>();
            }
            return Metrics.Where(m => ids.Contains(m.id)).OrderBy(m => m.id).ToList();
        }
    }
}
