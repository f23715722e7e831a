/*
 * Drives two diagram editing dialogs on nodes built by hand and checks what they write back into
 * those nodes. The term test binds a node to an engine term, then runs TermForm's Init, Show and
 * accept click in that order, and compares the node's code, new-term flag and id with the term's.
 * The transformation test runs TransformationForm over a two-node graph once for each graph type
 * and checks whether the nodes' X positions were laid out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.GraphicalArtifactContent.Controller;
using Cake.DomainReuser.GraphicalArtifactContent.Model;
using Cake.DomainReuser.GraphicalArtifactContent.UserControls;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The diagram node term editor (TermForm) on a node that holds an engine term. (A node not edited yet starts by
    /// clearing the name box, whose TextChanged handler writes the name back: under Mono that loop ends the test host.)
    /// </summary>
    public class DiagramNodeTermTests
    {
        [Fact]
        public void ANodeOfAnEngineTermKeepsThatTerm()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            // Edited is set to true so the form skips the first-edit path named in the class
            // summary. The Id is built from the flow id, a colon, 't' and the term's internal
            // code, and the final assertion expects it unchanged.
            Node node = new Node { Id = "2:t" + pump.InternalCode, IdFlow = 2, CodeTerm = pump.InternalCode, Term = "pump", TermTag = "Noun", Edited = true };
            using (TermForm form = new TermForm())
            {
                // Init returns a bool that must be true before the form is shown. The DataStore
                // gets only the engine and null for its other services.
                Assert.True(form.Init(new DataStore(engine, null, null, null, DateTime.Now), node, new Graph()));
                // Showing the form creates its controls, so Find and PerformClick act on live
                // controls.
                form.Show();
                Assert.Equal("pump", form.Controls.Find("termTextBox", true)[0].Text);
                ((Button)form.Controls.Find("acceptButton", true)[0]).PerformClick();
            }

            // Comparing the three values as one array reports all of them together on a failure.
            // The accepted term keeps its code, is not flagged new, and the node id is not
            // rebuilt.
            Assert.Equal(new object[] { pump.InternalCode, false, "2:t" + pump.InternalCode }, new object[] { node.CodeTerm, node.IsNewTerm, node.Id });
        }

        [Fact]
        public void TransformationDiagramKeepsItsNodesPlacesOnlyForAUmlClassDiagram()
        {
            SessionEngine engine = new SessionEngine();
            // The same scenario runs for the UML class diagram type and for a type that is not it,
            // so both outcomes of the placement rule are checked.
            foreach (string type in new[] { engine.UMLClassDiagramArtifactType.Name, "Flow diagram" })
            {
                Graph graph = new Graph { GraphType = type };
                // Both nodes start at the default X, so an X that is positive and increasing
                // afterwards comes from the dialog's placement.
                Node first = new Node { Id = "1", IdFlow = 1, Term = "pump" };
                Node second = new Node { Id = "2", IdFlow = 2, Term = "valve" };
                graph.Nodes.Add(first.Id, first);
                graph.Nodes.Add(second.Id, second);
                using (TransformationForm form = new TransformationForm())
                {
                    form.Show();
                    // Show comes before Init here, the reverse of the term test. The list handed
                    // to Init holds only the second node.
                    form.Init(graph, new Draw(engine), true, new List<Node> { second });
                    ((Button)form.Controls.Find("acceptButton", true)[0]).PerformClick();
                    // Accept closes the form with DialogResult.Yes for both graph types; only the
                    // node positions differ.
                    Assert.Equal(DialogResult.Yes, form.DialogResult);
                }

                bool kept = type == engine.UMLClassDiagramArtifactType.Name;
                // For the UML type the first node must lie right of zero and the second further
                // right. For the other type this condition must be false.
                Assert.Equal(kept, first.X > 0 && second.X > first.X);
            }
        }
    }
}
