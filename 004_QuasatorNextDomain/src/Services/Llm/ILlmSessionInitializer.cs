using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Llm;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// Readies the LLM engine of a session and its current chat.
/// </summary>
public interface ILlmSessionInitializer
{
    Task<Result<bool, AppError>> EnsureInitializedAsync(BaseCakeSession session);

    Task<Result<bool, AppError>> EnsureEngineInitializedAsync(BaseCakeSession session);

    Result<bool, AppError> EnsureChatStarted(BaseCakeSession session, LlmChatEntity chat);

    Task<Result<bool, AppError>> ResetInitializedEngineForNewNotebookAsync(BaseCakeSession session);
}
