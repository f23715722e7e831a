/*
 * Describes an LLM context request over one or more modules that accumulates across turns.
 */
using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public record ModuleContextRequest(List<int> ModuleIds) : LlmContextRequest
    {
        public override string GetContextKey()
        {
            // For example, [7] gives "module:7", while [7, 9] or an empty list gives
            // "multi-module".
            return ModuleIds.Count == 1 ? $"module:{ModuleIds[0]}" : "multi-module";
        }

        public override bool SupportsAccumulation => true; // ✅ Modules support multiturn
    }
}
