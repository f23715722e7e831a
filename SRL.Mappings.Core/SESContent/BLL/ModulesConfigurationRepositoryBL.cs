using Cake.Engine;
using Quarinor.Face;

namespace SRL.Mappings.SESContent.BLL;

/// <summary>
/// The patterns and pattern groups authoring may pick from for a module. The repository keeps no per-module
/// configuration, so they are the engine's own.
/// </summary>
public static class ModulesConfigurationRepositoryBL
{
    /// <summary>
    /// The configuration of the module with this code in its source.
    /// </summary>
    public static void GetPatternsAndPatternGroups(string moduleCodeInSource, ref List<Pattern> patterns, ref List<Pattern_Group> patternGroups, CAKEEngine engine)
    {
        patterns = engine?.Patterns.Values.ToList() ?? new List<Pattern>();
        patternGroups = engine?.Pattern_Groups.Values.ToList() ?? new List<Pattern_Group>();
    }

    /// <summary>
    /// The configuration of a block with no code in its source.
    /// </summary>
    public static void GetPatternsAndPatternGroups(IBlock block, ref List<Pattern> patterns, ref List<Pattern_Group> patternGroups, CAKEEngine engine)
    {
        GetPatternsAndPatternGroups(block?.Code, ref patterns, ref patternGroups, engine);
    }
}
