// A graphical artifact's diagram, as the node term editor (TermForm) and the transformation diagram
// (TransformationForm) use it.
using System.Collections.Generic;
using System.Globalization;

namespace Cake.DomainReuser.GraphicalArtifactContent.Model
{
    /// <summary>
    /// The nodes of a diagram by key.
    /// </summary>
    public class Graph
    {
        public Dictionary<string, Node> Nodes { get; } = new Dictionary<string, Node>();

        /// <summary>
        /// The name of the diagram's artifact type (a UML class diagram, ...).
        /// </summary>
        public string GraphType { get; set; }

        /// <summary>
        /// The key of the node as it stands now: its flow number and its term (the engine's code for an existing
        /// term, the name and word type for a new one), e.g. "3:t12" or "3:pump/Component". The node is kept in
        /// the graph under that key, no longer under the one it had.
        /// </summary>
        public string BuildArrayNodeKeyFromNewNode(Node node)
        {
            string term = node.IsNewTerm || node.CodeTerm <= 0
                ? string.Format(CultureInfo.InvariantCulture, "{0}/{1}", node.Term, node.TermTag)
                : string.Format(CultureInfo.InvariantCulture, "t{0}", node.CodeTerm);
            string key = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", node.IdFlow, term);
            if (node.Id != null && Nodes.ContainsKey(node.Id) && Nodes[node.Id] == node)
            {
                Nodes.Remove(node.Id);
            }
            Nodes[key] = node;
            return key;
        }
    }
}
