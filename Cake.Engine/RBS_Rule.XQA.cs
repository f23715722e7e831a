namespace Cake.Engine
{
    public partial class RBS_Rule
    {
        /// <summary>
        /// Loads the rules the quality assessment runs: the engine's rules are read from its repository (the
        /// metrics also take the engine's clarifier rules and patterns) and the engine is marked as ready.
        /// </summary>
        public static void LoadAllRBSRulesForXQA(CAKEEngine engine)
        {
            if (engine != null)
            {
                engine.LoadRBSRulesFromRepository();
                engine.IsRBSContentLoadedforXQA = true;
            }
        }
    }
}
