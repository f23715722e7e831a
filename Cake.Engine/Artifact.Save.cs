using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Artifact
    {
        /// <summary>
        /// Loads the artifact's own contents (its metadata among them), not those of the artifacts it refers to;
        /// one loaded before is not loaded again. False when nothing was loaded.
        /// </summary>
        public bool LoadContentsForSimpleArtifacts()
        {
            CakeIntegerDictionary<Artifact> loadedArtifacts = null;
            return LoadContents(false, false, ref loadedArtifacts);
        }

        /// <summary>
        /// The artifact's own metadata whose attribute (string, or term name) is that tag, in their order;
        /// deleted ones are left out. Empty when none has it.
        /// </summary>
        public List<Meta> get_MetaDatasByTag(string Tag)
        {
            return MetaDatas.Where(meta => meta.State != CAKEElementState.Deleted &&
                string.Equals(meta.TagAsTerm != null ? meta.TagAsTerm.Name : meta.TagAsString, Tag)).ToList();
        }

        /// <summary>
        /// Deletes the artifact: it is hidden from the screens until a save takes it out of the engine.
        /// </summary>
        public void Delete()
        {
            State = CAKEElementState.Hidden;
        }

        /// <summary>
        /// Saves the artifact's own changes in the engine (which keeps its artifacts in memory): a deleted (hidden)
        /// artifact leaves the engine's artifacts; another one is put among them if not there yet, and marked loaded.
        /// </summary>
        public void SaveIncremental()
        {
            if (Engine == null)
            {
                return;
            }
            if (State == CAKEElementState.Hidden)
            {
                Engine.Artifacts.Remove(InternalCode);
                return;
            }
            if (!Engine.Artifacts.ContainsKey(InternalCode))
            {
                Engine.Artifacts.Add(InternalCode, this);
            }
            State = CAKEElementState.Loaded;
        }

        /// <summary>
        /// Saves the artifact (see SaveIncremental).
        /// </summary>
        public void Save()
        {
            SaveIncremental();
        }

        /// <summary>
        /// Copies into an artifact already made (Target) this one's metaproperties, and its own metadata: new
        /// metas holding the same values (deleted ones left out). Target keeps its name, type and description.
        /// </summary>
        public void CopyTo_WithCreatedArtifact(ref Artifact Target, bool CopyMetaProperties, bool CopyMetaDatas)
        {
            if (Target == null)
            {
                return;
            }
            if (CopyMetaProperties)
            {
                foreach (Meta meta in MetaProperties.Where(meta => meta.State != CAKEElementState.Deleted).ToList())
                {
                    Meta copy = new Meta(Target, true, Engine != null ? Engine.NewElementCode() : 0);
                    copy.CopyInfoFrom(meta);
                }
            }
            if (CopyMetaDatas)
            {
                foreach (Meta meta in MetaDatas.Where(meta => meta.State != CAKEElementState.Deleted).ToList())
                {
                    Meta copy = new Meta(Target, false, Engine != null ? Engine.NewElementCode() : 0);
                    copy.CopyInfoFrom(meta);
                    Target.MetaDatas.Add(copy);
                }
            }
        }
    }
}
