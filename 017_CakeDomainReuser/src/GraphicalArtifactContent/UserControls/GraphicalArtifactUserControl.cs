// The diagram control of the transformation diagram (TransformationForm). It stands in for the web visualization the
// program draws its diagrams with: the graph's nodes are drawn as boxes in their flow order (those to be transformed
// into artifacts marked), and their places on the canvas are written back to the nodes when asked.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.GraphicalArtifactContent.Model;

namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    public class GraphicalArtifactUserControl : UserControl
    {
        private const int NodeWidth = 140;
        private const int NodeHeight = 40;
        private const int Gap = 30;

        internal Graph grafico;
        internal Controller.Draw drawController;
        private bool nativeWindow;
        private bool editable;
        private HashSet<Node> nodesToTransform = new HashSet<Node>();
        private readonly Dictionary<Node, Rectangle> canvas = new Dictionary<Node, Rectangle>();

        public GraphicalArtifactUserControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// The graph to draw, its controller and the nodes to be transformed into artifacts; an editable diagram
        /// lets its nodes be dragged.
        /// </summary>
        public bool Init(Graph graph, Controller.Draw newDrawController, bool nativeWindow, List<Node> listTransformKeToArtifact, bool editable)
        {
            grafico = graph;
            drawController = newDrawController;
            this.nativeWindow = nativeWindow;
            this.editable = editable;
            nodesToTransform = new HashSet<Node>(listTransformKeToArtifact ?? new List<Node>());
            return graph != null && newDrawController != null;
        }

        /// <summary>
        /// Lays the graph's nodes out on the canvas, each at its place when it has one, the others in rows by flow
        /// number, and draws them.
        /// </summary>
        public void loadWebVisualization()
        {
            canvas.Clear();
            if (grafico != null)
            {
                int perRow = System.Math.Max(1, (System.Math.Max(Width, NodeWidth + Gap) - Gap) / (NodeWidth + Gap));
                int index = 0;
                foreach (Node node in grafico.Nodes.Values.OrderBy(n => n.IdFlow))
                {
                    Point place = node.X > 0 || node.Y > 0
                        ? new Point(node.X, node.Y)
                        : new Point(Gap + (index % perRow) * (NodeWidth + Gap), Gap + (index / perRow) * (NodeHeight + Gap));
                    canvas[node] = new Rectangle(place, new Size(NodeWidth, NodeHeight));
                    index++;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Writes each node's place on the canvas back to the node.
        /// </summary>
        public void updatePositionCanvas()
        {
            foreach (KeyValuePair<Node, Rectangle> placed in canvas)
            {
                placed.Key.X = placed.Value.X;
                placed.Key.Y = placed.Value.Y;
            }
        }

        private Node dragged;
        private Point dragOffset;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (editable)
            {
                dragged = canvas.Where(placed => placed.Value.Contains(e.Location)).Select(placed => placed.Key).LastOrDefault();
                if (dragged != null)
                {
                    dragOffset = new Point(e.X - canvas[dragged].X, e.Y - canvas[dragged].Y);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged != null)
            {
                canvas[dragged] = new Rectangle(new Point(e.X - dragOffset.X, e.Y - dragOffset.Y), canvas[dragged].Size);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragged = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Node, Rectangle> placed in canvas)
            {
                Brush fill = nodesToTransform.Contains(placed.Key) ? Brushes.LightGoldenrodYellow : Brushes.AliceBlue;
                e.Graphics.FillRectangle(fill, placed.Value);
                e.Graphics.DrawRectangle(Pens.SteelBlue, placed.Value);
                TextRenderer.DrawText(e.Graphics, placed.Key.Term ?? string.Empty, Font, placed.Value, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
