using Cake.EngineManagement;
using Cake.Next.Domain.Core;
using Llm.Contracts.Dtos.Context;
using Quasator.Next.Domain.Dtos.Sherlock.Context;

namespace Quasator.Next.Domain.Services.Llm;

/// <summary>
/// Builds the context of one kind of request for the assistant's engine.
/// </summary>
public interface ILlmContextBuilder
{
    ContextType ContextType { get; }

    bool CanHandle(LlmContextRequest request);

    Task<Result<List<IContextDto>, AppError>> BuildAsync(BaseCakeSession session, LlmContextRequest request);
}
