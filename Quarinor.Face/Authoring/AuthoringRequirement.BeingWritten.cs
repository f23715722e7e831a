using System;

namespace Quarinor.Face.Authoring
{
    public partial class AuthoringRequirement
    {
        /// <summary>
        /// A requirement being written in a block: its text only, created now, with no code yet.
        /// </summary>
        public AuthoringRequirement(AuthoringBlock block, string description)
            : this(block, null, null, null, block?.Name, null, string.Empty, description, 0, DateTime.Now, DateTime.Now,
                null, null, null, null, null, null, null, 0, 0, null, 0, 0, null)
        {
        }
    }
}
