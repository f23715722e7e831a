namespace Domain.Entity.Entities.Llm;

/// <summary>
/// The saved result of an assistant function run, kept for a document (module) or for a notebook.
/// </summary>
public class LlmActionEntity
{
    public int Id { get; set; }
    public string ActionType { get; set; } = string.Empty;
    public string? Name { get; set; }
    public DateTime ExecutionDate { get; set; }
    public string? ResultData { get; set; }
    public string? User { get; set; }
    public int? DocumentId { get; set; }
    public int? NotebookId { get; set; }
}
