using Cake.Engine;
using Quarinor.Face;

namespace SRL.Mappings.SESContent.BLL;

/// <summary>
/// The patterns and pattern groups a module's configuration restricts authoring to. The repository keeps
/// no per-module configuration, so a module has none of its own: authoring then runs against the
/// engine's whole pattern tree.
/// </summary>
public static class ModulesConfigurationRepositoryBL
{
    /// <summary>
    /// The configuration of the module with this code in its source.
    /// </summary>
    public static void GetPatternsAndPatternGroups(string moduleCodeInSource, ref List<Pattern> patterns, ref List<Pattern_Group> patternGroups, CAKEEngine engine)
    {
        patterns = new List<Pattern>();
        patternGroups = new List<Pattern_Group>();
    }

    /// <summary>
    /// The configuration of a block with no code in its source.
    /// </summary>
    public static void GetPatternsAndPatternGroups(IBlock block, ref List<Pattern> patterns, ref List<Pattern_Group> patternGroups, CAKEEngine engine)
    {
        GetPatternsAndPatternGroups(block?.Code, ref patterns, ref patternGroups, engine);
    }
}
