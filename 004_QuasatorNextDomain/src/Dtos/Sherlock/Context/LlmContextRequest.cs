/*
 * Abstract base for LLM context requests, each supplying a key, an accumulation flag and optional
 * extra info.
 */
namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public abstract record LlmContextRequest
    {
        public abstract string GetContextKey();

        public abstract bool SupportsAccumulation { get; }

        public virtual string? BuildFunctionAdditionalInfo()
        {
            return null;
        }
    }
}
