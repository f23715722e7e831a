using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        private readonly List<Artifact> lightVersions = new List<Artifact>();

        private DateTime versionDate;

        /// <summary>
        /// The artifact's version: a light version made of it keeps the token the artifact had, and the artifact's
        /// goes one up.
        /// </summary>
        public int ConsistencyToken { get; set; } = 1;

        /// <summary>
        /// A copy of a light version loaded to be looked at, apart from the engine's artifacts.
        /// </summary>
        public bool IsDisconnectedFromEngine { get; private set; }

        /// <summary>
        /// Keeps the artifact as it stands now (its relationships, occurrences and metaproperties) as a light version
        /// with its consistency token and today's date; the artifact's token then goes one up.
        /// </summary>
        public bool CM_InsertThisElementInLightCM()
        {
            Artifact version = CopyOfContents();
            version.versionDate = DateTime.Now;
            lightVersions.Add(version);
            ConsistencyToken++;
            return true;
        }

        /// <summary>
        /// The artifact's light versions: the consistency token and date of each, in the order they were made.
        /// </summary>
        public CTAndVersionDateDataSet.CTAndVersionDateDataTable CM_GetLightVersions()
        {
            CTAndVersionDateDataSet.CTAndVersionDateDataTable versions = new CTAndVersionDateDataSet().CTAndVersionDate;
            foreach (Artifact version in lightVersions)
            {
                versions.AddCTAndVersionDateRow(version.ConsistencyToken, version.versionDate);
            }
            return versions;
        }

        /// <summary>
        /// A copy of the light version of the engine's artifact with that code and consistency token (its own
        /// contents, not its sub-artifacts'), by its code; marked disconnected from the engine when asked. Null when
        /// the engine has no such artifact or version.
        /// </summary>
        public static CakeIntegerDictionary<Artifact> Load_CM_ArtifactWithoutSubartifactsContent(CAKEEngine Engine, int ArtifactCode, int ConsistencyToken, bool DisconnectedFromEngine)
        {
            Artifact artifact;
            if (Engine == null || !Engine.Artifacts.TryGetValue(ArtifactCode, out artifact))
            {
                return null;
            }
            Artifact version = artifact.lightVersions.FirstOrDefault(v => v.ConsistencyToken == ConsistencyToken);
            if (version == null)
            {
                return null;
            }
            Artifact copy = version.CopyOfContents();
            copy.versionDate = version.versionDate;
            copy.IsDisconnectedFromEngine = DisconnectedFromEngine;
            CakeIntegerDictionary<Artifact> loaded = new CakeIntegerDictionary<Artifact>();
            loaded.Add(copy.InternalCode, copy);
            return loaded;
        }

        /// <summary>
        /// Takes the artifact out of the engine's artifacts (when it is the one held there) and empties it.
        /// </summary>
        public void Remove()
        {
            Artifact held;
            if (Engine != null && Engine.Artifacts.TryGetValue(InternalCode, out held) && held == this)
            {
                Engine.Artifacts.Remove(InternalCode);
            }
            DeleteContents();
            State = CAKEElementState.REMOVED;
        }

        /// <summary>
        /// A new artifact with this one's code, token, name, type, language, source and comments, and copies of its
        /// relationships (with their KEs), occurrences and metaproperties; deleted ones are left out.
        /// </summary>
        private Artifact CopyOfContents()
        {
            Artifact copy = new Artifact(Engine, InternalCode, Name)
            {
                ConsistencyToken = ConsistencyToken, ArtifactType = ArtifactType, Language = Language, Description = Description,
                CodeInSource = CodeInSource, Physical_Name = Physical_Name, Uri = Uri, Comments = Comments, Snapshot = Snapshot,
                FatherArtifact = FatherArtifact, Term = Term,
            };
            foreach (RSHP rshp in RSHPs.Where(rshp => rshp.State != CAKEElementState.Deleted))
            {
                RSHP rshpCopy = new RSHP(copy, true, rshp.Kind, rshp.SubKind, rshp.SubKindGroupId, rshp.Negative, rshp.Conditional, rshp.Perfect_Tense,
                    rshp.Inferred, rshp.Power, rshp.Perfect, rshp.Pasive, rshp.Question, rshp.Rank, rshp.InternalCode) { PatternThatProducesThisRSHP = rshp.PatternThatProducesThisRSHP };
                foreach (KE ke in rshp.KEs.Where(ke => ke.State != CAKEElementState.Deleted))
                {
                    new KE(rshpCopy, ke.Term, ke.Concept_order, ke.AbsolutePosition, ke.RelativePosition, ke.Weight, ke.InternalCode) { Pattern_SLOT = ke.Pattern_SLOT };
                }
            }
            foreach (KE ke in KEs.Where(ke => ke.State != CAKEElementState.Deleted))
            {
                new KE(copy, ke.Term, ke.Concept_order, ke.AbsolutePosition, ke.RelativePosition, ke.Weight, ke.InternalCode) { Pattern_SLOT = ke.Pattern_SLOT };
            }
            foreach (Meta meta in MetaProperties.Where(meta => meta.State != CAKEElementState.Deleted))
            {
                new Meta(copy, true, meta.InternalCode).CopyInfoFrom(meta);
            }
            return copy;
        }
    }
}
