using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's artifact types as the artifact type screens read and change them.
    /// </summary>
    public class ArtifactTypesRepository
    {
        public ArtifactTypesRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// All the artifact types that are not deleted.
        /// </summary>
        public ArtifactTypesDataSet.ARTIFACT_TYPEDataTable GetTypes()
        {
            return GetTypes(null, false);
        }

        /// <summary>
        /// The artifact types whose name holds the text (all of them for none, any case), the deleted ones only when
        /// asked.
        /// </summary>
        public ArtifactTypesDataSet.ARTIFACT_TYPEDataTable GetTypes(string type, bool showDeletions)
        {
            ArtifactTypesDataSet.ARTIFACT_TYPEDataTable table = new ArtifactTypesDataSet.ARTIFACT_TYPEDataTable();
            foreach (ArtifactType artifactType in Engine.ArtifactTypes.Values.OrderBy(t => t.InternalCode))
            {
                bool deleted = artifactType.State == CAKEElementState.Deleted || artifactType.State == CAKEElementState.REMOVED;
                bool nameMatches = string.IsNullOrEmpty(type) || (artifactType.Name ?? string.Empty).IndexOf(type, System.StringComparison.OrdinalIgnoreCase) >= 0;
                if (nameMatches && (showDeletions || !deleted))
                {
                    table.AddARTIFACT_TYPERow(artifactType);
                }
            }
            return table;
        }

        /// <summary>
        /// Gives the artifact type its name, comments, generic type (the type itself: a root) and KM code. A generic
        /// type below the type itself is refused (false): the hierarchy would loop.
        /// </summary>
        public bool UpdateArtifactType(ArtifactType artifactType, string name, string comments, ArtifactType genericArtifactType, int jc)
        {
            if (genericArtifactType != null && genericArtifactType != artifactType && artifactType.SubTypes(true).ContainsKey(genericArtifactType.InternalCode))
            {
                return false;
            }
            artifactType.Name = name;
            artifactType.Comments = comments;
            artifactType.GenericType_Simple = genericArtifactType;
            artifactType.JC = jc;
            if (artifactType.State != CAKEElementState.NEW)
            {
                artifactType.State = CAKEElementState.Modified;
            }
            return true;
        }
    }
}
