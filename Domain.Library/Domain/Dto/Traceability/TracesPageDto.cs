namespace Domain.Dto.Traceability;

/// <summary>
/// One page of traces and the size of the whole list.
/// </summary>
public class TracesPageDto
{
    public IReadOnlyList<TraceDto> Traces { get; set; } = new List<TraceDto>();
    public int TotalCount { get; set; }
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
}
