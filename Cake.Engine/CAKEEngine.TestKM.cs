using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private ArtifactType testKMArtifactType;

        /// <summary>
        /// The type of the artifacts that hold a text indexed for a test (not stored in the repository).
        /// </summary>
        public ArtifactType Test_KM_ArtifactType
        {
            get { return testKMArtifactType ?? (testKMArtifactType = new ArtifactType(this, NextCode(), "Test KM")); }
        }

        /// <summary>
        /// The pattern group of that name (case ignored); null if the engine has none.
        /// </summary>
        public Pattern_Group Pattern_GroupFromName(string Name)
        {
            return Pattern_Groups.Values.FirstOrDefault(g => string.Equals(g.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A new code for an element built outside the engine's own factory methods.
        /// </summary>
        internal int NewElementCode()
        {
            return NextCode();
        }
    }
}
