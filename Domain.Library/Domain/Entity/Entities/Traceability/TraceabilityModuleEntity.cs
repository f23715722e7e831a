namespace Domain.Entity.Entities.Traceability;

/// <summary>
/// Row of traceability_modules: the traces of a project from a source module to a target module, under a semantic
/// (trace type) code.
/// </summary>
public class TraceabilityModuleEntity
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    public string Name { get; set; } = string.Empty;
    public int SourceModuleId { get; set; }
    public int TargetModuleId { get; set; }
    public int? SemanticCode { get; set; }
}
