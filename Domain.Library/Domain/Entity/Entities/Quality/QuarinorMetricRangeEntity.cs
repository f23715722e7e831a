namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's QuarinorMetricRange: the values of a metric that give a quality level (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class QuarinorMetricRangeEntity
{
    public int Id { get; set; }
    public int MetricId { get; set; }
    public double LowValue { get; set; }
    public double HighValue { get; set; }
    public int QualityId { get; set; }
}
