/*
 * Shows a graph in an embedded GraphicalArtifactUserControl for transforming the listed nodes into
 * an artifact. Init passes the graph, draw controller, window flag and node list to the control,
 * then loads its web view. Accept stores canvas positions for UML class diagrams and closes with
 * Yes.
 */
using Cake.DomainReuser.GraphicalArtifactContent.Model;
using Cake.DomainReuser.GraphicalArtifactContent.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    public partial class TransformationForm : Form
    {
        public TransformationForm()
        {
            InitializeComponent();
        }

        public bool Init(Graph graph, Controller.Draw newDrawController, bool nativeWindow, List<Node> listTransformKeToArtifact)
        {
            bool result = false;

            this.graphicalArtifactUserControlTransformation.Init(graph, newDrawController, nativeWindow, listTransformKeToArtifact, false);

            this.graphicalArtifactUserControlTransformation.loadWebVisualization();

            return result;
        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            // Positions are saved only when the graph type matches the engine's UML class diagram
            // artifact type name, ignoring case.
            if (string.Compare(this.graphicalArtifactUserControlTransformation.grafico.GraphType, this.graphicalArtifactUserControlTransformation.drawController.LocalEngine.UMLClassDiagramArtifactType.Name, true) == 0)
            {
                this.graphicalArtifactUserControlTransformation.updatePositionCanvas();
            }

            DialogResult = DialogResult.Yes;
        }
    }
}
