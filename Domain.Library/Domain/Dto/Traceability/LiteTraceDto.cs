namespace Domain.Dto.Traceability;

/// <summary>
/// A trace of a traceability module reduced to its ends' ids, type and state.
/// </summary>
public class LiteTraceDto
{
    public int Id { get; set; }
    public int SourceId { get; set; }
    public int TargetId { get; set; }
    public string? SubType { get; set; }
    public string? State { get; set; }
}
