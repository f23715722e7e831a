using System.Collections.Generic;

namespace Quarinor.Face.Authoring
{
    public partial class AuthoringBlock
    {
        /// <summary>
        /// Adds the given authoring requirements to the block, replacing those with the same code.
        /// </summary>
        public void AddBlockRequirements(IEnumerable<IRequirement> requirements)
        {
            foreach (IRequirement requirement in requirements)
            {
                if (requirement is AuthoringRequirement authoringRequirement)
                {
                    AddBlockRequirement(authoringRequirement, true);
                }
            }
        }
    }
}
