using Quasator.Next.Domain.Dtos.Sherlock.Context;

namespace Quasator.Next.Infrastructure.Session.Llms;

/// <summary>
/// What the server caches per device id: the context request.
/// </summary>
/// <param name="Request">The whole context request.</param>
public record ChatContextEntry(
    LlmContextRequest Request);
