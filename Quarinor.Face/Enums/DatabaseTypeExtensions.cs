using Cake.Engine;

namespace Quarinor.Face.Enums
{
    /// <summary>
    /// Maps a database type to the requirements management system the quality database records.
    /// </summary>
    public static partial class DatabaseTypeExtensions
    {
        public static RequirementManagementSystem GetRms(this DatabaseType type)
        {
            switch (type)
            {
                case DatabaseType.CSV:
                case DatabaseType.Generic:
                    return RequirementManagementSystem.Generic;
                case DatabaseType.Doors:
                    return RequirementManagementSystem.Doors;
                case DatabaseType.DoorsNextGeneration:
                    return RequirementManagementSystem.DoorsNextGeneration;
                case DatabaseType.Integrity:
                    return RequirementManagementSystem.Integrity;
                case DatabaseType.RequisitePro:
                    return RequirementManagementSystem.RequisitePro;
                case DatabaseType.Slate:
                    return RequirementManagementSystem.Slate;
                case DatabaseType.SparxEnterpriseArchitect:
                    return RequirementManagementSystem.EnterpriseArchitect;
                case DatabaseType.Synergy:
                    return RequirementManagementSystem.Synergy;
                case DatabaseType.Word:
                    return RequirementManagementSystem.File;
                default:
                    return RequirementManagementSystem.None;
            }
        }
    }
}
