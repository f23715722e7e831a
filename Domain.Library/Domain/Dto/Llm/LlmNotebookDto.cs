using Domain.Entity.Entities.Llm;

namespace Domain.Dto.Llm;

/// <summary>
/// A notebook with its module ids, its chat (null until one is asked for) and its saved actions, newest first.
/// </summary>
public class LlmNotebookDto
{
    public LlmNotebookEntity Notebook { get; set; } = new();
    public List<int> ModuleIds { get; set; } = new();
    public LlmChatEntity? Chat { get; set; }
    public List<LlmActionEntity> Actions { get; set; } = new();
}
