using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;

namespace KnowledgeManager.PL.Patterns.Wizard.GraphicToken
{
    /// <summary>
    /// One side of a relationship the wizard draws: the token (or slot restriction) it rests on, which the user
    /// drags to another side, and its concept order, either automatic (the host computes it from the side's
    /// place) or typed by the user.
    /// The host answers the side's requests for sub-position kinds, roles, term tags, semantics and slot
    /// restrictions through the Needed events, which the side itself does not raise.
    /// </summary>
    public class RshpSide : KnowledgeManagerBaseUserControl
    {
        public delegate int AutomaticConceptOrderNeededEventHandler(RshpSide side);
        public delegate void ConceptOrderChangedEventHandler(RshpSide side);
        public delegate DataTable RSHPSubPositionKindsNeededEventHandler(object sender, EventArgs e);
        public delegate SemanticItem SemanticNeededEventHandler(object sender, EventArgs e);
        public delegate Term_Tag TermTagNeededEventHandler(object sender, EventArgs e);
        public delegate DataRow RoleNeededEventHandler(object sender, EventArgs e);
        public delegate DataRow RoleFromEnumNeededEventHandler(object sender, PatternSLOTKind patternSLOTKind);
        public delegate SlotRestrictionSetup SlotRestrictionSetupNeededEventHandler(object sender, SlotRestrictionSetup slotRestrictionSetup);
        public delegate SlotRestrictionSetup SlotRestrictionSetupFromInternalCodeNeededEventHandler(object sender, int patternSlotInternalCode);

        /// <summary>
        /// The mouse went down on the side (the sender is the side): the host starts dragging it.
        /// </summary>
        public event MouseEventHandler RshpSideMouseDown;
        public event AutomaticConceptOrderNeededEventHandler AutomaticConceptOrderNeeded;
        public event ConceptOrderChangedEventHandler ConceptOrderChanged;
        public event RSHPSubPositionKindsNeededEventHandler RSHPSubPositionKindsNeeded;
        public event SemanticNeededEventHandler SemanticNeeded;
        public event TermTagNeededEventHandler TermTagNeeded;
        public event RoleNeededEventHandler RoleNeeded;
        public event RoleFromEnumNeededEventHandler RoleFromEnumNeeded;
        public event SlotRestrictionSetupNeededEventHandler SlotRestrictionSetupNeeded;
        public event SlotRestrictionSetupFromInternalCodeNeededEventHandler SlotRestrictionSetupFromInternalCodeNeeded;

        private readonly Label nameLabel;
        private readonly CheckBox automaticConceptOrderCheckBox;
        private readonly NumericUpDown conceptOrderNumericUpDown;
        private bool refreshing;

        public RshpSide()
        {
            nameLabel = new Label { Name = "nameLabel", AutoSize = true, Location = new Point(3, 3), Cursor = Cursors.Hand };
            automaticConceptOrderCheckBox = new CheckBox { Name = "automaticConceptOrderCheckBox", Text = "Automatic order", AutoSize = true, Location = new Point(3, 24), Checked = true };
            conceptOrderNumericUpDown = new NumericUpDown { Name = "conceptOrderNumericUpDown", Location = new Point(3, 48), Width = 60, Minimum = 0, Maximum = byte.MaxValue, Enabled = false };
            nameLabel.MouseDown += (sender, e) => OnRshpSideMouseDown(e);
            automaticConceptOrderCheckBox.CheckedChanged += (sender, e) => AutomaticConceptOrderCheckedChanged();
            conceptOrderNumericUpDown.ValueChanged += (sender, e) => ConceptOrderValueChanged();
            Controls.AddRange(new Control[] { nameLabel, automaticConceptOrderCheckBox, conceptOrderNumericUpDown });
            Size = new Size(130, 74);
        }

        /// <summary>
        /// The token the side rests on (null when it rests on a slot restriction only).
        /// </summary>
        public SyntaxInputInfo Token { get; private set; }

        public SlotSetup SlotSetup { get; private set; }

        public SlotRestrictionSetup SlotRestrictionSetup { get; private set; }

        public Pattern_SLOT_RSHP_Info RshpInfo { get; private set; }

        /// <summary>
        /// The index of the slot in the pattern's restrictions (-1: none).
        /// </summary>
        public int SlotIndex { get; private set; }

        public int ConceptOrder
        {
            get { return RshpInfo != null ? RshpInfo.ConceptOrderOfTheSLOT : 0; }
        }

        public bool AutomaticConceptOrder
        {
            get { return automaticConceptOrderCheckBox.Checked; }
        }

        /// <summary>
        /// Shows the side for the token (or the slot restriction). Its concept order is automatic unless the
        /// relationship info already carries one.
        /// </summary>
        public bool Init(DataStore dataStore, SyntaxInputInfo token, SlotSetup slotSetup, SlotRestrictionSetup slotRestrictionSetup,
            Pattern_SLOT_RSHP_Info rshpInfo, int slotIndex)
        {
            bool result = Init(dataStore);
            Token = token;
            SlotSetup = slotSetup;
            SlotRestrictionSetup = slotRestrictionSetup;
            RshpInfo = rshpInfo ?? new Pattern_SLOT_RSHP_Info();
            SlotIndex = slotIndex;
            nameLabel.Text = token != null ? token.GetText() : slotRestrictionSetup != null ? slotRestrictionSetup.GetFormattedString() : string.Empty;

            refreshing = true;
            automaticConceptOrderCheckBox.Checked = RshpInfo.ConceptOrderOfTheSLOT == 0;
            conceptOrderNumericUpDown.Enabled = !automaticConceptOrderCheckBox.Checked;
            conceptOrderNumericUpDown.Value = RshpInfo.ConceptOrderOfTheSLOT;
            refreshing = false;
            return result;
        }

        /// <summary>
        /// Asks the host for the automatic concept order again (the side's place changed); a typed order stays.
        /// </summary>
        public void RefreshConceptOrder()
        {
            if (AutomaticConceptOrder && RshpInfo != null && AutomaticConceptOrderNeeded != null)
            {
                int order = Math.Max(0, Math.Min(byte.MaxValue, AutomaticConceptOrderNeeded(this)));
                RshpInfo.ConceptOrderOfTheSLOT = (byte)order;
                refreshing = true;
                conceptOrderNumericUpDown.Value = order;
                refreshing = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            OnRshpSideMouseDown(e);
        }

        private void OnRshpSideMouseDown(MouseEventArgs e)
        {
            RshpSideMouseDown?.Invoke(this, e);
        }

        private void AutomaticConceptOrderCheckedChanged()
        {
            if (refreshing)
            {
                return;
            }
            conceptOrderNumericUpDown.Enabled = !automaticConceptOrderCheckBox.Checked;
            RefreshConceptOrder();
            ConceptOrderChanged?.Invoke(this);
        }

        private void ConceptOrderValueChanged()
        {
            if (refreshing || RshpInfo == null)
            {
                return;
            }
            RshpInfo.ConceptOrderOfTheSLOT = (byte)conceptOrderNumericUpDown.Value;
            ConceptOrderChanged?.Invoke(this);
        }
    }
}
