namespace Cake.Engine
{
    public partial class RBS_Rule
    {
        /// <summary>
        /// Loads the rules the quality assessment runs. The engine holds no rule-based content of its own for
        /// it (the metrics take their rules from the engine's clarifier rules and patterns), so loading marks
        /// the engine as ready.
        /// </summary>
        public static void LoadAllRBSRulesForXQA(CAKEEngine engine)
        {
            if (engine != null)
            {
                engine.IsRBSContentLoadedforXQA = true;
            }
        }
    }
}
