/*
 * Maps each requirements management system to the texts shown for it, with a fallback to the
 * enum's own text for any system without a case.
 */
using Cake.Engine;

namespace Quarinor.Bll
{
    /// <summary>
    /// The texts shown for a requirements management system: its title and the name of its aggregated blocks.
    /// </summary>
    public static partial class RequirementManagementSystemResources
    {
        public static string Title(RequirementManagementSystem rms)
        {
            switch (rms)
            {
                case RequirementManagementSystem.Doors:
                    return "DOORS";
                case RequirementManagementSystem.DoorsNextGeneration:
                    return "DOORS Next";
                case RequirementManagementSystem.RequisitePro:
                    return "RequisitePro";
                case RequirementManagementSystem.EnterpriseArchitect:
                    return "Enterprise Architect";
                case RequirementManagementSystem.Generic:
                    return "CSV";
                default:
                    // Any value without its own case is shown by its ToString text: the member
                    // name, or the number for a value outside the enum.
                    return rms.ToString();
            }
        }

        public static string AggregatedBlocks(RequirementManagementSystem rms)
        {
            // Only DOORS calls them aggregated modules; every other system, including Generic,
            // uses aggregations.
            return rms == RequirementManagementSystem.Doors ? "aggregated modules" : "aggregations";
        }
    }
}
