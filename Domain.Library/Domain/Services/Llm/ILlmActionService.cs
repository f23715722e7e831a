using Cake.Next.Domain.Core;
using Domain.Entity.Entities.Llm;

namespace Domain.Services.Llm;

/// <summary>
/// The results of the assistant's functions saved for a document (module).
/// </summary>
public interface ILlmActionService
{
    Task<Result<LlmActionEntity, AppError>> CreateActionAsync(int documentId, string actionType, string resultData, string user);

    /// <summary>
    /// The user's actions of this type for the document, newest first.
    /// </summary>
    Task<Result<IEnumerable<LlmActionEntity>, AppError>> GetActionsForDocumentAsync(int documentId, string actionType, string user);

    /// <summary>
    /// A missing action is a failure.
    /// </summary>
    Task<Result<LlmActionEntity, AppError>> GetActionByIdAsync(int actionId);

    /// <summary>
    /// A missing action is a failure.
    /// </summary>
    Task<Result<bool, AppError>> DeleteActionAsync(int actionId);
}
