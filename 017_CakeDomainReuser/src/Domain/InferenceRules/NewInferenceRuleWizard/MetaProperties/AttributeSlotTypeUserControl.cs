/*
 * Lets the user pick a pattern slot for a metaproperty's attribute or value through a modal tree
 * selector window, and shows the chosen slot as read-only text. Init must run first: it stores the
 * pattern name, the slot list and the metaproperty. It then either loads an existing slot into the
 * text box or clears the metaproperty's string form. On Load, and on each click of the text box,
 * SelectSlot opens the selector. A confirmed choice is written to the text box, to PatternSlot and
 * RepetitiveSlot, and into the metaproperty's attribute or value members. ValidateSlotTextBox
 * reports false while no slot is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Patterns.Wizard.PatternSlotSelection;
using Cake.Utilities;
using KnowledgeManager.PL.Base;


namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    /// <summary></summary>
    public partial class AttributeSlotTypeUserControl : KnowledgeManagerBaseUserControl
    {
        #region Private fields

        /// <summary>
        /// Passed to the selector window. It becomes true once the user clicks a text box that
        /// already shows a slot, and together with the text it decides whether Load opens the
        /// selector on its own.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// Chooses which side of the metaproperty is read and written: the ATTRIBUTE_ members when
        /// true, the VALUE_ members when false.
        /// </summary>
        private bool isAttribute;
        /// <summary>
        /// Candidate slots, handed unchanged to the selector window.
        /// </summary>
        private List<SlotRestrictionSetup> patternSlots;
        /// <summary>
        /// Currently selected slot. It is handed to the selector as its starting selection and
        /// replaced only after a confirmed pick.
        /// </summary>
        private SlotRestrictionSetup patternSlot;
        private SlotRestrictionSetup_MetapropertyInfo metaproperty;
        /// <summary>
        /// Repetition flag of the current slot, taken from the metaproperty in Init or from the
        /// selector after a pick.
        /// </summary>
        private bool repetitiveSlot;
        /// <summary>
        /// After a successful Init this is never blank, because null or whitespace-only input
        /// becomes Resources.No_Name.
        /// </summary>
        private string patternName;

        #endregion

        #region Public properties

        /// <summary></summary>
        public SlotRestrictionSetup PatternSlot
        {
            get
            {
                return this.patternSlot;
            }
            set
            {
                this.patternSlot = value;
            }
        }

        /// <summary></summary>
        public bool RepetitiveSlot
        {
            get
            {
                return this.repetitiveSlot;
            }

            // Only the control itself changes this, copying the selector's IsRepetitiveSlot.
            private set
            {
                this.repetitiveSlot = value;
            }
        }

        #endregion

        /// <summary></summary>
        public AttributeSlotTypeUserControl() : base()
        {
            this.InitializeComponent();
            // Localized error texts are loaded from the control collection before being cleared,
            // so ValidateSlotTextBox can later look up the text box's message.
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);
        }

        /// <summary></summary>
        /// <param name="dataStore"></param>
        /// <param name="patternName"></param>
        /// <param name="metaproperty"></param>
        /// <param name="patternSlots"></param>
        /// <param name="isEdit"></param>
        /// <param name="isAttribute"></param>
        /// <returns></returns>
        public bool Init(DataStore dataStore, string patternName, SlotRestrictionSetup_MetapropertyInfo metaproperty, List<SlotRestrictionSetup> patternSlots,
            bool isEdit, bool isAttribute)
        {
            // If base initialization fails, nothing below runs and false is returned.
            bool result = base.Init(dataStore);
            if (result)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(patternName))
                    {
                        this.patternName = patternName;
                    }
                    else
                    {
                        this.patternName = Resources.No_Name;
                    }

                    this.isEdit = isEdit;
                    this.isAttribute = isAttribute;
                    this.patternSlots = patternSlots;
                    this.metaproperty = metaproperty;

                    // For attributes the label keeps its designer text; otherwise it switches to
                    // the value-slot caption.
                    if (!isAttribute)
                    {
                        this.attributeSlotLabel.Text = Resources.LabelValueSlot;
                    }

                    // With a null metaproperty only the label and fields are set. The text box
                    // stays empty, so Load will open the selector.
                    if (metaproperty != null)
                    {
                        if (isAttribute)
                        {
                            // An existing slot is shown in formatted form and adopted as the
                            // current selection with its repetition flag. Without one, the
                            // metaproperty's attribute string is cleared.
                            if (metaproperty.ATTRIBUTE_As_Pattern_SLOT != null)
                            {
                                this.attributeSlotTextBox.Text = metaproperty.ATTRIBUTE_As_Pattern_SLOT.GetFormattedString();
                                this.patternSlot = metaproperty.ATTRIBUTE_As_Pattern_SLOT;
                                this.repetitiveSlot = metaproperty.RepetitiveAttribute;
                            }
                            else
                            {
                                this.SetSlotFromTextBox();
                            }
                        }
                        else
                        {
                            // Same as the attribute branch, but using the VALUE_ slot and
                            // RepetitiveValue.
                            if (metaproperty.VALUE_As_Pattern_SLOT != null)
                            {
                                this.attributeSlotTextBox.Text = metaproperty.VALUE_As_Pattern_SLOT.GetFormattedString();
                                this.patternSlot = metaproperty.VALUE_As_Pattern_SLOT;
                                this.repetitiveSlot = metaproperty.RepetitiveValue;
                            }
                            else
                            {
                                this.SetSlotFromTextBox();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as one inside GetFormattedString, is logged and turns the
                    // result into false. Fields assigned before the failure stay assigned.
                    LogV15.GetInstance().WriteException(ex);

                    result = false;
                }
            }

            return result;
        }

        /// <summary></summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void attributeSlotTextBox_Click(object sender, EventArgs e)
        {
            // A click on a text box that already shows a slot switches the selector into edit
            // mode. An empty box leaves the flag as Init set it.
            if (this.attributeSlotTextBox.Text != string.Empty)
            {
                this.isEdit = true;
            }

            this.SelectSlot();
        }

        /// <summary></summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AttributeSlotTypeUserControl_Load(object sender, EventArgs e)
        {
            // Opens the selector as soon as the control loads, unless it is editing and a slot is
            // already shown. For example, isEdit true with empty text still opens it.
            if (!this.isEdit || this.attributeSlotTextBox.Text == string.Empty)
            {
                this.SelectSlot();
            }
        }

        #region Private Methods

        /// <summary></summary>
        private void SelectSlot()
        {
            try
            {

                bool? dialogResult = new bool?(false);

                PatternSlotTreeSelectorWindow view = new PatternSlotTreeSelectorWindow();
                view.Init(dataStore, this.patternName, this.patternSlot, this.patternSlots, this.metaproperty, this.isEdit, false, false);
                view.SetOwner(this.FindForm()); // FindForm method Retrieves the form that the control is on
                dialogResult = view.ShowDialog();

                // Cancelling, closing the window, or a null slot list leaves every field and the
                // metaproperty unchanged.
                if (!(dialogResult != null && dialogResult == true && view.PatternSlotsForListOfSlots != null))
                {
                    return;
                }

                // Only the first returned slot is used; an empty list returns without changes.
                SlotRestrictionSetup patternSlot = view.PatternSlotsForListOfSlots.FirstOrDefault();
                if (patternSlot == null)
                {
                    return;
                }

                this.RepetitiveSlot = view.IsRepetitiveSlot;
                this.attributeSlotTextBox.Text = patternSlot.GetFormattedString();
                // The metaproperty is updated only when Init was given one. The value branch also
                // sets ValueType to Terminology_Element_Bookmark_Enumeration.
                if (this.metaproperty != null)
                {
                    if (isAttribute)
                    {
                        this.metaproperty.ATTRIBUTE_As_Pattern_SLOT = patternSlot;
                        this.metaproperty.RepetitiveAttribute = view.IsRepetitiveSlot;
                    }
                    else
                    {
                        this.metaproperty.VALUE_As_Pattern_SLOT = patternSlot;
                        this.metaproperty.RepetitiveValue = view.IsRepetitiveSlot;
                        this.metaproperty.ValueType = METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration;
                    }
                }
                // Assigned after the metaproperty, so the next selector opens with this slot
                // preselected.
                this.patternSlot = patternSlot;
            }
            catch (Exception ex)
            {
                // Errors from the selector or from slot formatting are logged and shown in a
                // warning box owned by the hosting form. They do not propagate to the click or
                // Load handler.
                LogV15.GetInstance().WriteException(ex);

                MessageBox.Show(this.FindForm(), Resources.CANNOT_SELECT_SLOT, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary></summary>
        /// <param name="slotRestriction"></param>
        /// <returns></returns>
        private bool IsRepetitive(SlotRestrictionSetup slotRestriction)
        {
            bool result = false;

            return result;
        }

        /// <summary></summary>
        /// <returns></returns>
        public bool ValidateSlotTextBox()
        {
            bool result = false;

            // Whitespace-only text counts as empty: "   " trims to length 0, so result is true and
            // the method returns false.
            result = this.attributeSlotTextBox.Text.Length == 0 || this.attributeSlotTextBox.Text.Trim().Length == 0;

            if (result)
            {
                string errorMessage = null;
                // The error icon appears only if a localized message was registered for the text
                // box. Otherwise the box is still reported invalid, but no message is shown.
                if (this.localizedErrorMessages.TryGetValue(this.attributeSlotTextBox, out errorMessage))
                {
                    this.errorProvider1.SetError(this.attributeSlotTextBox, errorMessage);
                }
            }
            else
            {
                // A non-empty box clears any earlier error.
                this.errorProvider1.SetError(this.attributeSlotTextBox, string.Empty);
            }

            return !result;
        }

        /// <summary></summary>
        private void SetSlotFromTextBox()
        {
            // Called only from Init, with a non-null metaproperty that has no slot yet on the
            // chosen side. It clears that side's string form.
            if (this.isAttribute)
            {
                this.metaproperty.ATTRIBUTE_As_String = null;
            }
            else
            {
                this.metaproperty.VALUE_As_String = null;
                // The application slot list is dropped only when the value type says it is in use;
                // then the type is set to the slot kind.
                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.pattern_SLOT_fromApplication)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT_List = null;
                }

                this.metaproperty.ValueType = METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration;
            }
        }

        #endregion
    }
}
