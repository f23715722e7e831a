namespace KnowledgeManager.PL.PatternGroups.PatternGroupsAndPatternSelector
{
    public partial class PatternAndGroupPatternSelector
    {
    }
}
