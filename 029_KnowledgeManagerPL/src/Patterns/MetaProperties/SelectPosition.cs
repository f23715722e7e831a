using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Patterns.MetaProperties
{
    /// <summary>
    /// Asks the position a slot takes in a metaproperty's list of slots; it offers the slot's own position in its
    /// pattern, or the one after the list's last.
    /// </summary>
    public class SelectPosition : KnowledgeManagerBaseForm
    {
        private readonly NumericUpDown positionNumericUpDown = new NumericUpDown { Minimum = 0, Maximum = byte.MaxValue, Dock = DockStyle.Fill };

        public SelectPosition()
        {
            Text = "Position";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 70);
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            layout.Controls.Add(new Label { Text = "Position", AutoSize = true }, 0, 0);
            layout.Controls.Add(positionNumericUpDown, 1, 0);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(okButton, 0, 1);
            layout.Controls.Add(cancelButton, 1, 1);
            Controls.Add(layout);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool Init(DataStore dataStore, SlotRestrictionSetup_MetapropertyInfo metaproperty, SlotRestrictionSetup slot)
        {
            int position = slot?.OriginalPatternSlot?.Position ?? 0;
            if (position == 0 && metaproperty?.VALUE_As_Pattern_SLOT_List?.Count > 0)
            {
                position = metaproperty.VALUE_As_Pattern_SLOT_List.Max(chosen => chosen.Position) + 1;
            }
            positionNumericUpDown.Value = System.Math.Min(position, byte.MaxValue);
            return Init(dataStore);
        }

        public byte Position
        {
            get { return (byte)positionNumericUpDown.Value; }
        }
    }
}
