// Stand-in for the thesaurus diagram renderer (Cake.ThesaurusManager): in place of the drawn graph, the term and, below
// it, each live relationship of the artifact it takes part in, with the other participant (and the relationship type
// when ShowRSHPType). Only the members the relationships screen calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.ThesaurusManager
{
    /// <summary>
    /// The diagram of a term in an artifact's relationships.
    /// </summary>
    public class PThesaurusDiagram
    {
        public PThesaurusDiagram(Cake.Indexer.Indexer indexer, Artifact artifact, Term term, params bool[] drawingOptions)
        {
            Indexer = indexer;
            Artifact = artifact;
            Term = term;
            DrawingOptions = drawingOptions;
            ShowRSHPType = true;
        }

        public Cake.Indexer.Indexer Indexer { get; private set; }

        public Artifact Artifact { get; private set; }

        public Term Term { get; private set; }

        public bool[] DrawingOptions { get; private set; }

        public bool ShowRSHPType { get; set; }

        /// <summary>
        /// The live relationships of the artifact the term takes part in.
        /// </summary>
        public List<RSHP> Relationships()
        {
            if (Artifact == null || Term == null)
            {
                return new List<RSHP>();
            }
            return Artifact.RSHPs
                .Where(r => r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED && r.KEs.Any(ke => ke.Term == Term))
                .ToList();
        }
    }

    /// <summary>
    /// The control that shows a diagram.
    /// </summary>
    public class ucThesaurusDiagram : UserControl
    {
        private readonly TreeView diagramTreeView = new TreeView { Dock = DockStyle.Fill };
        private readonly Label legendLabel = new Label { Dock = DockStyle.Bottom, AutoSize = true };

        public ucThesaurusDiagram()
        {
            Controls.Add(diagramTreeView);
            Controls.Add(legendLabel);
        }

        public ucThesaurusDiagram(PThesaurusDiagram diagram) : this()
        {
            Diagram = diagram;
            Draw();
        }

        public PThesaurusDiagram Diagram { get; private set; }

        public bool ShowLegend
        {
            get { return legendLabel.Visible; }
            set { legendLabel.Visible = value; }
        }

        private void Draw()
        {
            diagramTreeView.Nodes.Clear();
            if (Diagram == null || Diagram.Term == null)
            {
                return;
            }
            TreeNode termNode = diagramTreeView.Nodes.Add(Diagram.Term.NormalizedNameFormat);
            foreach (RSHP rshp in Diagram.Relationships())
            {
                foreach (KE other in rshp.KEs.Where(ke => ke.Term != null && ke.Term != Diagram.Term))
                {
                    string text = Diagram.ShowRSHPType && rshp.Kind != null
                        ? string.Format("{0}: {1}", rshp.Kind.NameFormat, other.Term.NormalizedNameFormat)
                        : other.Term.NormalizedNameFormat;
                    termNode.Nodes.Add(text);
                }
            }
            termNode.Expand();
            legendLabel.Text = Diagram.Artifact != null ? Diagram.Artifact.Name : string.Empty;
        }
    }
}
