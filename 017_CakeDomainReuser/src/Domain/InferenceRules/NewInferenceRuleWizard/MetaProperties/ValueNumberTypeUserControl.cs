/*
 * Edits a metaproperty's value as a number typed into a text box, or supplies a cluster value when
 * no metaproperty is involved. The metaproperty Init overload shows an existing numeric value, or
 * converts the metaproperty to float with an empty string. This control has no handler that copies
 * edits back into the metaproperty; the text is exposed through ValueNumber. ValidateNumberTextBox
 * rejects blank input, and ValidationNumberDouble rejects text that does not parse as a number
 * while also recording in IsInteger whether it parses as an integer.
 */
using System;
using System.Windows.Forms;

using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL.Base;


namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    /// <summary></summary>
    public partial class ValueNumberTypeUserControl : KnowledgeManagerBaseUserControl
    {
        #region Private fields

        private SlotRestrictionSetup_MetapropertyInfo metaproperty;
        /// <summary>
        /// Set by each ValidationNumberDouble call, so it reflects the text only as of the last
        /// validation.
        /// </summary>
        private bool isInteger;

        #endregion

        #region Public properties

        /// <summary></summary>
        public string ValueNumber
        {
            // Reads and writes the text box directly, so it returns whatever the user typed,
            // unchecked until a validation method runs.
            get
            {
                return this.valueNumberTextBox.Text;
            }
            set
            {
                this.valueNumberTextBox.Text = value;
            }
        }

        /// <summary></summary>
        public bool IsInteger
        {
            get
            {
                return this.isInteger;
            }
            set
            {
                this.isInteger = value;
            }
        }

        #endregion

        /// <summary></summary>
        public ValueNumberTypeUserControl() : base()
        {
            this.InitializeComponent();
            // Error messages are loaded before being cleared, so the validation methods can find
            // the text box's localized message.
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);
        }

        /// <summary></summary>
        /// <param name="dataStore"></param>
        /// <param name="metaproperty"></param>
        /// <returns></returns>
        public new bool Init(DataStore dataStore, SlotRestrictionSetup_MetapropertyInfo metaproperty)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                try
                {
                    this.metaproperty = metaproperty;
                    if (metaproperty != null)
                    {
                        // For these three types the stored string is shown as is; every other type
                        // is converted.
                        if (metaproperty.ValueType == METAPROPERTIESIndexValueType.@float ||
                            metaproperty.ValueType == METAPROPERTIESIndexValueType.Terminology_Element_Enumeration ||
                            metaproperty.ValueType == METAPROPERTIESIndexValueType.@int)
                        {
                            this.valueNumberTextBox.Text = metaproperty.VALUE_As_String;
                        }
                        else
                        {
                            // Conversion leaves the text box empty and the metaproperty with an
                            // empty float value, so ValidateNumberTextBox fails until the user
                            // types something.
                            this.SetValueNumberFromTextBox();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);

                    result = false;
                }
            }

            return result;
        }

        /// <summary></summary>
        /// <param name="dataStore"></param>
        /// <returns></returns>
        public new bool Init(DataStore dataStore)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                try
                {
                    // For cluster use only the label changes; the text box starts with its
                    // designer content.
                    this.valueNumberLabel.Text = Resources.ClusterValue;
                }
                catch (Exception ex)
                {
                    LogV15.GetInstance().WriteException(ex);

                    result = false;
                }
            }

            return result;
        }

        /// <summary></summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueNumberTypeUserControl_Load(object sender, EventArgs e)
        {
            this.valueNumberTextBox.Focus();
        }

        /// <summary></summary>
        private void SetValueNumberFromTextBox()
        {
            // Slot references are cleared only when the old type used them; then the value is
            // reset to an empty float.
            if (this.metaproperty != null)
            {
                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT = null;
                }

                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.pattern_SLOT_fromApplication)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT_List = null;
                }

                // Se puede cambiar el tipo correcto ya con el valor.
                this.metaproperty.VALUE_As_String = string.Empty;
                // Se mostrará este tipo de valor si se guarda y se vuelve a indexar la solución.
                this.metaproperty.ValueType = METAPROPERTIESIndexValueType.@float;
            }
        }

        /// <summary></summary>
        /// <returns></returns>
        public bool ValidateNumberTextBox()
        {
            bool result = false;

            // Whitespace-only text counts as empty, so the method returns false.
            result = this.valueNumberTextBox.Text.Length == 0 || this.valueNumberTextBox.Text.Trim().Length == 0;

            if (result)
            {
                string errorMessage = null;
                if (this.localizedErrorMessages.TryGetValue(this.valueNumberTextBox, out errorMessage))
                {
                    this.errorProvider1.SetError(this.valueNumberTextBox, errorMessage);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.valueNumberTextBox, string.Empty);
            }

            return !result;
        }

        /// <summary></summary>
        /// <returns></returns>
        public bool ValidationNumberDouble()
        {
            bool result = false;

            // Parsing uses the current culture: with '.' as the decimal separator, "3.5" passes
            // and "abc" fails.
            result = double.TryParse(this.valueNumberTextBox.Text, out double number);

            if (!result)
            {
                string errorMessage = null;
                // NUMBER_INCORRECT is shown only when a localized entry exists for the text box;
                // the looked-up text itself is not used.
                if (this.localizedErrorMessages.TryGetValue(this.valueNumberTextBox, out errorMessage))
                {
                    this.errorProvider1.SetError(this.valueNumberTextBox, Resources.NUMBER_INCORRECT);
                }
            }
            else
            {
                this.errorProvider1.SetError(this.valueNumberTextBox, string.Empty);
            }

            // Computed even when the double parse failed: "42" sets it true, and "3.5" sets it
            // false.
            this.isInteger = int.TryParse(this.valueNumberTextBox.Text, out int intNumber);

            return result;
        }
    }
}
