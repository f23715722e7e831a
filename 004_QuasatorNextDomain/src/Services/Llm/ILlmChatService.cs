using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Llm;
using Llm.Contracts;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// Questions and function runs in one chat, kept in the chat's conversation.
/// </summary>
public interface ILlmChatService
{
    Task<Result<string, AppError>> Ask(BaseCakeSession session, LlmChatEntity chat, string question);

    Task<Result<List<LlmResponse>, AppError>> ExecuteSkFunction(BaseCakeSession session, LlmChatEntity chat, string functionName, string? additionalInfo = null, string? simulatedUserPrompt = null);
}
