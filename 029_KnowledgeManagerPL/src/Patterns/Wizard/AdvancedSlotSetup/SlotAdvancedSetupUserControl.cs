using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Patterns.Wizard.AdvancedSlotSetup;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Stemming.Rules;
using KnowledgeManager.PL.Terminology;
using Core.Logging;
using Rule = Cake.Engine.Rule;

namespace KnowledgeManager.PL.Patterns.Wizard.AdvancedSlotSetup
{
    public partial class SlotAdvancedSetupUserControl : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Delegate definition for SlotAdvancedSetupOptionalChanged event.
        /// </summary>
        public delegate void SlotAdvancedSetupOptionalChangedEventHandler(SlotAdvancedSetup sender, bool isOptional);

        /// <summary>
        /// Delegate definition for SlotAdvancedSetupOppositeRestrictionChanged event.
        /// </summary>
        public delegate void SlotAdvancedSetupOppositeRestrictionChangedEventHandler(SlotAdvancedSetup sender, bool isOppositeRestriction);

        /// <summary>
        /// Delegate definition for SlotAdvancedSetupRepetitiveChanged event.
        /// </summary>
        public delegate void SlotAdvancedSetupRepetitiveChangedEventHandler(SlotAdvancedSetup sender, bool isRepetitive);

        /// <summary>
        /// Delegate definition for SlotAdvancedSetupWildcardChanged event.
        /// </summary>
        public delegate void SlotAdvancedSetupWildcardChangedEventHandler(SlotAdvancedSetup sender, bool isWildcard);

        /// <summary>
        /// Event triggered when optional is changed.
        /// </summary>
        public event SlotAdvancedSetupOptionalChangedEventHandler SlotAdvancedSetupOptionalChanged;

        /// <summary>
        /// Event triggered when opposite restriction is changed.
        /// </summary>
        public event SlotAdvancedSetupOppositeRestrictionChangedEventHandler SlotAdvancedSetupOppositeRestrictionChanged;

        /// <summary>
        /// Event triggered when the slot repetitive is changed.
        /// </summary>
        public event SlotAdvancedSetupRepetitiveChangedEventHandler SlotAdvancedSetupRepetitiveChanged;

        /// <summary>
        /// Event triggered when the wildcard is changed.
        /// </summary>
        public event SlotAdvancedSetupWildcardChangedEventHandler SlotAdvancedSetupWildcardChanged;

        /// <summary>
        /// Delegate definition for IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup event. Determines if slot is composed by only one subpattern slot restriction.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <returns>If slot is composed by only one subpattern slot restriction returns true otherwise false.</returns>
        public delegate bool IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetupEventHandler(SlotAdvancedSetup sender);

        /// <summary>
        /// Event triggered when the slot is composed by only one subpattern slot restriction.
        /// </summary>
        public event IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetupEventHandler IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup;

        /// <summary>
        /// Delegate definition for IsSlotComposedBySomeTermSlotRestrictionSetup event. Determines if slot is composed by some term slot restriction.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <returns>If slot is composed by some term slot restriction returns true otherwise false.</returns>
        public delegate bool IsSlotComposedBySomeTermSlotRestrictionSetupsEventHandler(SlotAdvancedSetup sender);

        /// <summary>
        /// Event triggered when the slot is composed by some term slot restriction.
        /// </summary>
        public event IsSlotComposedBySomeTermSlotRestrictionSetupsEventHandler IsSlotComposedBySomeTermSlotRestrictionSetups;

        /// <summary>
        /// Delegate definition for IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup event. Determines if slot is composed by only one syntax verb restriction.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <returns>If slot is composed by only one syntax verb restriction returns true otherwise false.</returns>
        public delegate bool IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetupEventHandler(SlotAdvancedSetup sender);

        /// <summary>
        /// Event triggered when the slot is composed by only one syntax verb restriction.
        /// </summary>
        public event IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetupEventHandler IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup;

        /// <summary>
        /// Is read only.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Data view to show the Excluded Term list.
        /// </summary>
        private DataView excludedTermDataView;

        /// <summary>
        /// The current column being sorted, for the Excluded Term list.
        /// </summary>
        private DataGridViewColumn currentColumnExcludedTerm;

        /// <summary>
        /// The current sort used in the Excluded Term list.
        /// </summary>
        private SortOrder currentSortExcludedTerm;

        /// <summary>
        /// The current sort expression used in the Excluded Term list.
        /// </summary>
        private string resultSortExpressionExcludedTerm;

        /// <summary>
        /// The Excluded Term.
        /// </summary>
        private CAKEElement excludedTerm;

        /// <summary>
        /// Data view to show the SubRule list.
        /// </summary>
        private DataView subRuleDataView;

        /// <summary>
        /// The current column being sorted, for the SubRule list.
        /// </summary>
        private DataGridViewColumn currentColumnSubRule;

        /// <summary>
        /// The current sort used in the SubRule list.
        /// </summary>
        private SortOrder currentSortSubRule;

        /// <summary>
        /// The current sort expression used in the SubRule list.
        /// </summary>
        private string resultSortExpressionSubRule;

        /// <summary>
        /// The SubRule.
        /// </summary>
        private CAKEElement subRule;

        /// <summary>
        /// Initializes a new instance of the SlotAdvancedSetupUserControl class.
        /// </summary>
        public SlotAdvancedSetupUserControl()
        {
            this.InitializeComponent();
            this.LoadLocalizedErrorMessagesForControlCollection(this.Controls);
            this.ClearErrorMessagesForControlCollection(this.Controls);

            this.excludedTermsDataGridView.InitializeForKnowledgeManager(true);
            this.subRulesDataGridView.InitializeForKnowledgeManager(true);

            // The same upper bound of 10 is applied again in RepetitiveGroupChanged. A repetition
            // count of 0 to 10 always fits the byte cast in the ValueChanged handler.
            this.maxRepetitionsNumericUpDown.Maximum = 10;
            this.isReadOnly = false;
        }

        /// <summary>
        /// Gets the slot advanced setup.
        /// </summary>
        /// <value>
        /// The slot advanced setup.
        /// </value>
        private SlotAdvancedSetup SlotAdvancedSetup
        {
            get
            {
                // The cast throws InvalidCastException if this control sits in any parent other
                // than a SlotAdvancedSetupTableLayoutPanel. Refresh checks the parent type before
                // it reads this property.
                return ((SlotAdvancedSetupTableLayoutPanel)this.Parent).SlotConfiguration;
            }
        }

