using Cake.Enums;
using Cake.Next.Domain.Core;
using Cake.EngineManagement;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using Llm.Contracts.Dtos.Context;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context
{
    /// <summary>
    /// Registry that aggregates all registered ILlmContextBuilders and orchestrates
    /// context creation based on a list of requests.
    /// </summary>
    public class LlmContextBuilderRegistry
    {
        /// <summary>
        /// Order matters: the first builder whose CanHandle accepts a request handles it.
        /// </summary>
        private readonly IEnumerable<ILlmContextBuilder> _builders;

        /// <summary>
        /// Initializes a new instance of the <see cref="LlmContextBuilderRegistry"/> class.
        /// </summary>
        /// <param name="builders">Collection of all registered context builders.</param>
        public LlmContextBuilderRegistry(IEnumerable<ILlmContextBuilder> builders)
        {
            // The collection is stored without being enumerated, so it is re-enumerated for every
            // request.
            _builders = builders ?? throw new ArgumentNullException(nameof(builders));
        }

        /// <summary>
        /// Processes a list of context requests and builds all required contexts.
        /// </summary>
        /// <param name="session">The Cake session for authentication and authorization.</param>
        /// <param name="requests">List of context requests to process.</param>
        /// <returns>A Result containing a dictionary of ContextType to context DTOs.</returns>
        public async Task<Result<Dictionary<ContextType, List<IContextDto>>, AppError>> BuildContextsAsync(
            BaseCakeSession session,
            IEnumerable<LlmContextRequest> requests)
        {
            var result = new Dictionary<ContextType, List<IContextDto>>();

            // Processing stops at the first unhandled request or the first failed build, and
            // contexts already built are discarded. An empty request list returns an empty
            // dictionary.
            foreach (var request in requests)
            {
                var builder = _builders.FirstOrDefault(b => b.CanHandle(request));
                if (builder == null)
                {
                    return Result<Dictionary<ContextType, List<IContextDto>>, AppError>.Failure(
                        new AppError("NoBuilderFound", $"No context builder registered for request type '{request.GetType().Name}'."));
                }

                var buildResult = await builder.BuildAsync(session, request);
                if (!buildResult.IsSuccess)
                {
                    return Result<Dictionary<ContextType, List<IContextDto>>, AppError>.Failure(
                        buildResult.Error);
                }

                // Results are grouped by the builder's ContextType. Several requests of the same
                // type append to one list in request order.
                if (!result.TryGetValue(builder.ContextType, out var list))
                {
                    list = new List<IContextDto>();
                    result[builder.ContextType] = list;
                }

                list.AddRange(buildResult.Value);
            }

            return Result<Dictionary<ContextType, List<IContextDto>>, AppError>.Success(result);
        }
    }
}
