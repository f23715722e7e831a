using System.Linq;
using System.Text.RegularExpressions;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The scope note as plain text (a note kept as rich text loses its formatting).
        /// </summary>
        public string ScopeNoteAsPlain
        {
            get { return AsPlainText(ScopeNote); }
        }

        /// <summary>
        /// The second scope note as plain text.
        /// </summary>
        public string ScopeNoteBAsPlain
        {
            get { return AsPlainText(ScopeNoteB); }
        }

        /// <summary>
        /// What the sub-artifacts of the term's elements in the semantic model hold: an image (visual
        /// representation), a model (content), a document (elements or relationships of its own), a definition
        /// (metaproperties). Each flag is only ever switched on.
        /// </summary>
        public void GetSubArtifactContent(ref bool hasImage, ref bool hasTermModel, ref bool hasDocument, ref bool hasDefinition)
        {
            foreach (Artifact artifact in AllSubArtifactsInSCM().Select(ke => ke.ArtifactAsReference))
            {
                hasImage |= artifact.VisualRepresentation != null;
                hasTermModel |= artifact.Snapshot != null;
                hasDocument |= (artifact.KEs != null && artifact.KEs.Count > 0) || (artifact.RSHPs != null && artifact.RSHPs.Count > 0);
                hasDefinition |= artifact.MetaProperties != null && artifact.MetaProperties.Count > 0;
            }
        }

        /// <summary>
        /// The term's first element in the semantic model where it stands as a destination (concept order 2);
        /// null when there is none.
        /// </summary>
        public KE GetKEWithTermInConceptOrder_2()
        {
            return MyKEsInSCM().FirstOrDefault(ke => ke.Concept_order == 2);
        }

        private static string AsPlainText(string text)
        {
            if (string.IsNullOrEmpty(text) || !text.TrimStart().StartsWith(@"{\rtf"))
            {
                return text;
            }
            string plain = Regex.Replace(text, @"\{\\\*[^{}]*\}|\{\\(fonttbl|colortbl|stylesheet|info)[^{}]*(\{[^{}]*\}[^{}]*)*\}", string.Empty);
            plain = Regex.Replace(plain, @"\\par[d]?\b ?", "\n");
            plain = Regex.Replace(plain, @"\\'([0-9a-fA-F]{2})", m => ((char)System.Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
            plain = Regex.Replace(plain, @"\\[a-zA-Z]+-?\d* ?", string.Empty);
            plain = plain.Replace("{", string.Empty).Replace("}", string.Empty);
            return plain.Trim();
        }
    }
}
