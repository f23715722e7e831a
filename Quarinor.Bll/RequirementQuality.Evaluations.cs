/*
 * Turns a requirement's saved quality into evaluation objects: the global level, value and date,
 * plus one metric evaluation per Metric element of the stored XML, each with its quality level
 * name. The metric evaluations are parsed on first read and kept, so later reads reuse them even
 * if Xml has changed since.
 */
using Quarinor.Dal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Quarinor.Bll
{
    internal partial class RequirementQuality
    {
        private Dictionary<int, MetricEvaluation> _metricEvaluations;

        public CorrectnessRequirementEvaluation CorrectnessRequirementEvaluation
        {
            get
            {
                // With no saved quality level there is nothing to evaluate, so the result is null
                // rather than an empty evaluation.
                if (!QualityId.HasValue)
                {
                    return null;
                }
                // A missing date becomes DateTime.MinValue and a missing value 0; reading
                // MetricEvaluations here triggers the XML parse.
                return new CorrectnessRequirementEvaluation
                {
                    QualityDate = QualityDate ?? DateTime.MinValue,
                    GlobalQualityLevelId = QualityId.Value,
                    GlobalAbsoluteValue = QualityValue ?? 0,
                    MetricEvaluations = MetricEvaluations.Values.ToList()
                };
            }
        }

        /// <summary>
        /// Read from the saved quality's XML (one Metric element each: id, name, value, qualityId).
        /// </summary>
        public Dictionary<int, MetricEvaluation> MetricEvaluations
        {
            get
            {
                if (_metricEvaluations == null)
                {
                    // The dictionary is stored before parsing, so a null or empty Xml is cached as
                    // no metrics.
                    _metricEvaluations = new Dictionary<int, MetricEvaluation>();
                    if (!String.IsNullOrEmpty(Xml))
                    {
                        foreach (XElement metric in XElement.Parse(Xml).Elements("Metric"))
                        {
                            int id = (int)metric.Attribute("id");
                            int qualityId = (int)metric.Attribute("qualityId");
                            // Keyed by metric id, so a repeated id keeps the last element; the
                            // value is parsed with the invariant culture, as in "0.75", and a
                            // missing id or qualityId attribute makes its int cast throw.
                            _metricEvaluations[id] = new MetricEvaluation
                            {
                                MetricName = (string)metric.Attribute("name"),
                                QualityId = qualityId,
                                AbsoluteValue = Double.Parse((string)metric.Attribute("value"), CultureInfo.InvariantCulture),
                                MetricPerType = new MetricPerType { MetricPerTypeId = id },
                                Range = new MetricEvaluationRange { qualityLevelId = qualityId, QualityLevelName = QualityRepository.GetQualityLevelName(qualityId) }
                            };
                        }
                    }
                }
                return _metricEvaluations;
            }
        }
    }
}
