using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// The artifact's comments; a transformation keeps there the serialized connection of the engine whose texts it
        /// reads (empty when it reads its own engine's).
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// The name of the source the artifact was read from (its file or item name in its repository), besides
        /// the name it shows.
        /// </summary>
        public string Physical_Name { get; set; }

        /// <summary>
        /// The artifact this one was made under (the Parent its constructor was given); null for a top artifact.
        /// </summary>
        public Artifact FatherArtifact { get; set; }

        /// <summary>
        /// The metaproperties that belong together (same group id), one list per group in the order the groups first
        /// appear, each in the artifact's order; deleted ones and those of no group are left out.
        /// </summary>
        public List<List<Meta>> ComplexMetaProperties
        {
            get
            {
                return MetaProperties.Where(meta => meta.ComplexMetaID.HasValue && meta.State != CAKEElementState.Deleted)
                    .GroupBy(meta => meta.ComplexMetaID.Value).Select(group => group.ToList()).ToList();
            }
        }

        /// <summary>
        /// The engine's artifacts related to this one as the reference type says: with Father, those made under it.
        /// </summary>
        public CakeIntegerDictionary<Artifact> get_GetAllSubArtifacts(CAKEArtifactsReferenceType ReferenceType)
        {
            CakeIntegerDictionary<Artifact> result = new CakeIntegerDictionary<Artifact>();
            if (Engine != null && ReferenceType == CAKEArtifactsReferenceType.Father)
            {
                foreach (Artifact artifact in Engine.Artifacts.Values.Where(artifact => artifact.FatherArtifact == this))
                {
                    result.Add(artifact.InternalCode, artifact);
                }
            }
            return result;
        }

        /// <summary>
        /// Where the artifact's source is, as the viewer shows it (its physical name).
        /// </summary>
        public string Physical_LocationString
        {
            get { return Physical_Name; }
        }

        /// <summary>
        /// The address of the artifact's source (its Uri).
        /// </summary>
        public string URI_TO_Source
        {
            get { return Uri; }
        }

        /// <summary>
        /// The artifact holds what indexing its text found: occurrences or relationships.
        /// </summary>
        public bool Indexed
        {
            get { return KEs.Count > 0 || RSHPs.Count > 0; }
        }

        /// <summary>
        /// The artifact this one was made under; null for a top artifact.
        /// </summary>
        public Artifact GetParentArtifact()
        {
            return FatherArtifact;
        }
    }
}
