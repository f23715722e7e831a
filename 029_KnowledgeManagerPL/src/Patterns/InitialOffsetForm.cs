using System.Windows.Forms;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Patterns
{
    /// <summary>
    /// Asks for the weight the renumbering starts at and the gap between two weights.
    /// </summary>
    public class InitialOffsetForm : KnowledgeManagerBaseForm
    {
        private readonly NumericUpDown initialOffsetNumericUpDown = new NumericUpDown { Minimum = 0, Maximum = int.MaxValue, Value = 1, Dock = DockStyle.Fill };
        private readonly NumericUpDown gapNumericUpDown = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Value = 1, Dock = DockStyle.Fill };

        public InitialOffsetForm()
        {
            Text = "Weights";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 100);
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            layout.Controls.Add(new Label { Text = "Initial offset", AutoSize = true }, 0, 0);
            layout.Controls.Add(initialOffsetNumericUpDown, 1, 0);
            layout.Controls.Add(new Label { Text = "Gap", AutoSize = true }, 0, 1);
            layout.Controls.Add(gapNumericUpDown, 1, 1);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(okButton, 0, 2);
            layout.Controls.Add(cancelButton, 1, 2);
            Controls.Add(layout);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public int InitialOffset
        {
            get { return (int)initialOffsetNumericUpDown.Value; }
        }

        public int Gap
        {
            get { return (int)gapNumericUpDown.Value; }
        }
    }
}
