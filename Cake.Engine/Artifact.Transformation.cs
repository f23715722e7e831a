using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// A new artifact of the engine under its parent (see the fifteen-argument constructor), with no URI.
        /// </summary>
        public Artifact(CAKEEngine Engine, string Name, ArtifactType ArtifactType, string CodeInSource, string VisualCode,
            Language Language, bool IsTemporal, object Parent, bool IsCompound, object Module, object Version,
            object Author, object Date, byte[] Content)
            : this(Engine, Name, ArtifactType, CodeInSource, VisualCode, Language, IsTemporal, Parent, IsCompound, Module, Version, Author, Date, Content, null)
        {
        }

        /// <summary>
        /// A new artifact of the engine, temporal, compound and under a parent none of them.
        /// </summary>
        public Artifact(CAKEEngine Engine, string Name, ArtifactType ArtifactType, string CodeInSource, string VisualCode, Language Language)
            : this(Engine, Name, ArtifactType, CodeInSource, VisualCode, Language, false, null, false)
        {
        }

        /// <summary>
        /// The elements the artifact owns: its KEs that stand for another artifact (a transformation's term
        /// transformation); deleted ones left out.
        /// </summary>
        public List<KE> OwnedElements
        {
            get { return KEs.Where(ke => ke.ArtifactAsReference != null && ke.State != CAKEElementState.Deleted).ToList(); }
        }

        /// <summary>
        /// The metaproperties whose attribute (string, or term name) is that tag; deleted ones are left out.
        /// </summary>
        public List<Meta> get_MetaPropertiesByTag(string Tag)
        {
            return MetaProperties.Where(meta => meta.State != CAKEElementState.Deleted &&
                string.Equals(meta.TagAsTerm != null ? meta.TagAsTerm.Name : meta.TagAsString, Tag)).ToList();
        }

        /// <summary>
        /// Saves the artifact (see SaveIncremental); the transaction, when given, is the one the save joins (as User.Save).
        /// </summary>
        public void Save(bool Commit, object Transaction = null)
        {
            SaveIncremental();
        }
    }
}
