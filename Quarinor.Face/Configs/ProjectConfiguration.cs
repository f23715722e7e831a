using System;
using System.Collections.Generic;

namespace Quarinor.Face.Configs
{
    /// <summary>
    /// The block configurations of a project, saved beside its source file.
    /// </summary>
    [Serializable]
    public class ProjectConfiguration
    {
        public List<BlockConfiguration> BlockConfigurations { get; set; } = new List<BlockConfiguration>();
    }
}
