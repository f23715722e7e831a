namespace Domain.Dto.Quality;

/// <summary>
/// A quality metric (QuarinorMetric) with the ranges that give its quality levels.
/// </summary>
public class MetricDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Kind { get; set; } = string.Empty;
    public string? Description { get; set; }
    public List<MetricLevelRangeDto> Ranges { get; set; } = new();
}
