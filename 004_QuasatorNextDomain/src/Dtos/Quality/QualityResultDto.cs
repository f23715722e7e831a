namespace Quasator.Next.Domain.Dtos.Quality;

/// <summary>
/// Result of the quality analysis.
/// </summary>
public class QualityResultDto
{
    /// <summary>
    /// Quality results (see <see cref="QualityMetricsDto"/>).
    /// </summary>
    public QualityMetricsDto Quality { get; set; }

    /// <summary>
    /// Authoring results (see <see cref="AuthoringResultDto"/>).
    /// </summary>
    public AuthoringResultDto Authoring { get; set; }

    /// <summary>
    /// Information about the technological artifacts attached to this workproduct and their instances.
    /// </summary>
    public TypesInfoDto Types { get; set; }

    /// <summary>
    /// Quality evaluation time expressed in milliseconds.
    /// </summary>
    public double Time { get; set; }
}
