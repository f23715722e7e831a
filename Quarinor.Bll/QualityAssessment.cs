using Quarinor.Face.Authoring;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// The quality of a text: each metric with its level, the global level (the lowest metric
    /// level) and the global value (the mean of the metric levels).
    /// </summary>
    internal partial class QualityAssessment
    {
        internal QualityAssessment(AuthoringMetric[] metrics)
        {
            Metrics = metrics;
            AuthoringMetric[] rated = metrics.Where(m => m.QualityId > 0).ToArray();
            GlobalQualityId = rated.Length > 0 ? rated.Min(m => m.QualityId) : 0;
            GlobalValue = rated.Length > 0 ? rated.Average(m => (double)m.QualityId) : Double.NaN;
        }

        internal AuthoringMetric[] Metrics { get; }

        internal int GlobalQualityId { get; }

        internal double GlobalValue { get; }

        /// <summary>
        /// The quality as saved with the requirement.
        /// </summary>
        internal string Xml
        {
            get
            {
                return new XElement("Quality",
                    new XAttribute("qualityId", GlobalQualityId),
                    new XAttribute("value", GlobalValue.ToString(CultureInfo.InvariantCulture)),
                    Metrics.Select(m => new XElement("Metric",
                        new XAttribute("id", m.MetricCode),
                        new XAttribute("name", m.MetricName ?? String.Empty),
                        new XAttribute("value", m.AbsoluteValue.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("qualityId", m.QualityId)))).ToString(SaveOptions.DisableFormatting);
            }
        }
    }
}
