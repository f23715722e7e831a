using System;
using System.Text;
using Cake.Engine;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    public partial class Transformation
    {
        /// <summary>
        /// Deletes the transformation. Its custom rules (the RBS rules of its "Custom Rule" metaproperties) are deleted
        /// first through the caller's function; when one can't be, the transformation is kept and the names of those
        /// rules come back, one a line (null when the transformation was deleted).
        /// </summary>
        public StringBuilder Delete(Func<RBS_Rule, bool> DeleteCustomCodeTransformation)
        {
            StringBuilder messages = null;
            if (DeleteCustomCodeTransformation != null)
            {
                foreach (Meta meta in Artifact.get_MetaPropertiesByTag("Custom Rule"))
                {
                    RBS_Rule rule = meta.ValueAsRBSRule;
                    if (rule != null && !DeleteCustomCodeTransformation(rule))
                    {
                        if (messages == null)
                        {
                            messages = new StringBuilder();
                        }
                        messages.AppendLine(rule.Name);
                    }
                }
            }
            if (messages == null)
            {
                Artifact.Delete();
            }
            return messages;
        }

        /// <summary>
        /// Copies the transformation into the engine given: a new artifact of the same name, type and language with
        /// its description, comments (the source connection), metaproperties and metadata; saved.
        /// </summary>
        public bool Duplicate(CAKEEngine Engine, ref Artifact NewArtifact)
        {
            if (Engine == null || Artifact == null)
            {
                return false;
            }
            NewArtifact = new Artifact(Engine, Artifact.Name, Artifact.ArtifactType, Artifact.CodeInSource, Artifact.VisualCode, Artifact.Language);
            NewArtifact.Description = Artifact.Description;
            NewArtifact.Comments = Artifact.Comments;
            Artifact.CopyTo_WithCreatedArtifact(ref NewArtifact, true, true);
            NewArtifact.SaveIncremental();
            return true;
        }
    }
}
