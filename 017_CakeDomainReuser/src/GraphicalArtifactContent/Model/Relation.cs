// A link of a graphical artifact's diagram, read by the node term editor (TermUserControl).
namespace Cake.DomainReuser.GraphicalArtifactContent.Model
{
    /// <summary>
    /// A diagram link and the term it stands for: an existing term (its code, as text) or a new term given by name,
    /// word type and semantic.
    /// </summary>
    public class Relation
    {
        public int IdLink { get; set; }

        public string Term { get; set; }

        public string TermCode { get; set; }

        public string TermTag { get; set; }

        public string Semantic { get; set; }

        public bool IsNewTerm { get; set; }
    }
}
