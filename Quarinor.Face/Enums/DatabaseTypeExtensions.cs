using Cake.Engine;
using System;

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
                    return RequirementManagementSystem.Generic;
                case DatabaseType.SparxEnterpriseArchitect:
                    return RequirementManagementSystem.EnterpriseArchitect;
                case DatabaseType.Word:
                    return RequirementManagementSystem.File;
                default:
                    // The other tools bear the same name in both; Unknown and Rhapsody have none.
                    string name = type.ToString();
                    return Enum.IsDefined(typeof(RequirementManagementSystem), name)
                        ? (RequirementManagementSystem)Enum.Parse(typeof(RequirementManagementSystem), name)
                        : RequirementManagementSystem.None;
            }
        }
    }
}
