namespace Domain.Dto.Traceability;

/// <summary>
/// A trace (relationship) between two workproducts, with its type (SubType: the semantic's name), state and rationale.
/// </summary>
public class TraceDto
{
    public int Id { get; set; }
    public int TraceabilityModuleId { get; set; }
    public TraceEndDto? Source { get; set; }
    public TraceEndDto? Target { get; set; }
    public string? SubType { get; set; }
    public string? State { get; set; }
    public string? Rationale { get; set; }
}
