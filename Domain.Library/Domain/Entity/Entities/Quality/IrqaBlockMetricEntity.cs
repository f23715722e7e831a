namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's IrqaBlockMetric: a metric a block assesses with (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class IrqaBlockMetricEntity
{
    public int BlockId { get; set; }
    public int MetricId { get; set; }
}
