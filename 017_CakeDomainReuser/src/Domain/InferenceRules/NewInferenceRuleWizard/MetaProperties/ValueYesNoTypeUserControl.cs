/*
 * Edits a metaproperty's value as yes or no with two radio buttons, or supplies a cluster yes/no
 * value. The metaproperty Init overload restores a stored boolean into the buttons, or converts
 * the metaproperty to the yes/no type from the current buttons. After that, each change of the yes
 * button runs SetValueBooleanFromRadioButton, which updates ValueYesNo and writes "True" or
 * "False" into the metaproperty. The DataStore-only overload relabels the control and reads the
 * button state into ValueYesNo.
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
    public partial class ValueYesNoTypeUserControl : KnowledgeManagerBaseUserControl
    {
        #region Private fields

        private bool valueYesNo;
        private SlotRestrictionSetup_MetapropertyInfo metaproperty;

        #endregion

        #region Public properties

        /// <summary></summary>
        /// <remarks>It's false because the value could be "Yes" or "No" and in Yes or No radio button the "Yes" radio button is selected</remarks>
        public bool DefaultYesNoValue
        {
            get
            {
                return false;
            }
        }

        /// <summary></summary>
        public bool ValueYesNo
        {
            get
            {
                return this.valueYesNo;
            }

            set
            {
                this.valueYesNo = value;
            }
        }

        /// <summary></summary>
        public string ValueYesNoAsString
        {
            get
            {
                // The invariant culture gives "True" or "False", which bool.TryParse in Init reads
                // back.
                return this.valueYesNo.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #endregion

        /// <summary></summary>
        public ValueYesNoTypeUserControl() : base()
        {
            this.InitializeComponent();
            // The field starts false even though the designer checks the yes button. An Init
            // overload or a CheckedChanged event brings it in line with the buttons.
            this.valueYesNo = this.DefaultYesNoValue;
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
                    // Assigned before the buttons change, so CheckedChanged events raised below
                    // already write to it.
                    this.metaproperty = metaproperty;
                    if (metaproperty != null)
                    {
                        // bool.TryParse ignores case, so "true" and "FALSE" are read. Null or any
                        // other text fails and falls back to DefaultYesNoValue, which is false.
                        if (metaproperty.ValueType == METAPROPERTIESIndexValueType.yesno_boolean)
                        {
                            // Se establece el false por defecto; el valor indica el radio buton que estará seleccionado
                            bool parseResult = bool.TryParse(metaproperty.VALUE_As_String, out this.valueYesNo);
                            if (!parseResult)
                            {
                                this.valueYesNo = this.DefaultYesNoValue;
                            }

                            // Both buttons are set explicitly because clearing one radio button
                            // does not check its partner. For a stored "False", unchecking yes
                            // raises CheckedChanged, which writes "False" back and keeps the type.
                            this.yesRadioButton.Checked = this.valueYesNo;
                            this.noRadioButton.Checked = !this.valueYesNo;
                        }
                        else
                        {
                            // Any other type is converted immediately. With yes checked by
                            // default, the metaproperty gets "True" and the type yesno_boolean.
                            this.SetValueBooleanFromRadioButton();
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
                    this.valueYesNoLabel.Text = Resources.ClusterValue;
                    // No metaproperty is involved here; the field simply mirrors the buttons.
                    if (this.yesRadioButton.Checked)
                    {
                        this.valueYesNo = true;
                    }
                    else
                    {
                        this.valueYesNo = false;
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
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueYesNoTypeUserControl_Load(object sender, EventArgs e)
        {
            this.yesRadioButton.Focus();
        }

        /// <summary></summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the yes button is wired. That suffices because every switch between the two
            // buttons changes its Checked state.
            this.SetValueBooleanFromRadioButton();
        }

        #region Private Methods 

        /// <summary></summary>
        private void SetValueBooleanFromRadioButton()
        {
            if (this.yesRadioButton.Checked) // "Yes" is checked
            {
                this.valueYesNo = true;
            }
            else
            {
                this.valueYesNo = false;
            }

            if (this.metaproperty != null)
            {
                // Slot references are cleared only when the previous type used them. Once the type
                // is yesno_boolean, both tests fail on later calls.
                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT = null;
                }

                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.pattern_SLOT_fromApplication)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT_List = null;
                }

                this.metaproperty.VALUE_As_String = this.ValueYesNoAsString;
                this.metaproperty.ValueType = METAPROPERTIESIndexValueType.yesno_boolean;
            }
        }

        #endregion
    }
}
