using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// A new artifact of the engine with a description. The flags and references after the description say
        /// how the artifact is kept in the repository, as the last code does; an artifact built here is not
        /// stored, so they are not read.
        /// </summary>
        public Artifact(CAKEEngine Engine, string Name, ArtifactType ArtifactType, string CodeInSource, string VisualCode,
            Language Language, bool IsTemporal, string Description, bool IsCompound, object Module, object Version,
            object Author, object Date, byte[] Content, int ParentCode)
            : this(Engine, Name, ArtifactType, CodeInSource, VisualCode, Language, IsTemporal, null, IsCompound, Module,
                Version, Author, Date, Content, null)
        {
        }

        /// <summary>
        /// The KEs of the semantic model whose content this artifact holds.
        /// </summary>
        public List<KE> KEsAsReference { get; } = new List<KE>();

        /// <summary>
        /// The first KE whose content this artifact holds; null when none does.
        /// </summary>
        public KE KEsAsReferenceFirstItem
        {
            get { return KEsAsReference.FirstOrDefault(); }
        }

        /// <summary>
        /// Whether the artifact's contents are in memory; an artifact built here has them.
        /// </summary>
        public bool IsLoaded { get; set; } = true;

        /// <summary>
        /// The drawing of the artifact's contents; null when it has none.
        /// </summary>
        public byte[] VisualRepresentation { get; set; }

        /// <summary>
        /// The first metaproperty whose attribute (string, or term name) is that tag; deleted ones are left out.
        /// </summary>
        public Meta get_MetaPropertiesByTagFirstMeta(string Tag, bool CaseSensitive)
        {
            System.StringComparison comparison = CaseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase;
            return MetaProperties.FirstOrDefault(meta => meta.State != CAKEElementState.Deleted &&
                string.Equals(meta.TagAsTerm != null ? meta.TagAsTerm.Name : meta.TagAsString, Tag, comparison));
        }

        /// <summary>
        /// A group id that none of the artifact's metaproperties has: one above the highest (1 when none has one).
        /// </summary>
        public static int GetNewComplexMetaID(Artifact Artifact)
        {
            return Artifact.MetaProperties.Where(meta => meta.ComplexMetaID.HasValue).Select(meta => meta.ComplexMetaID.Value)
                .DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// The highest group id that two or more metaproperties share; 0 when no group has several.
        /// </summary>
        public int GetMaxComplexMetaIDFromGrouped()
        {
            return MetaProperties.Where(meta => meta.ComplexMetaID.HasValue).GroupBy(meta => meta.ComplexMetaID.Value)
                .Where(group => group.Count() > 1).Select(group => group.Key).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Empties the artifact and drops its drawing; marked modified when asked.
        /// </summary>
        public void ClearContentsAndVisualRepresentation(bool MarkAsModified)
        {
            DeleteContents();
            VisualRepresentation = null;
            if (MarkAsModified && State != CAKEElementState.NEW)
            {
                State = CAKEElementState.Modified;
            }
        }
    }
}