        /// <summary>
        /// Gets or sets the relationship type restriction.
        /// </summary>
        /// <value>
        /// The relationship type restriction.
        /// </value>        
        private SemanticItem RelationshipTypeRestriction
        {
            set
            {
                if (this.SlotAdvancedSetup != null)
                {
                    // Writes through to the shared setup first, then mirrors the result into the
                    // read-only text box. Null clears the box.
                    this.SlotAdvancedSetup.RelationshipTypeRestriction = value;

                    if (this.SlotAdvancedSetup.RelationshipTypeRestriction != null)
                    {
                        this.relationshipTypeTextBox.Text = this.SlotAdvancedSetup.RelationshipTypeRestriction.NameFormat;
                    }
                    else
                    {
                        this.relationshipTypeTextBox.Text = string.Empty;
                    }
                }
            }

            get
            {
                SemanticItem result = null;

                if (this.SlotAdvancedSetup != null)
                {
                    result = this.SlotAdvancedSetup.RelationshipTypeRestriction;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the propagate by xbs semantic item.
        /// </summary>
        /// <value>
        /// The semantic item to propagate by relationship type.
        /// </value>     
        private SemanticItem PropagateByXBSRelationshipType
        {
            set
            {
                if (this.SlotAdvancedSetup != null)
                {
                    // Writes through to the shared setup, then mirrors its name into the read-only
                    // text box. Null clears the box.
                    this.SlotAdvancedSetup.PropagateByRelationshipType = value;

                    if (this.SlotAdvancedSetup.PropagateByRelationshipType != null)
                    {
                        this.xbsRelationshipTypeTextBox.Text = this.SlotAdvancedSetup.PropagateByRelationshipType.NameFormat;

                        // Choosing the generalization/specialization type shows a warning. This
                        // also happens when a slot saved with that type is loaded.
                        if (this.SlotAdvancedSetup.PropagateByRelationshipType == this.engine.Semantics_GeneralizationSpecialization)
                        {
                            MessageBox.Show(this.FindForm(), string.Format(StringFormatter.GetInstance(), Resources.WARNING_PROPAGATE_BY_XBS_SELECTING_GEN_SPE_IS_EQUAL_TO_PROPAGATE_BY_CHILDREN_FORMAT, this.SlotAdvancedSetup.PropagateByRelationshipType.NameFormat), WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        this.xbsRelationshipTypeTextBox.Text = string.Empty;
                    }
                }
            }

            get
            {
                SemanticItem result = null;

                if (this.SlotAdvancedSetup != null)
                {
                    result = this.SlotAdvancedSetup.PropagateByRelationshipType;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the propagate by xbs exclude head term value.
        /// </summary>
        /// <value>
        /// The value to propagate by xbs semantic item.
        /// </value>     
        private bool PropagateByXBSExcludeHeadTerm
        {
            set
            {
                // With no relationship type chosen, the flag is neither written nor shown, and the
                // getter returns false.
                if (this.SlotAdvancedSetup != null && this.SlotAdvancedSetup.PropagateByRelationshipType != null)
                {
                    // The write is skipped when the value is unchanged.
                    if (this.SlotAdvancedSetup.ExcludeHeadTermWhenPropagatingByXbs != value)
                    {
                        this.SlotAdvancedSetup.ExcludeHeadTermWhenPropagatingByXbs = value;
                    }

                    // The box is set only when it differs. Without this check, setting it would
                    // raise CheckedChanged and call back into this setter.
                    if (this.excludeHeadTermCheckBox.Checked != this.SlotAdvancedSetup.ExcludeHeadTermWhenPropagatingByXbs)
                    {
                        this.excludeHeadTermCheckBox.Checked = this.SlotAdvancedSetup.ExcludeHeadTermWhenPropagatingByXbs;
                    }
                }
            }

            get
            {
                bool result = false;

                if (this.SlotAdvancedSetup != null && this.SlotAdvancedSetup.PropagateByRelationshipType != null)
                {
                    result = this.SlotAdvancedSetup.ExcludeHeadTermWhenPropagatingByXbs;
                }

                return result;
            }
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="dataStore">The DataSet that is being used in the application.</param>        
        /// <param name="isReadOnly">If the control is read only.</param>
        /// <returns>True if the control was loaded properly, false otherwise.</returns>
        public bool Init(DataStore dataStore, bool isReadOnly)
        {
            // The read-only flag changes only when the base initialization succeeds. On failure
            // the previous flag stays.
            bool result = this.Init(dataStore);

            if (result)
            {
                this.isReadOnly = isReadOnly;
            }

            return result;
        }

        #region Form events

        /// <summary>
        /// Handles the Load event of the control.
        /// </summary> 
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void SlotAdvancedSetup_Load(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Handles the CellValueNeeded event of the excludedTermDataGridView control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void excludedTermDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The grids run in virtual mode and ask for cell values by index. A request for a
                // row beyond the current view, for a column without a DataPropertyName, or for a
                // column the table lacks leaves the cell empty.
                if (e.ColumnIndex >= 0 &&
                    e.RowIndex >= 0 &&
                    e.RowIndex < this.excludedTermDataView.Count &&
                    !string.IsNullOrEmpty(this.excludedTermsDataGridView.Columns[e.ColumnIndex].DataPropertyName) &&
                    this.excludedTermDataView.Table.Columns[this.excludedTermsDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = this.GetResultValueExcludedTerm(e.RowIndex, this.excludedTermDataView.Table.Columns[this.excludedTermsDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception ex)
            {
                // Errors while painting a cell are only logged. The cursor is reset in case a busy
                // cursor was showing.
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the ColumnHeaderMouseClick event of the excludedTermDataGridView control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void excludedTermDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SortDataGridExcludedTerm(e.ColumnIndex);
        }

        /// <summary>
        /// Handles the Click event of the addExcludedTerm_Click control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.AddNewExcludedTerm();
        }

        /// <summary>
        /// Handles the Click event of the deleteExcludedTermToolStripMenuItem_Click control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void deleteExcludedTermToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteExcludedTerms();
        }

        /// <summary>
        /// Handles the CellValueNeeded event of the subRulesDataGridView control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void subRulesDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // The bounds checks match the excluded term grid: out-of-range rows and unknown
                // columns leave the cell empty.
                if (e.ColumnIndex >= 0 &&
                    e.RowIndex >= 0 &&
                    e.RowIndex < this.subRuleDataView.Count &&
                    !string.IsNullOrEmpty(this.subRulesDataGridView.Columns[e.ColumnIndex].DataPropertyName) &&
                    this.subRuleDataView.Table.Columns[this.subRulesDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = this.GetResultValueSubRules(e.RowIndex, this.subRuleDataView.Table.Columns[this.subRulesDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the ColumnHeaderMouseClick event of the subRulesDataGridView control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void subRulesDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SortDataGridSubRules(e.ColumnIndex);
        }

        /// <summary>
        /// Handles the Click event of the forceInfinitiveToolStripMenuItem_Click control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void forceInfinitiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddNewStemmingRule(true);
        }

        /// <summary>
        /// Handles the Click event of the addNewStemmingRuleRestrictionToolStripMenuItem_Click control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void addNewStemmingRuleRestrictionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddNewStemmingRule(false);
        }

        /// <summary>
        /// Handles the Click event of the deleteStemmingRuleRestrictionToolStripMenuItem_Click control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void deleteStemmingRuleRestrictionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteStemmingRules();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the optionalCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void optionalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.OptionalChanged(this.optionalCheckBox.Checked);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the repetitiveGroupCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void repetitiveGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.RepetitiveGroupChanged(this.repetitiveGroupCheckBox.Checked);
        }

        /// <summary>
        /// Handles the ValueChanged event of the maxRepetitionsNumericUpDown control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void maxRepetitionsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Value is limited to 0 to 10 by the ranges set in this class, so the byte cast never
            // overflows.
            this.RepetitionNumberChanged((byte)this.maxRepetitionsNumericUpDown.Value);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the propagateSynonymCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void propagateSynonymCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.PropagateSynonymChanged(this.propagateSynonym.Checked);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the propagateChildren control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void propagateChildren_CheckedChanged(object sender, EventArgs e)
        {
            this.PropagateChildrenChanged(this.propagateChildren.Checked);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the propagateByPbsCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void propagateByPbsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.PropagateByPbsChanged(this.propagateByPbsCheckBox.Checked);
        }

        /// <summary>
        /// Handles the Click event of the xbsRelationshipTypeSelectButton control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void xbsRelationshipTypeSelectButton_Click(object sender, EventArgs e)
        {
            this.SelectXbsRelationshipType(true);
        }

        /// <summary>
        /// Handles the Click event of the xbsRelationshipTypeCancelButton control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void xbsRelationshipTypeCancelButton_Click(object sender, EventArgs e)
        {
            this.SelectXbsRelationshipType(false);
        }

        /// <summary>
        /// Handles the Click event of the xbsRelationshipTypeTextBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void xbsRelationshipTypeTextBox_Click(object sender, EventArgs e)
        {
            this.SelectXbsRelationshipType(true);
        }

        /// <summary>
        /// Handles the Enter event of the xbsRelationshipTypeTextBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void xbsRelationshipTypeTextBox_Enter(object sender, EventArgs e)
        {
            this.SelectXbsRelationshipType(true);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the excludeHeadTermCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void excludeHeadTermCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.ExcludeHeadTermChanged(this.excludeHeadTermCheckBox.Checked);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the wildCardCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void wildCardCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.WildcardChanged(this.wildCardCheckBox.Checked);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the canFormalizeAsOccurrenceCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void canFormalizeAsOccurrenceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.CanFormalizeAsOccurrence(this.canFormalizeAsOccurrenceCheckBox.Checked);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rshpTypeRestrictionCheckBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void rshpTypeRestrictionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.RshpTypeRestrictionCheckBoxChanged(this.rshpTypeRestrictionCheckBox.Checked);
        }

        /// <summary>
        /// Handles the Click event of the relationshipTypeSelectButton control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void relationshipTypeSelectButton_Click(object sender, EventArgs e)
        {
            this.SelectRelationshipType(true);
        }

        /// <summary>
        /// Handles the Click event of the relationnshipTypeCancelButton control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void relationnshipTypeCancelButton_Click(object sender, EventArgs e)
        {
            this.SelectRelationshipType(false);
        }

        /// <summary>
        /// Handles the Click event of the relationshipTypeTextBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void relationshipTypeTextBox_Click(object sender, EventArgs e)
        {
            this.SelectRelationshipType(true);
        }

        /// <summary>
        /// Handles the Enter event of the relationshipTypeTextBox control.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">Event value.</param>
        private void relationshipTypeTextBox_Enter(object sender, EventArgs e)
        {
            this.SelectRelationshipType(true);
        }
        #endregion

        #region Events internal

        /// <summary>
        /// Loads restriction setup.
        /// </summary>
        /// <param name="advancedSlotConfiguration">Slot configuration value.</param>
        /// <returns>True if loaded properly, false otherwise.</returns>
        private bool LoadSlotRestrictionSetup(SlotAdvancedSetup advancedSlotConfiguration)
        {
            bool result = false;

            if (advancedSlotConfiguration != null)
            {
                // Each query is optional. With no subscriber, the related panel keeps its current
                // visibility.
                if (this.IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup != null)
                {
                    this.repetitiveGroupPanel.Visible = this.IsSlotComposedByOnlyOneSubpatternSlotRestrictionSetup(advancedSlotConfiguration);

                    // A hidden repetitive group cannot stay repetitive. Unchecking it runs
                    // RepetitiveGroupChanged, which clears IsRepetitive and MaxRepetitiveElements.
                    if (!this.repetitiveGroupPanel.Visible)
                    {
                        this.repetitiveGroupCheckBox.Checked = false;
                    }
                }

                if (this.IsSlotComposedBySomeTermSlotRestrictionSetups != null)
                {
                    // Synonym, children and relationship type propagation share one visibility,
                    // decided by whether the slot has some term restriction.
                    this.propagateChildren.Visible = this.IsSlotComposedBySomeTermSlotRestrictionSetups(advancedSlotConfiguration);
                    this.propagateSynonym.Visible = this.propagateChildren.Visible;
                    this.propagateByRelationshipTypePanel.Visible = this.propagateChildren.Visible;
                }

                if (this.IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup != null)
                {
                    this.rshpTypeRestrictionPanel.Visible = this.IsSlotComposedByOnlyOneSyntaxVerbRestrictionSlotRestrictionSetup(advancedSlotConfiguration);
                }

                // If the value differs, setting Checked raises CheckedChanged and
                // RepetitiveGroupChanged. That resets the counter to 1 and writes it to the setup,
                // so the saved count is applied only after this line.
                this.repetitiveGroupCheckBox.Checked = advancedSlotConfiguration.IsRepetitive;

                if (advancedSlotConfiguration.IsRepetitive)
                {
                    // The counter's Minimum is 1 and its Maximum is 10. Assigning 0, or anything
                    // above 10, to Value would throw ArgumentOutOfRangeException, so a repetitive
                    // slot saved with 0 is moved up to 1 here.
                    if (advancedSlotConfiguration.MaxRepetitiveElements == 0)
                    {
                        advancedSlotConfiguration.MaxRepetitiveElements = 1;
                    }

                    this.maxRepetitionsNumericUpDown.Value = advancedSlotConfiguration.MaxRepetitiveElements;
                }
                
                // Assigning Checked during load raises the matching CheckedChanged handlers
                // whenever the state changes. Those handlers write the value back to the setup and
                // raise this control's outward events.
                this.optionalCheckBox.Checked = advancedSlotConfiguration.IsOptional;
                this.wildCardCheckBox.Checked = advancedSlotConfiguration.IsWildCard;

                // Children propagation and propagation by relationship type exclude each other.
                // Checking one unchecks the other, so the order of these lines decides which one
                // survives if both were saved.
                this.propagateChildren.Checked = advancedSlotConfiguration.PropagateChildren;
                // The relationship type must be set before the exclude-head-term flag, because
                // that setter does nothing while the type is null.
                this.PropagateByXBSRelationshipType = advancedSlotConfiguration.PropagateByRelationshipType;
                this.PropagateByXBSExcludeHeadTerm = advancedSlotConfiguration.ExcludeHeadTermWhenPropagatingByXbs;
                // Checking this box runs PropagateByPbsChanged, which unchecks propagateChildren.
                // Leaving it unchecked clears the relationship type that was just set.
                this.propagateByPbsCheckBox.Checked = this.PropagateByXBSRelationshipType != null;
                this.propagateSynonym.Checked = advancedSlotConfiguration.PropagateSynonyms;                

                this.RelationshipTypeRestriction = advancedSlotConfiguration.RelationshipTypeRestriction;
                // Unchecking here runs RshpTypeRestrictionCheckBoxChanged, which sets the
                // restriction to null. That has no effect when the restriction is already null.
                this.rshpTypeRestrictionCheckBox.Checked = this.RelationshipTypeRestriction != null;

                this.canFormalizeAsOccurrenceCheckBox.Checked = advancedSlotConfiguration.CanFormalizeAsOccurrence;

                this.oppositeRestrictionCheckbox.Checked = advancedSlotConfiguration.IsOppositeRestriction;

                this.LoadExcludedTerm(advancedSlotConfiguration);
                this.LoadSubRules(advancedSlotConfiguration);

                // Several of the following Enabled values read earlier ones, for example the xbs
                // controls after propagateByPbsCheckBox. Keep these lines in this order.
                this.repetitiveGroupCheckBox.Enabled = this.repetitiveGroupCheckBox.Visible && !this.isReadOnly;
                // The counter is editable only when the repetitive box is visible, checked and not
                // read only.
                this.maxRepetitionsNumericUpDown.Enabled = this.repetitiveGroupCheckBox.Enabled && this.repetitiveGroupCheckBox.Checked && !this.isReadOnly;
                this.optionalCheckBox.Enabled = !this.isReadOnly;
                this.oppositeRestrictionCheckbox.Enabled = !this.isReadOnly;
                this.wildCardCheckBox.Enabled = !this.isReadOnly;

                this.propagateChildren.Enabled = !this.isReadOnly;
                this.propagateByPbsCheckBox.Enabled = this.propagateByRelationshipTypePanel.Visible && !this.isReadOnly;
                this.xbsRelationshipTypeTextBox.Enabled = this.propagateByPbsCheckBox.Enabled && this.propagateByPbsCheckBox.Checked && !this.isReadOnly;
                this.xbsRelationshipTypeSelectButton.Enabled = this.xbsRelationshipTypeTextBox.Enabled;
                this.xbsRelationshipTypeCancelButton.Enabled = this.xbsRelationshipTypeTextBox.Enabled;
                this.excludeHeadTermCheckBox.Enabled = this.xbsRelationshipTypeTextBox.Enabled;
                this.propagateSynonym.Enabled = !this.isReadOnly;

                // The relationship type controls follow the panel's visibility, which comes from
                // the syntax verb restriction query.
                this.rshpTypeRestrictionCheckBox.Enabled = this.rshpTypeRestrictionPanel.Visible && !this.isReadOnly;
                this.relationnshipTypeCancelButton.Enabled = this.rshpTypeRestrictionCheckBox.Enabled && this.rshpTypeRestrictionCheckBox.Checked && !this.isReadOnly;
                this.relationshipTypeSelectButton.Enabled = this.relationnshipTypeCancelButton.Enabled;
                this.relationshipTypeTextBox.Enabled = this.relationnshipTypeCancelButton.Enabled;

                this.canFormalizeAsOccurrenceCheckBox.Enabled = !this.isReadOnly;

                KnowledgeManagerBaseUserControl.ShowActionButtonsForContentMenuStrip(this.subRulesContextMenuStrip, this.isReadOnly);
                KnowledgeManagerBaseUserControl.ShowActionButtonsForContentMenuStrip(this.excludedTermsContextMenuStrip, this.isReadOnly);

                // Substitutes are disabled only when the slot has pattern restrictions and no
                // name, term, term tag or semantic restrictions. Every collection must be non-null
                // for the check to apply.
                if (this.SlotAdvancedSetup != null && this.SlotAdvancedSetup.PatternRestriction != null && this.SlotAdvancedSetup.PatternRestriction.Count() > 0 &&
                    this.SlotAdvancedSetup.NameRestriction != null && this.SlotAdvancedSetup.NameRestriction.Count() == 0 &&
                    this.SlotAdvancedSetup.TermRestriction != null && this.SlotAdvancedSetup.TermRestriction.Count() == 0 &&
                    this.SlotAdvancedSetup.TermTagRestriction != null && this.SlotAdvancedSetup.TermTagRestriction.Count() == 0 &&
                    this.SlotAdvancedSetup.SemanticRestriction != null && this.SlotAdvancedSetup.SemanticRestriction.Count() == 0)
                {
                    this.SubstitutesButton.Enabled = false;
                }
            }

            return result;
        }
        #endregion

        #region Excluded Term funcionality

        /// <summary>
        /// Loads the Excluded Term.
        /// </summary>
        private void LoadExcludedTerm(SlotAdvancedSetup advancedSetup)
        {
            // The table of excluded terms is fetched again on every load, so the view always
            // reflects the data store after adds or deletes.
            VocabularyDataSet.VocabularyDataTable newAliasDataTable = this.dataStore.Vocabulary.GetTermsForDataGridView(advancedSetup);

            if (newAliasDataTable != null && string.IsNullOrEmpty(this.resultSortExpressionExcludedTerm))
            {
                // The sort expression is built once and kept across reloads, so a sort the user
                // chose by clicking a header survives later loads.
                this.resultSortExpressionExcludedTerm = newAliasDataTable.TermNameColumn?.ToString() + " ASC";
            }

            if (newAliasDataTable != null)
            {
                // Only current rows are shown, so rows marked deleted in the table do not appear.
                this.excludedTermDataView = new DataView(newAliasDataTable, string.Empty, this.resultSortExpressionExcludedTerm, DataViewRowState.CurrentRows);
                // In virtual mode RowCount alone decides how many rows the grid asks values for.
                // It must match the view count.
                this.excludedTermsDataGridView.RowCount = this.excludedTermDataView.Count;
            }
            else
            {
                this.excludedTermsDataGridView.RowCount = 0;
            }
        }

        /// <summary>
        /// Gets the text to be shown when needing value.
        /// </summary>
        /// <param name="tableRow">The position of the row.</param>
        /// <param name="column">The column.</param>
        /// <returns>A string value.</returns>
        private string GetResultValueExcludedTerm(int tableRow, DataColumn column)
        {
            string result = string.Empty;

            if (this.excludedTermDataView != null && column != null && this.excludedTermDataView.Count > tableRow)
            {
                VocabularyDataSet.VocabularyDataTable cultureTable;
                VocabularyDataSet.VocabularyRow cultureRow;

                cultureTable = (VocabularyDataSet.VocabularyDataTable)this.excludedTermDataView.Table;
                cultureRow = (VocabularyDataSet.VocabularyRow)this.excludedTermDataView[tableRow].Row;

                // Each row's background comes from the state of its term, and it is set while the
                // cell value is produced.
                this.excludedTermsDataGridView.ChangeBackGroundColor(tableRow, cultureRow.Terms.State.GetColorFromState());

                if (column == cultureTable.TermNameColumn)
                {
                    // A row with no term name shows the localized placeholder instead of an empty
                    // cell.
                    if (cultureRow.IsTermNameNull())
                    {
                        result = Resources.NONE_TERM;
                    }
                    else
                    {
                        result = cultureRow.TermName.ToString();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Handles the sort by column when user click on a columns headers.
        /// </summary>
        /// <param name="columnIndex">The column index.</param>
        private void SortDataGridExcludedTerm(int columnIndex)
        {
            // The shared helper updates the view, the sort column, the sort order and the stored
            // sort expression by reference, so later reloads keep the new sort.
            this.excludedTermsDataGridView.ColumnHeaderMouseClicked(columnIndex, ref this.excludedTermDataView, "Terms", ref this.currentColumnExcludedTerm, ref this.currentSortExcludedTerm, this, ref this.resultSortExpressionExcludedTerm, ref this.excludedTerm);
        }

        /// <summary>
        /// Actions when a new Excluded Term is needed
        /// </summary>
        private void AddNewExcludedTerm()
        {
            try
            {
                bool result = false;
                SelectTerm selectTermWindow = new SelectTerm();
                // The selection dialog may return several terms. Its progress and status events
                // are forwarded to this control's own handlers.
                selectTermWindow.Init(this.dataStore, null, null, true, false, false, false, false, null, false, false, null, false);
                selectTermWindow.InitProgressNeeded += new KnowledgeManagerBaseForm.InitProgressEventHandler(this.InitProgressNeeded_Internal);
                selectTermWindow.NextProgressBarValueNeeded += new KnowledgeManagerBaseForm.NextProgressBarValueEventHandler(this.NextProgressBarValueNeeded_Internal);
                selectTermWindow.FinalizeProgressBarValueNeeded += new KnowledgeManagerBaseForm.FinalizeProgressBarValueEventHandler(this.FinalizeProgressBarValueNeeded_Internal);
                selectTermWindow.SetStatusNeeded += new KnowledgeManagerBaseForm.SetStatusEventHandler(this.SetStatusNeeded_Internal);

                // Shows the selection window
                if (selectTermWindow.ShowDialog(this) == DialogResult.OK)
                {
                    if (selectTermWindow.Terms != null && selectTermWindow.Terms.Count > 0)
                    {
                        int i = 0;
                        result = true;

                        // Terms are added one by one and the loop stops at the first failure.
                        // Terms added before it stay in the setup, but the list is then not
                        // reloaded.
                        while (result && i < selectTermWindow.Terms.Count)
                        {
                            // Tries to add the new excluded term
                            result = PatternsRepository.AddNewExcludedTermToSlotAdvancedSetup(this.SlotAdvancedSetup, selectTermWindow.Terms[i]);

                            if (result)
                            {
                                i = i + 1;
                            }
                        }
                    }
                    else
                    {
                        // A dialog confirmed with no terms counts as a failure, so nothing is
                        // reloaded.
                        result = false;
                    }
                }

                // If add OK
                if (result)
                {
                    // Loads the slot
                    this.LoadExcludedTerm(this.SlotAdvancedSetup);

                    // Sets as selected
                    this.SetSelected(selectTermWindow.Term);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this.FindForm(), Resources.CANNOT_SELECT_TERM, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the new excluded term to the list
        /// </summary>
        /// <param name="newExludedTermSlotRule">The new excluded term</param>
        private void SetSelected(Term newExludedTermSlotRule)
        {
            // Rebuilds the view with the current sort and selects the row of the given term.
            this.excludedTermsDataGridView.LoadResults(ref this.excludedTermDataView, newExludedTermSlotRule, this.resultSortExpressionExcludedTerm, ref this.excludedTerm, "Terms");
        }

        /// <summary>
        /// Deletes the selected excluded terms.
        /// </summary>
        private void DeleteExcludedTerms()
        {
            bool result = false;
            bool noneSelected = false;
            string message = null;
            string confirmationMessage;
            List<int> selectedIndexes;

            try
            {
                // If more than 0 slots are selected.
                if (this.excludedTermsDataGridView.SelectedRows != null && this.excludedTermsDataGridView.SelectedRows.Count > 0)
                {
                    if (this.excludedTermsDataGridView.SelectedRows.Count == 1)
                    {
                        confirmationMessage = Resources.DELETE_1_TERM_QUESTION;
                        message = Resources.DELETE_1_TERM_OK;
                    }
                    else
                    {
                        confirmationMessage = string.Format(Resources.DELETE_N_TERM_QUESTION_FORMAT, this.excludedTermsDataGridView.SelectedRows.Count);
                        message = string.Format(Resources.DELETE_N_TERM_OK_FORMAT, this.excludedTermsDataGridView.SelectedRows.Count);
                    }

                    // Ask to the user if he really want to delete the slots
                    if (MessageBox.Show(this.FindForm(), confirmationMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // Grid row indexes are sorted ascending and used as indexes into the data
                        // view. The view is not rebuilt until the whole loop has finished.
                        selectedIndexes = this.excludedTermsDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(gridRow => gridRow.Index).Select(gridRow => gridRow.Index).ToList();

                        // The row count used in the messages is read again after the delete, from
                        // the same selection.
                        result = this.DeleteExcludedTerms(selectedIndexes);
                    }
                    else
                    {
                        // The user has clicked no in message box.
                        noneSelected = true;
                    }
                }
                else
                {
                    noneSelected = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
                // An exception counts as a real failure, so the warning below is shown rather than
                // suppressed.
                noneSelected = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // If the delete operation was performed properly.
            if (result && !string.IsNullOrEmpty(message))
            {
                this.LoadExcludedTerm(this.SlotAdvancedSetup);
                MessageBox.Show(this.FindForm(), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // On failure or cancel the message is rebuilt as a warning. Cancel sets
                // noneSelected, so it shows nothing.
                if (this.excludedTermsDataGridView.SelectedRows != null && this.excludedTermsDataGridView.SelectedRows.Count > 0)
                {
                    if (this.excludedTermsDataGridView.SelectedRows.Count == 1)
                    {
                        message = Resources.CANNOT_DELETE_1_TERM;
                    }
                    else
                    {
                        message = string.Format(Resources.CANNOT_DELETE_N_TERM_FORMAT, this.excludedTermsDataGridView.SelectedRows.Count);
                    }
                }
                else
                {
                    noneSelected = true;
                }

                if (!noneSelected && !string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(this.FindForm(), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Deletes the selected excluded terms.
        /// </summary>
        /// <param name="selectedIndexes">Selected rows.</param>
        /// <returns>True if valid delete, false otherwise.</returns>
        private bool DeleteExcludedTerms(List<int> selectedIndexes)
        {
            bool result = false;

            if (selectedIndexes != null && selectedIndexes.Count > 0)
            {
                // Delete the selected slots.
                result = true;
                int i = 0;

                // Sets up ProgressBar.
                this.InitProgressNeeded_Internal(selectedIndexes.Count);

                // Deletion stops at the first failure. Terms removed before it stay removed, and
                // the list is not reloaded.
                while (result && i < selectedIndexes.Count)
                {
                    // Gets slot.
                    Term slot = ((VocabularyDataSet.VocabularyRow)this.excludedTermDataView[selectedIndexes[i]].Row).Terms;
                    // Each index is resolved through the data view, so it follows the sort the
                    // grid currently shows.
                    result = this.dataStore.Patterns.DeletePatternSlotExcludedTerm(this.SlotAdvancedSetup, slot);

                    if (result)
                    {
                        i = i + 1;

                        // Show next on the ProgressBar.
                        this.NextProgressBarValueNeeded_Internal();
                    }
                }

                // Clean ProgressBar.
                this.FinalizeProgressBarValueNeeded_Internal();
            }

            return result;
        }
        #endregion

        #region Sub Rules funcionality

        /// <summary>
        /// Loads the sub rules.
        /// </summary>
        private void LoadSubRules(SlotAdvancedSetup advancedSetup)
        {
            // The table comes from the data store for this setup. Each reload builds a new view
            // over it.
            RulesDataSet.RULESDataTable subRuleDataTable = this.dataStore.Patterns.GetRulesForDataGridView(advancedSetup);

            if (subRuleDataTable != null && string.IsNullOrEmpty(this.resultSortExpressionSubRule))
            {
                // As with excluded terms, the first load fixes the default ascending sort by
                // description, and later loads reuse whatever sort is current.
                this.resultSortExpressionSubRule = subRuleDataTable.DESCRIPTIONColumn?.ToString() + " ASC";
            }

            if (subRuleDataTable != null)
            {
                this.subRuleDataView = new DataView(subRuleDataTable, string.Empty, this.resultSortExpressionSubRule, DataViewRowState.CurrentRows);
                // The count is taken from the table, while cells are read from the view filtered
                // to current rows. Rows outside the view are answered with empty cells by the
                // bounds check in CellValueNeeded.
                this.subRulesDataGridView.RowCount = subRuleDataTable.Count;
            }
            else
            {
                this.subRulesDataGridView.RowCount = 0;
            }
        }

        /// <summary>
        /// Gets the text to be shown when needing value.
        /// </summary>
        /// <param name="tableRow">The position of the row.</param>
        /// <param name="column">The column.</param>
        /// <returns>A string value.</returns>
        private string GetResultValueSubRules(int tableRow, DataColumn column)
        {
            string result = string.Empty;

            if (this.subRuleDataView != null && column != null && this.subRuleDataView.Count > tableRow)
            {
                RulesDataSet.RULESDataTable cultureTable;
                RulesDataSet.RULESRow cultureRow;

                cultureTable = (RulesDataSet.RULESDataTable)this.subRuleDataView.Table;
                cultureRow = (RulesDataSet.RULESRow)this.subRuleDataView[tableRow].Row;

                // The background follows the state of the rule in that row.
                this.subRulesDataGridView.ChangeBackGroundColor(tableRow, cultureRow.Rules.State.GetColorFromState());

                if (column == cultureTable.DESCRIPTIONColumn)
                {
                    // A rule with no description shows the localized placeholder.
                    if (cultureRow.IsDESCRIPTIONNull())
                    {
                        result = Resources.NONE;
                    }
                    else
                    {
                        result = cultureRow.DESCRIPTION.ToString();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Handles the sort by column when user click on a columns headers.
        /// </summary>
        /// <param name="columnIndex">The column index.</param>
        private void SortDataGridSubRules(int columnIndex)
        {
            // Same helper as for excluded terms, keyed on the rules entity.
            this.subRulesDataGridView.ColumnHeaderMouseClicked(columnIndex, ref this.subRuleDataView, "Rules", ref this.currentColumnSubRule, ref this.currentSortSubRule, this, ref this.resultSortExpressionSubRule, ref this.subRule);
        }

        /// <summary>
        /// Adds a new stemming rule to the Slot.
        /// </summary>
        /// <param name="forceInfinitiveNativeRule">If the Stemming rule will be the infinitive native rule.</param>
        private void AddNewStemmingRule(bool forceInfinitiveNativeRule)
        {
            try
            {
                bool result = false;
                Rule newStemmingRuleSlotRule = null;
                List<Rule> selectedRules = null;

                if (forceInfinitiveNativeRule)
                {
                    // The forced variant skips the dialog and adds only the engine's native
                    // normalization rule.
                    newStemmingRuleSlotRule = this.dataStore.Engine.NativeNormalizationRule;
                    selectedRules = new List<Rule> { newStemmingRuleSlotRule };
                }
                else
                {
                    SelectRuleWindow selectRuleWindow = new SelectRuleWindow();

                    selectRuleWindow.Init(this.dataStore, true, false, true, false);

                    // Shows the selection window
                    if (selectRuleWindow.ShowDialog() == true)
                    {
                        selectedRules = selectRuleWindow.StemmingRules;
                        newStemmingRuleSlotRule = selectRuleWindow.StemmingRule;
                    }
                }

                if (selectedRules != null && selectedRules.Count > 0)
                {
                    int i = 0;
                    result = true;

                    // Rules are added in order and the loop stops at the first failure. Rules
                    // added before it stay in the setup.
                    while (result && i < selectedRules.Count)
                    {
                        // Tries to add the new Stemming rule
                        result = this.dataStore.Patterns.AddNewStemminRuleRestictionToSlotAdvancedSetup(this.SlotAdvancedSetup, selectedRules[i]);

                        if (result)
                        {
                            i = i + 1;
                        }
                    }
                }
                else
                {
                    // Nothing was selected, or the dialog was cancelled, so nothing is reloaded.
                    result = false;
                }

                // If add OK
                if (result)
                {
                    // Loads the slot
                    this.LoadSubRules(this.SlotAdvancedSetup);

                    // Sets as selected
                    this.SetSelected(newStemmingRuleSlotRule);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(this.FindForm(), Resources.CANNOT_INSERT_STEMMING_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the new sub rule to the list.
        /// </summary>
        /// <param name="newPatternSlotRule">The new sub rule.</param>
        private void SetSelected(Rule newPatternSlotRule)
        {
            // Rebuilds the rule view with the current sort and selects the row of the given rule.
            this.subRulesDataGridView.LoadResults(ref this.subRuleDataView, newPatternSlotRule, this.resultSortExpressionSubRule, ref this.subRule, "Rules");
        }

        /// <summary>
        /// Deletes the subrules rules.
        /// </summary>
        private void DeleteStemmingRules()
        {
            bool result = false;
            bool noneSelected = false;
            string message = null;
            string confirmationMessage;
            List<int> selectedIndexes;

            try
            {
                // If more than 0 slots are selected.
                if (this.subRulesDataGridView.SelectedRows != null && this.subRulesDataGridView.SelectedRows.Count > 0)
                {
                    if (this.subRulesDataGridView.SelectedRows.Count == 1)
                    {
                        confirmationMessage = Resources.DELETE_1_STEMMING_RULE_QUESTION;
                        message = Resources.DELETE_1_STEMMING_RULE_OK;
                    }
                    else
                    {
                        confirmationMessage = string.Format(Resources.DELETE_N_STEMMING_RULES_QUESTION_FORMAT, this.subRulesDataGridView.SelectedRows.Count);
                        message = string.Format(Resources.DELETE_N_STEMMING_RULES_OK_FORMAT, this.subRulesDataGridView.SelectedRows.Count);
                    }

                    // Ask to the user if he really want to delete the slots
                    if (MessageBox.Show(this.FindForm(), confirmationMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // As with excluded terms, indexes are sorted ascending and resolved
                        // against the unchanged view while the loop runs.
                        selectedIndexes = this.subRulesDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(gridRow => gridRow.Index).Select(gridRow => gridRow.Index).ToList();

                        result = this.DeleteStemmingRules(selectedIndexes);
                    }
                    else
                    {
                        // The user has clicked no in message box.
                        noneSelected = true;
                    }
                }
                else
                {
                    noneSelected = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
                // An exception leads to the failure warning, while a cancelled dialog leads to no
                // message.
                noneSelected = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // If the delete operation was performed properly.
            if (result && !string.IsNullOrEmpty(message))
            {
                this.LoadSubRules(this.SlotAdvancedSetup);
                MessageBox.Show(this.FindForm(), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (this.subRulesDataGridView.SelectedRows != null && this.subRulesDataGridView.SelectedRows.Count > 0)
                {
                    if (this.subRulesDataGridView.SelectedRows.Count == 1)
                    {
                        message = Resources.CANNOT_DELETE_1_STEMMING_RULE;
                    }
                    else
                    {
                        message = string.Format(Resources.CANNOT_DELETE_N_STEMMING_RULES_FORMAT, this.subRulesDataGridView.SelectedRows.Count);
                    }
                }
                else
                {
                    noneSelected = true;
                }

                if (!noneSelected && !string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(this.FindForm(), message, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Deletes the subrules rules.
        /// </summary>
        /// <param name="selectedIndexes">Selected rows.</param>
        /// <returns>True if valid delete, false otherwise.</returns>
        private bool DeleteStemmingRules(List<int> selectedIndexes)
        {
            bool result = false;

            if (selectedIndexes != null && selectedIndexes.Count > 0)
            {
                // Delete the selected slots.
                result = true;
                int i = 0;

                // Sets up ProgressBar.
                this.InitProgressNeeded_Internal(selectedIndexes.Count);

                // Stops at the first failed delete. Rules already removed stay removed, and the
                // list is not reloaded.
                while (result && i < selectedIndexes.Count)
                {
                    // Gets slot.
                    Rule slot = ((RulesDataSet.RULESRow)this.subRuleDataView[selectedIndexes[i]].Row).Rules;
                    
                    result = this.dataStore.Patterns.DeletePatternSlotTagRules(this.SlotAdvancedSetup, slot);

                    if (result)
                    {
                        i = i + 1;

                        // Show next on the ProgressBar.
                        this.NextProgressBarValueNeeded_Internal();
                    }
                }

                // Clean ProgressBar.
                this.FinalizeProgressBarValueNeeded_Internal();
            }

            return result;
        }
        #endregion

        #region Others

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        /// <returns>True if the refresh is ok, false otherwise.</returns>
        private bool Refresh()
        {
            base.Refresh();

            bool result = false;

            base.Refresh();

            // Loading happens only under the expected parent type, because the SlotAdvancedSetup
            // property casts Parent.
            if (this.Parent != null && this.Parent.GetType() == typeof(SlotAdvancedSetupTableLayoutPanel) && this.SlotAdvancedSetup != null)
            {
                // Loads the segment list.
                result = this.LoadSlotRestrictionSetup(this.SlotAdvancedSetup);
            }

            return result;
        }
        #endregion

        #region Advanced Restrictions methods
        private void OptionalChanged(bool optional)
        {
            bool result = false;

            try
            {                
                // The setter runs inside the try block, so any failure is logged and reported to
                // the user. The outward event fires only on success.
                this.SlotAdvancedSetup.IsOptional = optional;

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_OPTIONAL, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (this.SlotAdvancedSetupOptionalChanged != null)
                {
                    this.SlotAdvancedSetupOptionalChanged(this.SlotAdvancedSetup, optional);
                }
            }
        }       

        private bool RepetitiveGroupChanged(bool repetitive)
        {
            bool result = false;
            // CheckedChanged has already fired, so the box holds the new state. Negating it gives
            // the state before the click, which the catch block restores on failure.
            bool previousCheckValue = !this.repetitiveGroupCheckBox.Checked;

            try
            {
                // Each Value, Minimum and Maximum change below can raise ValueChanged. That runs
                // RepetitionNumberChanged, which writes the byte to MaxRepetitiveElements. The
                // setup therefore follows every step, and its last write is the final Value: 0
                // when not repetitive, 1 when repetitive.
                this.maxRepetitionsNumericUpDown.Value = this.maxRepetitionsNumericUpDown.Minimum;

                if (!repetitive)
                {
                    this.SlotAdvancedSetup.IsRepetitive = false;
                    this.SlotAdvancedSetup.MaxRepetitiveElements = 0;

                    this.maxRepetitionsNumericUpDown.Enabled = false;
                    // Minimum is lowered to 0 before Maximum is set to 0, so the range stays valid
                    // at each step. Otherwise NumericUpDown would adjust the other bound on its
                    // own.
                    this.maxRepetitionsNumericUpDown.Minimum = 0;
                    this.maxRepetitionsNumericUpDown.Maximum = 0;
                    this.maxRepetitionsNumericUpDown.Value = 0;
                }
                else
                {
                    this.SlotAdvancedSetup.IsRepetitive = true;

                    this.maxRepetitionsNumericUpDown.Enabled = true;
                    // Minimum is raised to 1 while Maximum may still be 0. NumericUpDown then
                    // raises Maximum to match, and the next line widens it to 10.
                    this.maxRepetitionsNumericUpDown.Minimum = 1;
                    this.maxRepetitionsNumericUpDown.Maximum = 10;
                    this.maxRepetitionsNumericUpDown.Value = 1;
                }

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;

                // Restoring the box raises CheckedChanged again, so this method runs once more
                // with the old state.
                this.repetitiveGroupCheckBox.Checked = previousCheckValue;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_REPETITIVE_GROUP, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (this.SlotAdvancedSetupRepetitiveChanged != null)
                {
                    this.SlotAdvancedSetupRepetitiveChanged(this.SlotAdvancedSetup, repetitive);
                }
            }

            return result;
        }

        private void RepetitionNumberChanged(byte maxRepetitions)
        {
            bool result = false;

            try
            {
                // Runs for every change to the counter, including the automatic changes made while
                // toggling repetition.
                this.SlotAdvancedSetup.MaxRepetitiveElements = maxRepetitions;

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_REPETITIVE_GROUP_MAX_ELEMENTS, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void WildcardChanged(bool wildcard)
        {
            bool result = false;

            try
            {                
                // The wildcard event is raised only when the setup accepted the value.
                this.SlotAdvancedSetup.IsWildCard = wildcard;

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_WILDCARD, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (this.SlotAdvancedSetupWildcardChanged != null)
                {
                    this.SlotAdvancedSetupWildcardChanged(this.SlotAdvancedSetup, wildcard);
                }
            }
        }

        private bool PropagateSynonymChanged(bool propagateSynonym)
        {
            bool result = false;

            try
            {                
                this.SlotAdvancedSetup.PropagateSynonyms = propagateSynonym;

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_WILDCARD, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }

        private bool PropagateChildrenChanged(bool propagateChildren)
        {
            bool result = false;

            try
            {            
                this.SlotAdvancedSetup.PropagateChildren = propagateChildren;

                // Turning on children propagation unchecks propagation by relationship type. That
                // in turn clears the chosen relationship type.
                if (this.SlotAdvancedSetup.PropagateChildren)
                {
                    this.propagateByPbsCheckBox.Checked = false;
                }

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_PROPAGATE_CHILDREN, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }

        private void oppositeRestrictionCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            this.OppositeRestrictionChanged(this.oppositeRestrictionCheckbox.Checked);
        }

        private bool OppositeRestrictionChanged(bool oppositeRestriction)
        {
            bool result = false;

            try
            {
                // The outward event is raised inside the try block, so an exception from a
                // subscriber is logged here and the method returns false. No message is shown.
                this.SlotAdvancedSetup.IsOppositeRestriction = oppositeRestriction;

                result = true;

                if (this.SlotAdvancedSetupOppositeRestrictionChanged != null)
                {
                    this.SlotAdvancedSetupOppositeRestrictionChanged(this.SlotAdvancedSetup, oppositeRestriction);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            return result;
        }

        private void PropagateByPbsChanged(bool enabled)
        {
            // These controls follow the checkbox directly, without the read-only check used during
            // load.
            this.xbsRelationshipTypeCancelButton.Enabled = enabled;
            this.xbsRelationshipTypeSelectButton.Enabled = enabled;
            this.xbsRelationshipTypeTextBox.Enabled = enabled;
            this.excludeHeadTermCheckBox.Enabled = enabled;

            if (!enabled)
            {
                // Unchecking drops the chosen relationship type from the setup.
                this.PropagateByXBSRelationshipType = null;
            }
            else
            {
                // Checking unchecks children propagation, because the two modes exclude each
                // other.
                this.propagateChildren.Checked = false;
            }
        }

        private void SelectXbsRelationshipType(bool select)
        {
            if (select)
            {
                SelectSemanticWindow window = new SelectSemanticWindow();
                window.Init(this.dataStore, true, false, false, true, true, false, false, true, false, null, true);

                // Closing the dialog without confirming keeps the current relationship type.
                if (window.ShowDialog() == true)
                {                    
                    this.PropagateByXBSRelationshipType = window.Semantic;
                }
            }
            else
            {
                this.PropagateByXBSRelationshipType = null;
            }
        }

        private void ExcludeHeadTermChanged(bool enabled)
        {                        
            // Has no effect unless a relationship type is chosen. See the
            // PropagateByXBSExcludeHeadTerm setter.
            this.PropagateByXBSExcludeHeadTerm = enabled;
        }

        private bool CanFormalizeAsOccurrence(bool canFormalizeAsOccurrence)
        {
            bool result = false;

            try
            {
                this.SlotAdvancedSetup.CanFormalizeAsOccurrence = canFormalizeAsOccurrence;

                result = true;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(this.FindForm(), Resources.COULD_NOT_SET_CAN_FORMALIZE_AS_OCCURRENCE, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }

        private void SelectRelationshipType(bool select)
        {
            if (select)
            {
                SelectSemanticWindow window = new SelectSemanticWindow();
                window.Init(this.dataStore, true, false, false, true, true, false, false, true, false, null, true);

                if (window.ShowDialog() == true)
                {                    
                    // Confirming stores the chosen semantic in the setup and shows its name.
                    // Cancelling keeps the current value.
                    this.RelationshipTypeRestriction = window.Semantic;
                }
            }
            else
            {
                this.RelationshipTypeRestriction = null;
            }
        }

        private void RshpTypeRestrictionCheckBoxChanged(bool enabled)
        {
            this.relationnshipTypeCancelButton.Enabled = enabled;
            this.relationshipTypeSelectButton.Enabled = enabled;
            this.relationshipTypeTextBox.Enabled = enabled;

            if (!enabled)
            {
                // Unchecking removes the restriction from the setup and clears the text box.
                this.RelationshipTypeRestriction = null;
            }
        }

        private void Substitutes_Click(object sender, EventArgs e)
        {
            CoreLog.GetInstance().WriteException(new ApplicationException("TODO: Substitutes_Click is not implemented in KM.PL.SlotAdvancedSetupUserControl.cs; This is properly implemented in the WPF SlotAdvancedSetup, but this Winforms class is not supposed to be shown graphically"));
        }
        #endregion
    }
}
