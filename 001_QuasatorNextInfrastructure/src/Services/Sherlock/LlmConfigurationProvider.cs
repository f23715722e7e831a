/*
 * Reads LLM configuration records from the repository and turns any unsuccessful lookup into null
 * rather than an error.
 */
using Cake.Next.Domain.Core;
using Domain.Entity;
using Domain.Entity.Entities.Llm;
using Llm.Manager.BLL;
using Quasator.Next.Domain.Services.Llm;

namespace Quasator.Next.Infrastructure.Services.Sherlock
{
    public class LlmConfigurationProvider : ILlmConfigurationProvider
    {
        private readonly IEntityRepository<LlmConfigurationEntity> _llmConfigurationEntityRepository;

        public LlmConfigurationProvider(IEntityRepository<LlmConfigurationEntity> llmConfigurationEntityRepository)
        {
            _llmConfigurationEntityRepository = llmConfigurationEntityRepository ?? throw new ArgumentNullException(nameof(llmConfigurationEntityRepository));
        }

        public async Task<LlmConfigurationEntity?> GetActiveLlmConfigurationEntity()
        {
            // Only a record flagged IsActive is returned; the repository's FirstOrDefault decides
            // which one when several qualify.
            var result = await _llmConfigurationEntityRepository.FirstOrDefault(e => e.IsActive);
            return result.IsSuccess ? result.Value : null;
        }

        public async Task<LlmConfigurationEntity?> GetLlmConfigurationEntityByName(string name)
        {
            // Names match without regard to case, so "Default" finds a record named "DEFAULT".
            var result = await _llmConfigurationEntityRepository.FirstOrDefault(e => string.Compare(e.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
            return result.IsSuccess ? result.Value : null;
        }
    }
}
