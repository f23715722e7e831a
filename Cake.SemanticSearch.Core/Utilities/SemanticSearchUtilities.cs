using Cake.Engine;
using Cake.SemanticSearch.Core.Models;

namespace Cake.SemanticSearch.Core.Utilities;

public static class SemanticSearchUtilities
{
    /// <summary>
    /// The search server the engine's repository names, and the licence source it gives with it.
    /// The repository here names none: Success is false and the caller's settings apply.
    /// </summary>
    public static SemanticSearchEngineConfiguration GetSemanticSearchEngineConfiguration(CAKEEngine engine, out string quarinorLicenseSource)
    {
        quarinorLicenseSource = string.Empty;
        return new SemanticSearchEngineConfiguration { Success = false };
    }
}
