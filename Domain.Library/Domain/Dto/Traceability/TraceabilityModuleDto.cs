namespace Domain.Dto.Traceability;

/// <summary>
/// A traceability module: the traces of one traceability project from a source module (document) to a target one.
/// </summary>
public class TraceabilityModuleDto
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int ProjectId { get; set; }
    public int SourceModuleId { get; set; }
    public int TargetModuleId { get; set; }
    public int TraceCount { get; set; }
}
