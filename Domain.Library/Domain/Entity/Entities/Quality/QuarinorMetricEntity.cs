namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's QuarinorMetric: a quality metric (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class QuarinorMetricEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Kind { get; set; } = string.Empty;
    public string? Description { get; set; }
}
