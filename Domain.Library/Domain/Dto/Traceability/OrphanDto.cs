namespace Domain.Dto.Traceability;

/// <summary>
/// A workproduct that may be traced (its can-trace property is set) and lacks traces: incoming, outgoing or both.
/// </summary>
public class OrphanDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public int ModuleId { get; set; }
    public bool HasIncoming { get; set; }
    public bool HasOutgoing { get; set; }
}
