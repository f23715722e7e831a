namespace Quasator.Next.Domain.Dtos.Quality;

/// <summary>
/// Workproduct quality information.
/// </summary>
public class WorkproductQualityDto
{
    /// <summary>
    /// Quality date.
    /// </summary>
    public DateTime QualityDate { get; set; }

    /// <summary>
    /// Global quality of the results.
    /// </summary>
    public double ScoreQualityValue { get; set; }

    /// <summary>
    /// Number of metrics with issues.
    /// </summary>
    public int NumberOfMetricsWithIssues { get; set; }

    /// <summary>
    /// Global quality from the all measured metrics.
    /// </summary>
    public int GlobalQualityId { get; set; }

    /// <summary>
    /// Metric evaluations.
    /// </summary>
    public List<MetricEvaluationDto> MetricEvaluations { get; set; } = [];
}
