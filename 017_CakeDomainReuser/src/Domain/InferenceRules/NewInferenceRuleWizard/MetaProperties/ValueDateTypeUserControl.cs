/*
 * Edits a metaproperty's value as a date with a DateTimePicker, or supplies a cluster date when no
 * metaproperty is involved. The metaproperty Init overload loads an existing date, or converts the
 * metaproperty to the date type using the picker's current value. After that, every picker change
 * rewrites ValueDate and the metaproperty through SetValueDataFromDateTimePicker. The overload
 * taking a flag only relabels the control and reads the initial date into ValueDate.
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
    public partial class ValueDateTypeUserControl : KnowledgeManagerBaseUserControl
    {
        #region Private fields

        /// <summary>
        /// The date as the picker's short date string in the current culture; the same text is
        /// stored in VALUE_As_String.
        /// </summary>
        private string valueDate;
        private SlotRestrictionSetup_MetapropertyInfo metaproperty;
        /// <summary>
        /// Stored by the cluster overload of Init.
        /// </summary>
        private bool clusterization;

        #endregion

        #region Public properties

        /// <summary></summary>
        public string ValueDate
        {
            get
            {
                return this.valueDate;
            }
            set
            {
                this.valueDate = value;
            }
        }

        #endregion

        /// <summary></summary>
        public ValueDateTypeUserControl() : base()
        {
            this.InitializeComponent();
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
                    // Assigned before the picker is touched, so a ValueChanged raised by setting
                    // Value already writes to this metaproperty.
                    this.metaproperty = metaproperty;
                    if (metaproperty != null)
                    {
                        if (metaproperty.ValueType == METAPROPERTIESIndexValueType.date)
                        {
                            // A null or unparsable VALUE_As_String throws here, and Init returns
                            // false. When the parsed date differs from the picker's value,
                            // ValueChanged rewrites VALUE_As_String in short-date form.
                            this.valueDateTimePicker.Value = DateTime.Parse(metaproperty.VALUE_As_String);
                        }
                        else
                        {
                            // Any other value type is switched to date immediately, with the
                            // picker's current date as the value.
                            this.SetValueDataFromDateTimePicker();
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
        /// <param name="clusterization"></param>
        /// <returns></returns>
        public new bool Init(DataStore dataStore, bool clusterization)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                try
                {
                    this.clusterization = clusterization;
                    this.valueDateLabel.Text = Resources.ClusterValueDate;
                    // Read now because ValueChanged fires only on later changes.
                    this.valueDate = this.valueDateTimePicker.Value.ToShortDateString();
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
        private void ValueDateTypeUserControl_Load(object sender, EventArgs e)
        {
            this.valueDateTimePicker.Focus();
        }

        /// <summary></summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.SetValueDataFromDateTimePicker();
        }

        #region Private Methods

        /// <summary></summary>
        private void SetValueDataFromDateTimePicker()
        {
            // ValueDate is updated even when no metaproperty was given, as in cluster use.
            this.valueDate = this.valueDateTimePicker.Value.ToShortDateString();

            if (this.metaproperty != null)
            {
                // Slot references are cleared only when the old type used them; then the string
                // and type are overwritten. Once the type is date, later calls skip both clears.
                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT = null;
                }

                if (this.metaproperty.ValueType == METAPROPERTIESIndexValueType.pattern_SLOT_fromApplication)
                {
                    this.metaproperty.VALUE_As_Pattern_SLOT_List = null;
                }

                this.metaproperty.VALUE_As_String = this.valueDate;
                this.metaproperty.ValueType = METAPROPERTIESIndexValueType.date;
            }
        }

        #endregion
    }
}
