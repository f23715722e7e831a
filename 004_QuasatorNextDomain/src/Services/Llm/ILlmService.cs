/*
 * Declares the assistant operations of a session: nearly all take a BaseCakeSession, context comes
 * as one optional primary LlmContextRequest plus an optional list of extra ones, and
 * externalPlugins is an optional object array.
 */
using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Llm;
using Llm.Contracts;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using SRL.Mappings.Core.Jarvis;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// The assistant of a session: answers, contexts loaded into its engine, function runs and the chat title.
/// </summary>
public interface ILlmService
{
    Task<string> GetAnswer(BaseCakeSession session, string question, LlmContextRequest? activeContext = null, object[]? externalPlugins = null);

    /// <summary>
    /// Loads messages by chat id asynchronously; the overload below works synchronously on an
    /// LlmChatEntity the caller already holds.
    /// </summary>
    Task<IEnumerable<MessageFormat>> GetMessages(int llmChatId);

    IEnumerable<MessageFormat> GetMessages(LlmChatEntity llmChatEntity);

    Task<Result<bool, AppError>> RefreshContextAsync(BaseCakeSession session, LlmContextRequest request);

    Task<Result<bool, AppError>> ResetNotebookContextAsync(BaseCakeSession session);

    Task EnsureContextAsync(BaseCakeSession session, LlmContextRequest? primaryContext = null, IReadOnlyList<LlmContextRequest>? extraContexts = null, object[]? externalPlugins = null);

    Task<Result<List<LlmResponse>, AppError>> ExecuteSkFunction(BaseCakeSession session, string functionName, LlmContextRequest? contextRequest = null,
        string? additionalInfo = null, string? simulatedUserPrompt = null, IReadOnlyList<LlmContextRequest>? extraContexts = null, object[]? externalPlugins = null);

    /// <summary>
    /// Takes both the user input and the model output of an exchange, and returns the title as a
    /// string inside a Result.
    /// </summary>
    Task<Result<string, AppError>> UpdateCurrentChatTitle(BaseCakeSession session, string userInput, string llmOutput);
}
