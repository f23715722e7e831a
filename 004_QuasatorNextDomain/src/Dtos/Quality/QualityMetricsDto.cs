namespace Quasator.Next.Domain.Dtos.Quality;

/// <summary>
/// Quality results
/// </summary>
public class QualityMetricsDto 
{
    /// <summary>
    /// Features grouped by quality metric
    /// </summary>
    public Quarinor.Face.Authoring.AuthoringMetric[] FeaturesByMetric { get; set; }

    /// <summary>
    /// Global quality from the all measured metrics.
    /// </summary>
    public int GlobalQualityId { get; set; }

    /// <summary>
    /// Global quality of the results.
    /// </summary>
    public double AbsoluteQualityValue { get; set; }
}
