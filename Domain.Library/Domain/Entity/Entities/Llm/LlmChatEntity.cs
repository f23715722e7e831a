namespace Domain.Entity.Entities.Llm;

/// <summary>
/// A chat of a user with the assistant. The conversation is kept serialized (SRL.Mappings.Core.Jarvis.MessageFormat).
/// A chat of the user's own list is a root chat (no RootArtifactId, or its own Id); a notebook's chat has the root 0.
/// </summary>
public class LlmChatEntity
{
    public int Id { get; set; }
    public int? RootArtifactId { get; set; }
    public string CodeInSource { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string? Conversation { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string? User { get; set; }
}
