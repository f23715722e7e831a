using Domain.Dto.Quality;

namespace Domain.Dto.Module;

/// <summary>
/// A module as the quality database knows it: its block (Module.Id is the block's id, CodeInSource the module's
/// code), the block's project and database, and the metrics the block is assessed with.
/// </summary>
public class ModuleWithMetricsDto
{
    public int ModuleId { get; set; }
    public ModuleDto Module { get; set; } = new();
    public QualityProjectDto Project { get; set; } = new();
    public QualityDatabaseDto Database { get; set; } = new();
    public List<MetricDto> Metrics { get; set; } = new();
}
