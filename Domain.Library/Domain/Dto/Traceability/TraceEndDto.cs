namespace Domain.Dto.Traceability;

/// <summary>
/// One end of a trace: the workproduct and the module (document) that holds it.
/// </summary>
public class TraceEndDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public int? ModuleId { get; set; }
}
