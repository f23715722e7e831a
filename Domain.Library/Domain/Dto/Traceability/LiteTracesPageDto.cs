namespace Domain.Dto.Traceability;

/// <summary>
/// One page of the lite traces of a traceability module, with the source and target documents (modules) all of
/// them share and the connections (connectors) that hold those documents.
/// </summary>
public class LiteTracesPageDto
{
    public IReadOnlyList<LiteTraceDto> Traces { get; set; } = new List<LiteTraceDto>();
    public int TotalCount { get; set; }
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public int TotalPages { get; set; }
    public int SourceDocumentId { get; set; }
    public int TargetDocumentId { get; set; }
    public int SourceConnectorIdentifier { get; set; }
    public int TargetConnectorIdentifier { get; set; }
}
