using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Patterns.Wizard.GraphicToken
{
    /// <summary>
    /// The tokens of one slot of the new-pattern wizard, in a row (one GraphicToken per token, held in a table
    /// layout panel), with the slot setup they belong to.
    /// </summary>
    public class GraphicTokens : UserControl
    {
        private readonly TableLayoutPanel tokensTableLayoutPanel;
        private List<SyntaxInputInfo> tokens;

        public GraphicTokens()
        {
            tokensTableLayoutPanel = new TableLayoutPanel
            {
                Name = "tokensTableLayoutPanel",
                Dock = DockStyle.Fill,
                AutoSize = true,
                RowCount = 1,
                ColumnCount = 0,
                GrowStyle = TableLayoutPanelGrowStyle.AddColumns
            };
            Controls.Add(tokensTableLayoutPanel);
            AutoSize = true;
        }

        /// <summary>
        /// The slot setup the tokens belong to.
        /// </summary>
        public SlotSetup SlotSetup { get; set; }

        /// <summary>
        /// The tokens shown; setting them rebuilds the row (none when null).
        /// </summary>
        public List<SyntaxInputInfo> Tokens
        {
            get { return tokens; }
            set
            {
                tokens = value;
                tokensTableLayoutPanel.SuspendLayout();
                tokensTableLayoutPanel.Controls.Clear();
                tokensTableLayoutPanel.ColumnStyles.Clear();
                tokensTableLayoutPanel.ColumnCount = 0;
                if (tokens != null)
                {
                    foreach (SyntaxInputInfo token in tokens)
                    {
                        tokensTableLayoutPanel.ColumnCount++;
                        tokensTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                        tokensTableLayoutPanel.Controls.Add(new GraphicToken { Token = token }, tokensTableLayoutPanel.ColumnCount - 1, 0);
                    }
                }
                tokensTableLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// The token controls, in the row's order.
        /// </summary>
        public List<GraphicToken> GraphicTokenList
        {
            get { return tokensTableLayoutPanel.Controls.OfType<GraphicToken>().ToList(); }
        }
    }
}
