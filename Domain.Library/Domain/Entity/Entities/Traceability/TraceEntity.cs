namespace Domain.Entity.Entities.Traceability;

/// <summary>
/// Row of traces: a relationship (rshp) of a traceability module from a source workproduct to a target one.
/// </summary>
public class TraceEntity
{
    public int Id { get; set; }
    public int TraceabilityModuleId { get; set; }
    public int SourceId { get; set; }
    public int TargetId { get; set; }
    public int SemanticCode { get; set; }
    public string? SubType { get; set; }
    public string? State { get; set; }
    public string? Rationale { get; set; }
}
