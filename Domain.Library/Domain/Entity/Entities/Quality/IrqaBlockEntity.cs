namespace Domain.Entity.Entities.Quality;

/// <summary>
/// Row of the quality database's IrqaBlock: a module (block) of a project, with the block it takes its metrics from (schema: Quarinor.Dal/Sql/quality.mariadb.sql).
/// </summary>
public class IrqaBlockEntity
{
    public int Id { get; set; }
    public int? ProjectId { get; set; }
    public string? Code { get; set; }
    public string Name { get; set; } = string.Empty;
    public int? MetricsBlock { get; set; }
    public bool DefaultForMetrics { get; set; }
}
