/*
 * Converts a LanguageContextRequest into a LanguageContextDto that carries its language code and
 * language name. The DTO is returned as a one-item list. No data is fetched and nothing can fail
 * apart from the request cast.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Cake.EngineManagement;
using Quasator.Next.Domain.Dtos.Sherlock.Context;
using Quasator.Next.Domain.Services.Llm;
using Llm.Contracts.Dtos.Context;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Context
{
    /// <summary>
    /// Builds the LanguageContext by converting a LanguageContextRequest into a LanguageContextDto.
    /// </summary>
    public class LanguageContextBuilder : ILlmContextBuilder
    {
        /// <inheritdoc />
        public ContextType ContextType => ContextType.LanguageContext;

        /// <inheritdoc />
        public bool CanHandle(LlmContextRequest request)
        {
            return request is LanguageContextRequest;
        }

        /// <inheritdoc />
        public Task<Result<List<IContextDto>, AppError>> BuildAsync(
            BaseCakeSession session,
            LlmContextRequest request)
        {
            // This cast throws InvalidCastException for any request type that CanHandle would
            // reject.
            var langRequest = (LanguageContextRequest)request;

            var languageDto = new LanguageContextDto
            {
                LanguageCode = langRequest.LanguageCode,
                Language = langRequest.Language
            };

            // Task.FromResult hands back an already completed task, since nothing here is awaited.
            return Task.FromResult(
                Result<List<IContextDto>, AppError>.Success(
                    new List<IContextDto> { languageDto }));
        }
    }
}
