using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// A rule of the rule-based system: a named piece of user code (using block and condition) that
    /// the rule compilers turn into a class, kept by the engine with the type of job it is written for.
    /// </summary>
    public partial class RBS_Rule : CAKEElement
    {
        public RBS_Rule(CAKEEngine Engine, int InternalCode, string Name, RBSRuleType Type)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
            this.Type = Type;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public RBSRuleType Type { get; set; }

        public string UsingCode { get; set; }

        public string ConditionCode { get; set; }

        /// <summary>
        /// Loads the rules the connection window filters with: the engine's rules are read from its repository
        /// (as its load reads them) and the engine is marked as ready.
        /// </summary>
        public static void LoadAllRBSRulesForConnectionWindow(CAKEEngine engine)
        {
            if (engine != null)
            {
                engine.LoadRBSRulesFromRepository();
                engine.IsRBSContentLoadedforConnectionWindow = true;
            }
        }

        public static void LoadAllRBSRulesForSIP(CAKEEngine engine)
        {
            if (engine != null)
            {
                engine.LoadRBSRulesFromRepository();
                engine.IsRBSContentLoadedforSIP = true;
            }
        }

        public static void LoadAllRBSRulesForTransformation(CAKEEngine engine)
        {
            if (engine != null)
            {
                engine.LoadRBSRulesFromRepository();
                engine.IsRBSContentLoadedforTransformation = true;
            }
        }

        public static void LoadAllRBSRulesForV_V(CAKEEngine engine)
        {
            if (engine != null)
            {
                engine.LoadRBSRulesFromRepository();
                engine.IsRBSContentLoadedforV_V = true;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
