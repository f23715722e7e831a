using Domain.Entity.Entities.Llm;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// The stored LLM configurations: the active one, or one by its name.
/// </summary>
public interface ILlmConfigurationProvider
{
    Task<LlmConfigurationEntity?> GetActiveLlmConfigurationEntity();

    Task<LlmConfigurationEntity?> GetLlmConfigurationEntityByName(string name);
}
