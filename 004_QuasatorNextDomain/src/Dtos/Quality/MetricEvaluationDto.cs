namespace Quasator.Next.Domain.Dtos.Quality;

/// <summary>
/// General result of a metric evaluation.
/// </summary>
public class MetricEvaluationDto 
{
    /// <summary>
    /// Id of the metric definition being evaluated.
    /// </summary>
    public int MetricPerTypeId { get; set; }

    /// <summary>
    /// Name of the metric.
    /// </summary>
    public string MetricName { get; set; }

    /// <summary>
    /// Quality identification.
    /// </summary>
    public int QualityId { get; set; }

    /// <summary>
    /// Actual evaluation result (i.e. score value) of the metric.
    /// </summary>
    public double Score { get; set; }

    /// <summary>
    /// Weight of the metric.
    /// </summary>
    public int Weight { get; set; }

    /// <summary>
    /// Description of the metric.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Summary of the evaluation.
    /// </summary>
    public string Summary { get; set; }

    /// <summary>
    /// Ranges of the metric.
    /// </summary>
    public List<MetricRangeDto> MetricRanges { get; set; }

    /// <summary>
    /// Issues.
    /// </summary>
    public List<string> Issues { get; set; }
}

/// <summary>
/// Represents metric range.
/// </summary>
public class MetricRangeDto
{
    /// <summary>
    /// Identifies the quality level this range maps to.
    /// </summary>
    public int QualityLevelId { get; set; }
    public string QualityLevelName { get; set; }
    public int MetricRangeId { get; set; }
    /// <summary>
    /// Range limits are carried as strings; either one may be null, which leaves that side of the
    /// range open.
    /// </summary>
    public string NullableLowerLimit_String { get; set; }
    public string NullableUpperLimit_String { get; set; }
}
