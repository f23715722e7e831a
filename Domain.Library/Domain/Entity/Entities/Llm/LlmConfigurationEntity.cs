namespace Domain.Entity.Entities.Llm;

/// <summary>
/// A stored configuration of the LLM service: the main and the embedding model, the generation
/// settings, the system prompt and the SES functions the assistant may call. One of them is active.
/// </summary>
public class LlmConfigurationEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public bool IsActive { get; set; }
    public bool AutoDetectContext { get; set; }

    public string? MainModelName { get; set; }
    public string? MainModelEndpoint { get; set; }
    public string? MainModelApiKey { get; set; }
    public string? MainModelServiceId { get; set; }
    public int MainModelSourceType { get; set; }

    public string? EmbeddingModelName { get; set; }
    public string? EmbeddingModelEndpoint { get; set; }
    public string? EmbeddingModelApiKey { get; set; }
    public string? EmbeddingModelServiceId { get; set; }
    public int EmbeddingModelSourceType { get; set; }

    public int MaxTokens { get; set; }
    public double Temperature { get; set; }
    public int? Seed { get; set; }
    public bool UseEmbeddings { get; set; }
    public string? SystemPrompt { get; set; }
    public string? AdditionalContext { get; set; }
    public string? SerializedSESFunctions { get; set; }
}
