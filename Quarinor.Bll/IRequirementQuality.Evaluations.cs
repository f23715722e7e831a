using Quarinor.Dal;
using System.Collections.Generic;

namespace Quarinor.Bll
{
    public partial interface IRequirementQuality
    {
        /// <summary>
        /// The saved correctness evaluation (global level and value, date, metrics); null when no quality is saved.
        /// </summary>
        CorrectnessRequirementEvaluation CorrectnessRequirementEvaluation { get; }

        /// <summary>
        /// The saved evaluations of the metrics, by metric id.
        /// </summary>
        Dictionary<int, MetricEvaluation> MetricEvaluations { get; }
    }
}
