using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string InterfaceArtifactTypeName = "Interface";

        /// <summary>
        /// The code of a new element of the engine (its next element code).
        /// </summary>
        internal int NextElementCode()
        {
            return NextCode();
        }

        /// <summary>
        /// The type of the artifacts that stand for the models read through the knowledge interfaces; the engine's
        /// artifact type of that name, added the first time it is asked for.
        /// </summary>
        public ArtifactType InterfaceArtifactType
        {
            get { return ArtifactTypeFromName(InterfaceArtifactTypeName); }
        }

        /// <summary>
        /// The engine's artifact type of that name (its case ignored unless asked); null when it has none.
        /// </summary>
        public ArtifactType ArtifactTypeFromName(string Name, bool IgnoreCase = true)
        {
            return ArtifactTypes.Values.FirstOrDefault(type => string.Equals(type.Name, Name, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        }
    }

    public partial class ArtifactType
    {
        /// <summary>
        /// A new artifact type of the engine, under the type whose structure it takes (a root without one).
        /// </summary>
        public ArtifactType(CAKEEngine Engine, string Name, ArtifactType DBStructureType = null)
            : this(Engine, Engine.NextElementCode(), Name)
        {
            if (DBStructureType != null)
            {
                GenericType_Simple = DBStructureType;
            }
            Engine.ArtifactTypes.Add(InternalCode, this);
        }
    }

    public partial class Artifact
    {
        /// <summary>
        /// A new artifact of the engine of that type, in the given language.
        /// </summary>
        public Artifact(CAKEEngine Engine, string Name, ArtifactType ArtifactType, Language workingLanguage)
            : this(Engine, Name, ArtifactType, null, null, workingLanguage)
        {
        }
    }

    public partial class KE
    {
        /// <summary>
        /// A KE of the artifact that stands for another artifact, at the given place.
        /// </summary>
        public KE(Artifact Artifact, Artifact ArtifactAsReference, byte ConceptOrder, int Position)
            : this(Artifact, ArtifactAsReference, ConceptOrder, Position, Position, 0, Artifact.Engine.NextElementCode())
        {
        }
    }
}
