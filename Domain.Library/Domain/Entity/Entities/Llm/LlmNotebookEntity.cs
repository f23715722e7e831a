namespace Domain.Entity.Entities.Llm;

/// <summary>
/// A notebook of the assistant: a named set of modules with its own chat, owned by a user and
/// seen by the others when shared. The module ids are kept as a ';'-separated list.
/// </summary>
public class LlmNotebookEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string? User { get; set; }
    public bool Shared { get; set; }
    public string? ModuleIds { get; set; }
    public int? ChatId { get; set; }
    public DateTime LastModificationDate { get; set; }
}
