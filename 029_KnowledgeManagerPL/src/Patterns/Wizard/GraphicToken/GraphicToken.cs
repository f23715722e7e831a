using System.Drawing;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Patterns.Wizard.GraphicToken
{
    /// <summary>
    /// One token of a sample sentence in the new-pattern wizard: its text, which the user drags (left button)
    /// onto a relationship side.
    /// </summary>
    public class GraphicToken : Label
    {
        private SyntaxInputInfo token;

        public GraphicToken()
        {
            AutoSize = true;
            BorderStyle = BorderStyle.FixedSingle;
            Padding = new Padding(3);
            Margin = new Padding(2);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The token shown.
        /// </summary>
        public SyntaxInputInfo Token
        {
            get { return token; }
            set
            {
                token = value;
                Text = token != null ? token.GetText() : string.Empty;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && token != null)
            {
                DoDragDrop(this, DragDropEffects.Copy);
            }
        }
    }
}
