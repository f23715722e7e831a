namespace Domain.Dto.Impact;

/// <summary>
/// How an element, a document or a traceability project is connected: its traces in and out, the documents and
/// workproducts they reach and the users that last changed those.
/// </summary>
public class ImpactOverviewDto
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public int IncomingTraces { get; set; }
    public int OutgoingTraces { get; set; }
    public List<int> ConnectedDocumentIds { get; set; } = new();
    public List<int> ConnectedWorkproductIds { get; set; } = new();
    public List<string> Users { get; set; } = new();
}
