using Cake.Engine;

namespace Quarinor.Bll
{
    /// <summary>
    /// The names the block selectors and the blocks overview give a system's blocks (DOORS calls them modules).
    /// </summary>
    public static partial class RequirementManagementSystemResources
    {
        public static string Block(RequirementManagementSystem rms)
        {
            return rms == RequirementManagementSystem.Doors ? "Module" : "Block";
        }

        public static string Blocks(RequirementManagementSystem rms)
        {
            return rms == RequirementManagementSystem.Doors ? "modules" : "blocks";
        }

        public static string SomeSimpleBlock(RequirementManagementSystem rms)
        {
            return rms == RequirementManagementSystem.Doors ? "some formal module" : "some simple block";
        }

        public static string ASingleAggregatedBlock(RequirementManagementSystem rms)
        {
            return rms == RequirementManagementSystem.Doors ? "a single aggregated module" : "a single aggregation";
        }
    }
}
