// A node of a graphical artifact's diagram, read and written by the diagram node term editor (TermForm and
// TermUserControl).
namespace Cake.DomainReuser.GraphicalArtifactContent.Model
{
    /// <summary>
    /// A diagram node and the term it stands for: an existing term of the engine (its code) or a new term given by
    /// name, word type and semantic, as the node's term editor leaves it.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// The node's key in its graph (see Graph.BuildArrayNodeKeyFromNewNode).
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The node's number in the diagram's flow.
        /// </summary>
        public int IdFlow { get; set; }

        public string Term { get; set; }

        /// <summary>
        /// The code of the engine's term; 0 for a new term.
        /// </summary>
        public int CodeTerm { get; set; }

        public string TermTag { get; set; }

        public int TermTagCode { get; set; }

        public string Semantic { get; set; }

        /// <summary>
        /// The node's term was accepted in the term editor.
        /// </summary>
        public bool Edited { get; set; }

        /// <summary>
        /// The node's term is not in the engine yet.
        /// </summary>
        public bool IsNewTerm { get; set; }

        /// <summary>
        /// The node stands for an artifact rather than a term.
        /// </summary>
        public bool IsArtifact { get; set; }

        /// <summary>
        /// The node's place on the diagram's canvas (0, 0 until it has one).
        /// </summary>
        public int X { get; set; }

        public int Y { get; set; }
    }
}
