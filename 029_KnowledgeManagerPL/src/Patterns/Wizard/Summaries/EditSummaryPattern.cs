using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Patterns.Wizard.Summaries
{
    /// <summary>
    /// Whether patterns take part in the summary, and with which type and order; opened on the pattern whose
    /// values it shows first (none: not in the summary).
    /// </summary>
    public class EditSummaryPattern : KnowledgeManagerBaseForm
    {
        private readonly CheckBox summaryCheckBox = new CheckBox { Text = "Summary", AutoSize = true };
        private readonly ComboBox summaryTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly NumericUpDown summaryOrderNumericUpDown = new NumericUpDown { Minimum = 0, Maximum = int.MaxValue, Dock = DockStyle.Fill };

        public EditSummaryPattern()
        {
            Text = "Summary";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 130);
            summaryTypeComboBox.DataSource = System.Enum.GetValues(typeof(SummaryType));
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            layout.Controls.Add(summaryCheckBox, 0, 0);
            layout.Controls.Add(new Label { Text = "Type", AutoSize = true }, 0, 1);
            layout.Controls.Add(summaryTypeComboBox, 1, 1);
            layout.Controls.Add(new Label { Text = "Order", AutoSize = true }, 0, 2);
            layout.Controls.Add(summaryOrderNumericUpDown, 1, 2);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(okButton, 0, 3);
            layout.Controls.Add(cancelButton, 1, 3);
            Controls.Add(layout);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool Init(DataStore dataStore, Pattern pattern)
        {
            if (pattern != null)
            {
                summaryCheckBox.Checked = pattern.Summary;
                summaryTypeComboBox.SelectedItem = pattern.Summary_Type;
                summaryOrderNumericUpDown.Value = pattern.Summary_Order;
            }
            return Init(dataStore);
        }

        public bool Summary
        {
            get { return summaryCheckBox.Checked; }
        }

        public SummaryType SummaryType
        {
            get { return summaryTypeComboBox.SelectedItem is SummaryType type ? type : SummaryType.None; }
        }

        public int SummaryOrder
        {
            get { return (int)summaryOrderNumericUpDown.Value; }
        }
    }
}
