/*
 * Shows the engine's pattern metaproperty formalizations in a hosted WPF grid and narrows them
 * with the filters in the group box. After Init succeeds, LoadDatagrid binds the engine's
 * formalization collection to a sorted view, and every search, refresh or filter reset rebuilds
 * that view's filter predicate through ApplyFiltersInView and writes the resulting counts to the
 * grid's number label. Grid requests for wizard or metaproperty edits are routed here: wizard
 * edits are passed to whichever handlers are subscribed to the two public events, and attribute or
 * value text edits are written straight onto the selected formalizations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.InferenceRules.Metaproperties
{
    public partial class PatternsMetaproperties : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Set by Init to the pattern passed in by the caller.
        /// </summary>
        private Pattern myPattern;

        /// <summary>
        /// Handler for opening the full wizard on a pattern; the two flags say whether
        /// formalization relationships and properties are shown, and its DialogResult becomes the
        /// result of EditPatterns.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternEventHandler(Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);

        /// <summary>
        /// Handler for opening the wizard at a single step; EditPatterns passes the step number and
        /// the runtime type of this control.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternOnlyStepNEventHandler(Pattern inferenceRule, int stepNumber, Type controlType);

        /// <summary>
        /// Raised by EditPatterns when no step number is given; editing only happens when both this
        /// event and OnShowWizardForPatternOnlyStepN have subscribers.
        /// </summary>
        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;

        /// <summary>
        /// Raised by EditPatterns for single-step edits; it must also be subscribed for full-wizard
        /// edits to proceed.
        /// </summary>
        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN;

        /// <summary>
        /// View returned by LoadDatasInDatagrid; while it is null, ApplyFiltersInView returns zero
        /// counts and leaves the grid unfiltered.
        /// </summary>
        private ICollectionView myView;
        #region Constructor

        /// <summary>
        /// Wires the designer controls into the base class and subscribes to the grid's splitter,
        /// key, refresh and edit events. The base Init and this control's Init must still be called
        /// before any data appears.
        /// </summary>
        public PatternsMetaproperties()
            : base()
        {
            // Must run first, because every later line reads controls that InitializeComponent
            // creates.
            this.InitializeComponent();

            // Indicamos el control para los filtros excluyendo el de metapropiedades
            this.CanHideFilter = true;
            // The filter group box and the element host are handed to the base class so that it
            // can hide or expand the filter area.
            this.FilterControl = this.patternsMetapropertiesFiltersGroupBox;
            this.MainControl = this.ElementHost;
            // The host's anchor is stored before any collapse changes it, so the base class can
            // restore it.
            this.originalExpandibleAnchor = this.ElementHost.Anchor;

            // Animation method when double clicking over a separator
            this.FormalizationsDatagrid.AnimatedSplitter.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;

            // ContextMenu
            this.FormalizationsDatagrid.RefreshMenuItemClicked += new EventHandler(this.OnRefreshMenuItemClicked);
            // WPF key events from the hosted grid give F2 and Ctrl+C shortcuts; see
            // FormalizationsDataGrid_PreviewKeyDown.
            this.FormalizationsDatagrid.FormalizationsWPFDataGrid.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.FormalizationsDataGrid_PreviewKeyDown);

            // We redirect the events to handle them in this control
            this.FormalizationsDatagrid.FullWizardRequested += new EventHandler(this.OnFullWizard);
            // F2 and this grid request both edit only the metaproperty step of the wizard.
            this.FormalizationsDatagrid.EditOnlyMetasRequested += new EventHandler(this.EditOnlyMetas);
            // The attribute and value requests share EditMetapropertyAsString, differing only in
            // its flag.
            this.FormalizationsDatagrid.EditMetaAttributeRequested += new EventHandler(this.EditMetaAttribute);
            this.FormalizationsDatagrid.EditMetaValueRequested += new EventHandler(this.EditMetaValue);
        }
        #endregion

        /// <summary>
        /// Initializes the control with the data store and the selected pattern.
        /// </summary>
        public bool Init(DataStore dataStore, Pattern selectedPattern)
        {
            // When the base initialization fails, nothing else runs and the grid stays empty.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.myPattern = selectedPattern;
                // The grid is prepared with the data store before LoadDatagrid binds data to it.
                this.FormalizationsDatagrid.InitForMetaproperties(dataStore);
                this.LoadDatagrid();
            }
            return result;
        }

        #region ControlEvents

        /// <summary>
        /// Load data into the datagrid
        /// </summary>
        private void LoadDatagrid()
        {
            // The wait cursor is restored in the finally block even when loading throws;
            // exceptions are logged rather than rethrown, so Init still returns true.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Add the collection to a Datagrid
                this.myView = this.FormalizationsDatagrid.FormalizationsWPFDataGrid.LoadDatasInDatagrid(this.dataStore.Engine.Formalizations.ObservableCollection, FormalizationsDatagrid.PatternIdentifierColumn.SortMemberPath, System.ComponentModel.ListSortDirection.Ascending);
                // Applies the current filter values to the new view at once, so the grid and the
                // number label agree from the first load.
                this.RefreshAfterApplyFiltersInView();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }
        #endregion

        #region Control events

        /// <summary>
        /// Search by the new filter criteria.
        /// </summary>
        private void lookUpButton_Click(object sender, EventArgs e)
        {
            // Same path as pressing Return in any of the text or number boxes wired below.
            this.SearchV14();
        }

        /// <summary>
        /// Only the equals box has a Return handler; Return in the lower-than or greater-than boxes
        /// does not start a search.
        /// </summary>
        private void equalsToTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                this.SearchV14();
            }
        }

        private void descriptionTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                this.SearchV14();
            }
        }

        private void attributeNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                this.SearchV14();
            }
        }

        /// <summary>
        /// Greater-than and lower-than can be combined into a range, but either one clears
        /// equals-to. For example, greater 10 plus lower 20 keeps internal codes 11 to 19.
        /// </summary>
        private void greaterThanCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.greaterThanNumericUpDown.Enabled = this.greaterThanCheckBox.Checked;
            if (this.greaterThanCheckBox.Checked)
            {
                this.equalsToCheckBox.Checked = false;
            }
            else
            {
                // Unchecking resets the box to zero, so a later re-check starts from 0 and not the
                // old value.
                this.greaterThanNumericUpDown.Value = decimal.Zero;
            }
        }

        private void lowerThanCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.lowerThanNumericUpDown.Enabled = this.lowerThanCheckBox.Checked;
            if (this.lowerThanCheckBox.Checked)
            {
                this.equalsToCheckBox.Checked = false;
            }
            else
            {
                this.lowerThanNumericUpDown.Value = decimal.Zero;
            }
        }

        /// <summary>
        /// Equals-to excludes both bounds. Unchecking them here fires their own handlers, which
        /// disable and zero their boxes.
        /// </summary>
        private void equalsToCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.equalsToNumericUpDown.Enabled = this.equalsToCheckBox.Checked;
            if (this.equalsToCheckBox.Checked)
            {
                this.lowerThanCheckBox.Checked = false;
                this.greaterThanCheckBox.Checked = false;
            }
            else
            {
                this.equalsToNumericUpDown.Value = decimal.Zero;
            }
        }

        #region Method for applying filters
        /// <summary>
        /// We search Formalizations based on the entered search criteria.
        /// </summary>
        private int ApplyFiltersInView(ref int patternsCount)
        {
            // Returns the number of formalizations that pass; patternsCount gets the number of
            // distinct pattern internal codes among them.
            int count = 0;
            patternsCount = 0;

            if (this.myView != null)
            {
                bool success = false;
                bool? metapropertiesNull = null;
                // The three-state box maps Indeterminate to no filter, Checked to "value is empty"
                // and Unchecked to "value is filled".
                if (this.metapropertiesNullCheckBox.CheckState != CheckState.Indeterminate)
                {
                    metapropertiesNull = this.metapropertiesNullCheckBox.CheckState == CheckState.Checked;
                }

                int? greaterThan = null;
                if (this.greaterThanCheckBox.Checked)
                {
                    // The decimal box values are truncated to int before they are compared with
                    // the pattern's internal code.
                    greaterThan = (int)this.greaterThanNumericUpDown.Value;
                }
                int? lowerThan = null;
                if (this.lowerThanCheckBox.Checked)
                {
                    lowerThan = (int)this.lowerThanNumericUpDown.Value;
                }
                int? equalsTo = null;
                if (this.equalsToCheckBox.Checked)
                {
                    equalsTo = (int)this.equalsToNumericUpDown.Value;
                }
                // Each text source has its own ref Regex variable, which Matches receives for
                // every item during one filter pass.
                System.Text.RegularExpressions.Regex myTextRegExp = null;
                System.Text.RegularExpressions.Regex myTextRegExp2 = null;
                System.Text.RegularExpressions.Regex myTextRegExp3 = null;
                HashSet<int> patternsFulfillingTheFilter = new HashSet<int>();
                // Dispatcher.Invoke is synchronous, so the filter is assigned on the grid's WPF
                // thread before the counts below are read.
                this.FormalizationsDatagrid.FormalizationsWPFDataGrid.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(
                    delegate()
                    {
                        // The predicate counts each item it accepts as a side effect, so count and
                        // the pattern set fill up as the view evaluates items after this
                        // assignment.
                        this.myView.Filter =
                        obj =>
                        {
                            Formalization formalization = obj as Formalization;
                            // Only formalizations of the PatternsMetapropertiesContainer type can
                            // pass; any other object in the view is hidden.
                            if (formalization != null && formalization.Type == Engine.Enums.FormalizationType.PatternsMetapropertiesContainer)
                            {
                                // Computed for every item from the engine's working language and
                                // passed to each Matches call.
                                bool english = this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.InternalCode == (int)Engine.Enums.Language.LanguageCode.English;

                                // The description must match, and each checked numeric bound must
                                // hold for the pattern's internal code. An unchecked bound is null
                                // and imposes nothing.
                                success = this.descriptionTextBox.Text.Matches(formalization.Pattern.Description, ref myTextRegExp, true, english, true) &&
                                    (!lowerThan.HasValue || (lowerThan.HasValue && ((CMElement)formalization.Pattern).InternalCode < lowerThan.Value)) &&
                                    (!greaterThan.HasValue || (greaterThan.HasValue && ((CMElement)formalization.Pattern).InternalCode > greaterThan.Value)) &&
                                    (!equalsTo.HasValue || (equalsTo.HasValue && ((CMElement)formalization.Pattern).InternalCode == equalsTo.Value));

                                if (success)
                                {
                                    // An empty attribute box passes. Otherwise the text must match
                                    // either the string attribute or the SLOT attribute's token
                                    // text.
                                    success = string.IsNullOrWhiteSpace(this.attributeNameTextBox.Text) ||
                                        (!string.IsNullOrWhiteSpace(formalization.Attribute_As_String) && this.attributeNameTextBox.Text.Matches(formalization.Attribute_As_String, ref myTextRegExp2, true, english, true)) ||
                                        (formalization.Attribute_As_SLOT != null && this.attributeNameTextBox.Text.Matches(formalization.Attribute_As_SLOT.Token_Text, ref myTextRegExp3, true, english, true));

                                    if (success && metapropertiesNull.HasValue)
                                    {
                                        if (metapropertiesNull.Value)
                                        {
                                            // Keeps items whose value for their value type is
                                            // missing: a null SLOT, a null or empty pattern list,
                                            // or a blank string.
                                            success =
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.SLOT && formalization.VALUE_As_SLOT == null) ||
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.LinkedToPatternList && formalization.VALUE_As_Pattern_SLOT_List == null) ||
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.LinkedToPatternList && formalization.VALUE_As_Pattern_SLOT_List != null && formalization.VALUE_As_Pattern_SLOT_List.Count == 0) ||
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.String && string.IsNullOrWhiteSpace(formalization.Value_As_String)) ||
                                                (!string.IsNullOrWhiteSpace(formalization.Attribute_As_String) && System.Text.RegularExpressions.Regex.IsMatch(formalization.Attribute_As_String, RegularExpressionConstants.EXPLICIT_SLOT_NAME));
                                        }
                                        else
                                        {
                                            // The opposite test, except that an empty but non-null
                                            // pattern list counts as filled here.
                                            success =
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.SLOT && formalization.VALUE_As_SLOT != null) ||
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.LinkedToPatternList && formalization.VALUE_As_Pattern_SLOT_List != null) ||
                                                (formalization.Meta_Value_Type == Engine.Enums.METAPROPERTIESIndexValueType.String && !string.IsNullOrWhiteSpace(formalization.Value_As_String)) ||
                                                (!string.IsNullOrWhiteSpace(formalization.Attribute_As_String) && System.Text.RegularExpressions.Regex.IsMatch(formalization.Attribute_As_String, RegularExpressionConstants.EXPLICIT_SLOT_NAME));
                                        }
                                    }
                                }

                                if (success)
                                {
                                    count++;
                                    // The HashSet removes duplicates. Formalizations for patterns
                                    // 5, 5 and 7 give count 3 and patternsCount 2.
                                    patternsFulfillingTheFilter.Add(((CMElement)formalization.Pattern).InternalCode);
                                    return true;
                                }
                            }
                            return false;
                        };
                    }
                ));
                // When nothing passed, patternsCount keeps the zero set at the start.
                if (patternsFulfillingTheFilter != null && patternsFulfillingTheFilter.Count > 0)
                {
                    patternsCount = patternsFulfillingTheFilter.Count;
                    patternsFulfillingTheFilter.Clear();
                }
            }
            return count;
        }
        #endregion

        /// <summary>
        /// Search the datagrid with the new filter criteria
        /// </summary>
        private void SearchV14()
        {
            // Same cursor and logging pattern as LoadDatagrid, so a failing filter leaves the grid
            // usable and the label unchanged.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.RefreshAfterApplyFiltersInView();
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region ContextMenu events

        /// <summary>
        /// F2 opens the metaproperty-only wizard step for the selected row, and Ctrl+C with no
        /// other modifier copies the grid content.
        /// </summary>
        private void FormalizationsDataGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F2)
            {
                this.EditOnlyMetas(this, EventArgs.Empty);
            }
            else if (e.Key == System.Windows.Input.Key.C && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                this.FormalizationsDatagrid.FormalizationsWPFDataGrid.CopyContentToClipboard();
            }
        }

        /// <summary>
        /// Sets the text of the number label.
        /// </summary>
        /// <param name="formalizationsCount">Number of metaproperties.</param>
        /// <param name="patternsCount">Number of patterns.</param>
        private void RefreshNumberLabel(int formalizationsCount, int patternsCount)
        {
            // The resource format receives the formalization count, the lowercase metaproperties
            // word and the pattern count, in that order.
            this.FormalizationsDatagrid.FormalizationsNumberLabel.Text = String.Format(Cake.DomainReuser.Properties.DatagridResources.FormalizationsNumberLabelInPatternsFormat,
                            formalizationsCount,
                            Cake.DomainReuser.Properties.DatagridResources.MetapropertiesLower,
                            patternsCount);
        }

        #region Internal methods

        /// <summary>
        /// Filters are reset before refreshing, so this menu item shows every container
        /// formalization again.
        /// </summary>
        private void OnRefreshMenuItemClicked(object sender, EventArgs e)
        {
            this.ClearFilters();
            RefreshAfterApplyFiltersInView();
        }

        /// <summary>
        /// Used by load, search, refresh and the context menu, so the label is always recomputed
        /// from the same filter pass.
        /// </summary>
        public void RefreshAfterApplyFiltersInView()
        {
            int formalizationsCount = 0;
            int patternsCount = 0;

            formalizationsCount = this.ApplyFiltersInView(ref patternsCount);

            RefreshNumberLabel(formalizationsCount, patternsCount);
        }

        /// <summary>
        /// Also re-applies the current filters after the base refresh.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.RefreshAfterApplyFiltersInView();
        }

        /// <summary>
        /// We clear the filters.
        /// </summary>
        private void ClearFilters()
        {
            // Unchecking the numeric boxes below also fires their CheckedChanged handlers, which
            // zero and disable the number boxes.
            this.descriptionTextBox.Text = string.Empty;
            this.attributeNameTextBox.Text = string.Empty;

            this.lowerThanCheckBox.Checked = false;
            this.greaterThanCheckBox.Checked = false;
            this.equalsToCheckBox.Checked = false;

            // Indeterminate turns the empty-value filter off, which matches the designer's initial
            // state.
            this.metapropertiesNullCheckBox.CheckState = CheckState.Indeterminate;
        }

        #endregion

        /// <summary>
        /// Edit the inference rule
        /// </summary>
        private void OnFullWizard(object sender, EventArgs e)
        {
            // A null step makes EditPatterns raise the full-wizard event.
            EditPatterns(null);
        }

        /// <summary>
        /// Edit the inference rule
        /// </summary>
        private void EditOnlyMetas(object sender, EventArgs e)
        {
            // The wizard's metaproperties step is passed as the step number.
            EditPatterns((int)KnowledgeManager.PL.Patterns.Wizard.SimpleWizardStep.STEP_4_METAS);
        }

        /// <summary>
        /// Edit the inference rule
        /// </summary>
        /// <param name="stepNumber"></param>
        private DialogResult EditPatterns(int? stepNumber)
        {
            // Stays None when there is no selection, the selection has no pattern, or either
            // wizard event lacks a subscriber.
            DialogResult result = System.Windows.Forms.DialogResult.None;

            try
            {
                // Uses the grid's single selected formalization; other selected rows are ignored
                // here.
                Formalization patternMetapropertiesToEdit = this.FormalizationsDatagrid.SelectedFormalization;
                if (this.OnShowWizardForPatternOnlyStepN != null && this.OnShowWizardForPatternNeeded != null &&
                    patternMetapropertiesToEdit != null && patternMetapropertiesToEdit.Pattern != null)
                {
                    if (stepNumber != null)
                    {
                        // Controls.Owner is this control, so the handler receives the runtime type
                        // of PatternsMetaproperties.
                        result = this.OnShowWizardForPatternOnlyStepN(patternMetapropertiesToEdit.Pattern, stepNumber.Value, this.Controls.Owner.GetType());
                    }
                    else
                    {
                        // Shows the full wizard with formalization properties but without
                        // relationships.
                        result = this.OnShowWizardForPatternNeeded(patternMetapropertiesToEdit.Pattern, false, true);
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                // Any failure is logged, then a warning is shown to the user; the result stays
                // None.
                MessageBox.Show(this.FindForm(), KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotEditInferenceRuleMessage(), Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
            return result;
        }

        /// <summary>
        /// Applies one string to the attribute (isAttribute true) or the value (false) of every
        /// selected formalization. Nothing changes unless the dialog returns OK.
        /// </summary>
        private void EditMetapropertyAsString(bool isAttribute)
        {
            try
            {
                List<Formalization> metapropertiesToEdit = this.FormalizationsDatagrid.SelectedFormalizations;
                if (metapropertiesToEdit != null && metapropertiesToEdit.Count > 0)
                {
                    string attributeText = null;
                    EditMetapropertyAsString editMetapropertyAsString = new EditMetapropertyAsString();

                    // The dialog's starting text comes from the data store's check over the whole
                    // selection and the chosen field.
                    attributeText = this.dataStore.Metaproperties.MetapropertiesNamesSelectedAllEquals(metapropertiesToEdit, isAttribute);
                    editMetapropertyAsString.Init(this.dataStore, isAttribute, attributeText);
                    if (editMetapropertyAsString.ShowDialog() == System.Windows.Forms.DialogResult.OK && metapropertiesToEdit != null && metapropertiesToEdit.Count > 0)
                    {
                        foreach (Formalization patternMetapropertiesToEdit in metapropertiesToEdit)
                        {
                            if (patternMetapropertiesToEdit != null && patternMetapropertiesToEdit.Pattern != null)
                            {
                                Pattern pattern = patternMetapropertiesToEdit.Pattern;
                                pattern.Description = pattern.Description;

                                if (isAttribute)
                                {
                                    // The same entered string is written to each selected
                                    // formalization whose pattern is not null.
                                    patternMetapropertiesToEdit.Attribute_As_String = editMetapropertyAsString.AttributeString;
                                }
                                else
                                {
                                    patternMetapropertiesToEdit.Value_As_String = editMetapropertyAsString.AttributeString;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and reported with a warning; formalizations already
                // changed earlier in the loop keep their new text.
                LogV15.GetInstance().WriteException(exp);
                MessageBox.Show(this.FindForm(), Properties.Resources.CANNOT_EDIT_METAPROPERTY, WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// We edit the attribute as string.
        /// </summary>
        private void EditMetaAttribute(object sender, EventArgs e)
        {
            this.EditMetapropertyAsString(true);
        }

        /// <summary>
        /// We edit the value as string.
        /// </summary>
        private void EditMetaValue(object sender, EventArgs e)
        {
            this.EditMetapropertyAsString(false);
        }

        private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e)
        {
            // A double click on the grid's splitter toggles the filter area through the base
            // class.
            this.ExpandOrCollapseFilter();
        }
        #endregion
    }
}
