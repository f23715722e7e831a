using Quarinor.Dal;
using System;
using System.Collections.Generic;

namespace Quarinor.Bll
{
    /// <summary>
    /// A requirement's saved correctness: its global quality level and value, when it was assessed and its metrics.
    /// </summary>
    public class CorrectnessRequirementEvaluation
    {
        public DateTime QualityDate { get; set; }

        public int GlobalQualityLevelId { get; set; }

        public double GlobalAbsoluteValue { get; set; }

        public List<MetricEvaluation> MetricEvaluations { get; set; } = new List<MetricEvaluation>();
    }
}
