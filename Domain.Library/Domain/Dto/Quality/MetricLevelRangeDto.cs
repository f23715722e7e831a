namespace Domain.Dto.Quality;

/// <summary>
/// The values of a metric (from LowValue to HighValue) that give one quality level.
/// </summary>
public class MetricLevelRangeDto
{
    public double LowValue { get; set; }
    public double HighValue { get; set; }
    public int QualityId { get; set; }
}
