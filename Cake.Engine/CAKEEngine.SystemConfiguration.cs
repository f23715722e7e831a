using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The repository's system configuration: each setting's stored text by its name (the Active Directory
        /// integration, ...).
        /// </summary>
        public Dictionary<string, string> SystemConfigurationValues { get; } = new Dictionary<string, string>();
    }
}
