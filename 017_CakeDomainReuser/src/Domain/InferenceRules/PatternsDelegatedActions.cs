using KnowledgeManager.PL.Patterns;

namespace Cake.DomainReuser
{
    /// <summary>
    /// The actions 017 hands to 029's pattern grids and pickers. An action left null is not offered by the grid:
    /// the wizard, links and integrity windows that the other actions open are not in the build yet.
    /// </summary>
    public static class PatternsDelegatedActions
    {
        public static PatternsDatagrid_DelegatedActions CreateNew()
        {
            return new PatternsDatagrid_DelegatedActions();
        }
    }
}
