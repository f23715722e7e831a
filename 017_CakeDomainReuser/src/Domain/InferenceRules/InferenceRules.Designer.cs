using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Base;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.PatternGroups;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Patterns.PatternsSelector;

namespace Cake.DomainReuser.Domain.InferenceRules
  {
    public partial class InferenceRules : KnowledgeManagerBaseUserControl
      {
        #region Constructors
        public InferenceRules()
          {
            InitializeComponent();

            CanHideFilter = true;
            MainControl = ElementHost;
            FilterControl = inferenceRulesFiltersGroupBox;
            originalExpandibleAnchor = ElementHost.Anchor;

            PatternsDataGrid.AnimatedSplitterProperty.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;
            inferenceRuleRestrictionCheckBoxRightMargin = inferenceRuleRestrictionTextBox.Location.X -
                                                      (inferenceRuleRestrictionCheckBox.Location.X + inferenceRuleRestrictionCheckBox.Width);
            patternGroupLabelRightMargin = patternGroupTextBox.Location.X - (patternGroupLabel.Location.X + patternGroupLabel.Width);
            selectorBackgroundColor = termRestrictionTextBox.BackColor;
            termRestrictionTextBox.BackColor = disabledBackgroundColor;
            termTagRestrictionTextBox.BackColor = disabledBackgroundColor;
            semanticRestrictionTextBox.BackColor = disabledBackgroundColor;
            inferenceRuleRestrictionTextBox.BackColor = disabledBackgroundColor;
            ChangeDomainOrSystem();
            
            if (!Program.Torvario)
            {
              this.summaryLabel.Visible = false;
              this.summaryCheckBox.Visible = false;
            }

            PatternsDataGrid.RefreshFiltersView += OnRefreshFilteredView;
            PatternsDataGrid.RefreshMenuItemClicked += OnRefreshMenuItemClicked;
            PatternsDataGrid.PatternsWPFDataGridProperty.PreviewKeyDown
                            += PatternsDataGrid_PreviewKeyDown;
        PatternsDataGrid.OnShowWizardForPatternNeeded += PatternsDataGrid_OnShowWizardForPatternNeeded;
        PatternsDataGrid.OnShowWizardForPatternOnlyStepN += PatternsDataGrid_OnShowWizardForPatternOnlyStepN;
        }

    private DialogResult PatternsDataGrid_OnShowWizardForPatternNeeded(Pattern pattern, bool showFormalizationRelationships, bool showFormalizationProperties)
    {
      DialogResult toReturn = DialogResult.Cancel;
      if (OnShowWizardForPatternNeeded != null)
      {
        toReturn = OnShowWizardForPatternNeeded(pattern, showFormalizationRelationships, showFormalizationProperties);
      }

      return toReturn;
    }

    private DialogResult PatternsDataGrid_OnShowWizardForPatternOnlyStepN(Pattern pattern, int stepNumber, Type controlType)
    {
      DialogResult toReturn = DialogResult.Cancel;
      if (OnShowWizardForPatternOnlyStepN != null)
      {
        toReturn = OnShowWizardForPatternOnlyStepN(pattern, stepNumber, controlType);
      }

      return toReturn;
    }

    public EventHandler RefreshOtherPatternForms;

    public delegate DialogResult ShowWizardForPatternEventHandler(Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);

    public delegate DialogResult ShowWizardForPatternOnlyStepNEventHandler(Pattern inferenceRule, int stepNumber, Type controlType);

    [Browsable(true)]
    [System.ComponentModel.Category("knowledgeMANANGER")]
    public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;

    [Browsable(true)]
    [System.ComponentModel.Category("knowledgeMANANGER")]
    public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN;
    #endregion
    #region  *** Fields ***
    protected Form originalForm;
    /// <summary>
    /// Colour for a disabled selector textbox.
    /// </summary>
    private static Color disabledBackgroundColor = SystemColors.Control;
    protected Pattern_Group selectedPatternGroup;
    protected Term selectedTermRestriction;
    protected Term_Tag selectedTermTagRestriction;
    protected SemanticItem selectedSemanticRestriction;
    protected Pattern selectedInferenceRuleRestriction;
    /// <summary>
    /// Default colour for a selector textbox.
    /// </summary>
    private Color selectorBackgroundColor;
    /// <summary>
    /// The distance between inferenceRuleRestrictionTextBox and inferenceRuleRestrictionCheckBox.
    /// </summary>
    private Int32 inferenceRuleRestrictionCheckBoxRightMargin;
    /// <summary>
    /// The distance between the Right side of patternGroupLabel and patternGroupTextBox.
    /// </summary>
    private int patternGroupLabelRightMargin;
    /// <summary>
    /// ICollectionView for the datagrid.
    /// </summary>
    private ICollectionView myView;
    /// <summary>
    /// Boolean flag that tells if the complex patterns are listed.
    /// </summary>
    private Boolean ShowingComplexPatterns;


    #endregion

    #region *** Properties ***
    public System.Collections.Generic.HashSet<Pattern> SelectedPatterns
      {
      get { return dataStore.Engine.Patterns.GetSelectedCakeElementsForCheckBox(); }
      }
    /// <summary>
    /// Selected Pattern Group.
    /// </summary>
    protected Pattern_Group SelectedPatternGroup
      {
      get { return selectedPatternGroup; }
      set
        {
        this.selectedPatternGroup = value;

        if (this.selectedPatternGroup != null)
          {
          patternGroupTextBox.Text = this.selectedPatternGroup.Name;
          }
        else
          {
          patternGroupTextBox.Text = string.Empty;
          }
        }
      }

    /// <summary>
    /// Selected Text Restriction.
    /// </summary>
    protected String SelectedTextRestriction
      {
      get { return textRestrictionTextBox.Text; }
      set { textRestrictionTextBox.Text = value; }
      }

    /// <summary>
    /// Selected Term Restriction.
    /// </summary>
    protected Term SelectedTermRestriction
      {
      get { return selectedTermRestriction; }
      set
        {
        this.selectedTermRestriction = value;

        if (selectedTermRestriction != null)
          {
          this.termRestrictionTextBox.Text =
            this.selectedTermRestriction.GetFormattedNormalizedName();
          }
        else
          {
          this.termRestrictionTextBox.Text = string.Empty;
          }
        }
      }

    /// <summary>
    /// Selected Term Tag Restriction.
    /// </summary>
    protected Term_Tag SelectedTermTagRestriction
      {
      get { return selectedTermTagRestriction; }
      set
        {
        this.selectedTermTagRestriction = value;

        if (this.selectedTermTagRestriction != null)
          {
          this.termTagRestrictionTextBox.Text =
            this.selectedTermTagRestriction.Description.GetFormattedTermTag();
          }
        else
          {
          this.termTagRestrictionTextBox.Text = string.Empty;
          }
        }
      }

    /// <summary>
    /// Selected Semantic Restriction.
    /// </summary>
    protected SemanticItem SelectedSemanticRestriction
      {
      get { return selectedSemanticRestriction; }
      set
        {
        this.selectedSemanticRestriction = value;

        if (this.selectedSemanticRestriction != null)
          {
          this.semanticRestrictionTextBox.Text =
            this.selectedSemanticRestriction.Name.GetFormattedSemantic();
          }
        else
          {
          this.semanticRestrictionTextBox.Text = string.Empty;
          }
        }
      }

    /// <summary>
    /// Checks if it is possible to edit the <see cref="semanticRestrictionTextBox"/>, 
    /// <see cref="termTagRestrictionTextBox"/> and <see cref="sematicAndTermTagRestrictionCheckBox"/> and
    ///  if this combination of controls has been checked.
    /// </summary>
    protected Boolean OnlySematicAndTermTagRestriction
      {
      get
        {
        return (this.sematicAndTermTagRestrictionCheckBox.Enabled && 
                this.sematicAndTermTagRestrictionCheckBox.Checked);
        }
      }

    /// <summary>
    /// Selected Inference Rule Restriction.
    /// </summary>
    protected Pattern SelectedInferenceRuleRestriction
      {
      get { return selectedInferenceRuleRestriction; }
      set
        {
        this.selectedInferenceRuleRestriction = value;

        if (this.selectedInferenceRuleRestriction != null)
          {
          this.inferenceRuleRestrictionTextBox.Text =
            this.selectedInferenceRuleRestriction.Description.GetFormattedPattern();
          }
        else
          {
          this.inferenceRuleRestrictionTextBox.Text = string.Empty;
          }
        }
      }
    #endregion

    #region *** Methods ***
    public bool Init(
                      DataStore dataStore,
                      FluentRibbonKnowledgeMANAGERMenu fluentMenuControl,
                      Pattern selectedPattern,
                      bool listingComplexPatterns,
                      bool onlyWizard,
                      bool onlyRelationshipFormalizationsAndOtherInfo,
                      bool onlyMetapropertiesFormalizationsAndOtherInfo,
                      bool selector,
                      HashSet<Pattern> selectedPatterns
                    )
    {
        var result = base.Init(dataStore);

      if (result)
      {
        if(onlyWizard)
        {
          onlyRelationshipFormalizationsAndOtherInfo = false;
          onlyMetapropertiesFormalizationsAndOtherInfo = false;
        }
        else if(onlyRelationshipFormalizationsAndOtherInfo)
        {
          onlyMetapropertiesFormalizationsAndOtherInfo = false;
        }

        if (dataStore.InferenceRuleFilter_FilterShown != null)
        {
          if (dataStore.InferenceRuleFilter_FilterShown == false)
          {
            HideFilter();
          }
        }

        ShowingComplexPatterns = listingComplexPatterns;

        if (selector)
          selectedPatterns.RecuperateCheckboxStatesDatagrid();


              PatternsDataGrid.Init(dataStore,
                                    listingComplexPatterns,
                                    onlyWizard,
                                    onlyRelationshipFormalizationsAndOtherInfo,
                                    onlyMetapropertiesFormalizationsAndOtherInfo,
                                    selector,
                                    PatternsDelegatedActions.CreateNew()
                                  );

      LoadDatagrid();
      }

      return result;
      }

    private void InferenceRules_Load(object sender, EventArgs e)
      {
      originalForm = FindForm();
      }

    private void descriptionTextBox_KeyPress(object sender, KeyPressEventArgs e)
      {
      if (e.KeyChar == '\r')
        { 
          SearchV14();
        }
      }

    #region *** Pattern Group ***
      private void selectPatternGroupButton_Click(object sender, EventArgs e)
      {
        SelectPatternGroup(true);
      }

      private void patternGroupTextBox_Enter(object sender, EventArgs e)
      {
        SelectPatternGroup(true);
      }

      private void patternGroupTextBox_Click(object sender, EventArgs e)
      {
        SelectPatternGroup(true);
      }

      private void cancelPatternGroupButton_Click(object sender, EventArgs e)
      {
        SelectPatternGroup(false);
      }
    #endregion

    #region *** Id filters ***
    private void greaterThanCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      greaterThanNumericUpDown.Enabled = greaterThanCheckBox.Checked;
      if (!greaterThanNumericUpDown.Enabled)
        greaterThanNumericUpDown.Value = 0;
      RefreshFiltersOnId(greaterThanCheckBox);
    }

    private void lowerThanCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      lowerThanNumericUpDown.Enabled = lowerThanCheckBox.Checked;
      if (!lowerThanNumericUpDown.Enabled)
        lowerThanNumericUpDown.Value = 0;
      RefreshFiltersOnId(lowerThanCheckBox);
    }

    private void equalToCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      equalToNumericUpDown.Enabled = equalToCheckBox.Checked;
      if (!equalToNumericUpDown.Enabled)
        equalToNumericUpDown.Value = 0;
      RefreshFiltersOnId(equalToCheckBox);
    }

    private void RefreshFiltersOnId(CheckBox lastIdCheckBoxUsed)
    {
      if (lastIdCheckBoxUsed == greaterThanCheckBox && greaterThanCheckBox.Checked)
      {
        equalToCheckBox.Checked = false;
        lowerThanCheckBox.Checked = false;
      }
      else
      {
        if (lastIdCheckBoxUsed == lowerThanCheckBox && lowerThanCheckBox.Checked)
        {
          equalToCheckBox.Checked = false;
          greaterThanCheckBox.Checked = false;
        }
        else
        {
          if (lastIdCheckBoxUsed == equalToCheckBox && equalToCheckBox.Checked)
          {
            lowerThanCheckBox.Checked = false;
            greaterThanCheckBox.Checked = false;
          }
        } 
      }
    }
    #endregion  

    #region *** MAIN RESTRICTIONS SELECTORS ***
      #region *** TERM ***
      private void selectTermButton_Click(object sender, EventArgs e)
        {
        SelectTerm(true);
        }

      private void termRestrictionTextBox_Enter(object sender, EventArgs e)
        {
        SelectTerm(true);
        }

      private void termRestrictionTextBox_Click(object sender, EventArgs e)
        {
        SelectTerm(true);
        }

      private void cancelTermButton_Click(object sender, EventArgs e)
        {
        SelectTerm(false);
        }
      #endregion

      #region *** TAG ***
      private void selectTermTagButton_Click(object sender, EventArgs e)
        {
        SelectTermTag(true);
        }

      private void termTagRestrictionTextBox_Enter(object sender, EventArgs e)
        {
        SelectTermTag(true);
        }

      private void termTagRestrictionTextBox_Click(object sender, EventArgs e)
        {
        SelectTermTag(true);
        }

      private void cancelTermTagButton_Click(object sender, EventArgs e)
        {
        SelectTermTag(false);
        }
      #endregion

      #region *** SEMANTIC ***
      private void selectSemanticButton_Click(object sender, EventArgs e)
        {
        SelectSemantic(true);
        }

      private void semanticRestrictionTextBox_Enter(object sender, EventArgs e)
        {
        SelectSemantic(true);
        }

      private void semanticRestrictionTextBox_Click(object sender, EventArgs e)
        {
        SelectSemantic(true);
        }

      private void cancelSemanticButton_Click(object sender, EventArgs e)
        {
        SelectSemantic(false);
        }
      #endregion

      #region *** INFERENCE RULE ***
      private void selectInferenceRuleButton_Click(object sender, EventArgs e)
        {
        SelectInferenceRule(true);
        }

      private void inferenceRuleRestrictionTextBox_Enter(object sender, EventArgs e)
        {
        SelectInferenceRule(true);
        }

      private void inferenceRuleRestrictionTextBox_Click(object sender, EventArgs e)
        {
        SelectInferenceRule(true);
        }

      private void cancelInferenceRuleButton_Click(object sender, EventArgs e)
        {
        SelectInferenceRule(false);
        }
      #endregion
    #endregion

    #region *** TEXT ***
    private void textRestrictionCheckBox_CheckedChanged(object sender, EventArgs e)
      {
      TextRestrictionSelected(textRestrictionCheckBox.Checked);
      }
    #endregion

    #region *** TERM ***
    private void termRestrictionCheckBox_CheckedChanged(object sender, EventArgs e)
      {
      TermRestrictionSelected(termRestrictionCheckBox.Checked);
      }
    #endregion

    #region *** TAG ***
    private void termTagRestrictionCheckBox_CheckedChanged(object sender, EventArgs e)
      {
      TermTagRestrictionSelected(termTagRestrictionCheckBox.Checked, semanticRestrictionCheckBox.Checked);
      }
    #endregion

    #region *** SEMANTIC ***
    private void semanticRestrictionCheckBox_CheckedChanged(object sender, EventArgs e)
      {
      SemanticRestrictionSelected(semanticRestrictionCheckBox.Checked, termTagRestrictionCheckBox.Checked);
      }
    #endregion

    #region *** INFERENCE RULE ***
    private void inferenceRuleRestrictionCheckBox_CheckedChanged(object sender, EventArgs e)
      {
      InferenceRuleRestrictionSelected(inferenceRuleRestrictionCheckBox.Checked);
      }
    #endregion

    #region *** SEARCH ***
    private void lookUpButton_Click(object sender, EventArgs e)
    {
      SearchV14();
    }
    #endregion

    private void ResetFilters()
      {
      descriptionTextBox.Text = string.Empty;
      enabledCheckBox.CheckState = CheckState.Indeterminate;
      indexableCheckBox.CheckState = CheckState.Indeterminate;
      usedAsSubPatternCheckBox.CheckState = CheckState.Indeterminate;
      }

      #region *** Patterns retrieval ***

      protected virtual PatternsDataSet.PatternDataTable GetPatternsForDataGridView()
        {
      return dataStore.Patterns.GetStandardPatternsForDataGridView(null);
    }

      protected virtual PatternsDataSet.PatternDataTable GetPatternsForDataGridView(
                                                                  String description,
                                                                  Pattern_Group patternGroup,
                                                                  String textRestriction,
                                                                  Term termRestriction,
                                                                  Term_Tag termTagRestriction,
                                                                  SemanticItem semanticRestriction,
                                                                  Boolean onlySemanticAndTermTagRestrictions,
                                                                  Pattern inferenceRuleRestriction,
                                                                  Boolean? enabled,
                                                                  Boolean? indexable,
                                                                  Boolean? notUsedAsSubPattern,
                                                                  Boolean? flag,
                                                                  Boolean? summary,
                                                                  Int32? greaterThan,
                                                                  Int32? lowerThan,
                                                                  Int32? equalsTo,
                                                                  Boolean? hasRshps,
                                                                  Boolean? hasExamples
                                                                )
        {
      return dataStore.Patterns.GetStandardPatternsForDataGridView(
                                                     ShowingComplexPatterns,
                                                     description,
                                                     patternGroup,
                                                     textRestriction,
                                                     termRestriction,
                                                     termTagRestriction,
                                                     semanticRestriction,
                                                     onlySemanticAndTermTagRestrictions,
                                                     inferenceRuleRestriction,
                                                     enabled,
                                                     indexable,
                                                     notUsedAsSubPattern,
                                                     flag,
                                                     summary,
                                                     greaterThan,
                                                     lowerThan,
                                                     equalsTo,
                                                     hasRshps,
                                                     hasExamples,
                                                     true);
        }

      protected virtual void Reload(Pattern selectedPattern)
        {
        }
      #endregion

    #region *** Extra selectors methods ***
      #region *** PATTERN GROUP ***
      private void SelectPatternGroup(Boolean select)
        {
        try
          {
          if (select)
            {
            var selector = new SelectInferenceRuleGroupWindow();
            selector.Init(this.dataStore, null, false, false, PatternsDelegatedActions.CreateNew(), false, null);
            if (selector.ShowDialog() == true)
              {
              this.SelectedPatternGroup = selector.InferenceRules.First();
              }
            }
          else
            {
            SelectedPatternGroup = null;
            }
          }
        catch (Exception ex)
          {
          LogV15.GetInstance().WriteException(ex);
          this.Cursor = Cursors.Default;
          MessageBox.Show(this,
                          Resources.CANNOT_SELECT_INFERENCE_RULE_GROUP,
                          Program.AssemblyTitle,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
          }
        finally
          {
          this.Cursor = Cursors.Default;
          }
        }
      #endregion
   
      #region *** TEXT ***
      private void TextRestrictionSelected(Boolean selected)
        {
        this.textRestrictionTextBox.Enabled = selected;

        if (!selected)
          {
          this.SelectedTextRestriction = null;
          }
        }
      #endregion

      #region *** TERM ***
      private void TermRestrictionSelected(Boolean selected)
        {
        this.termRestrictionTextBox.Enabled = selected;

        if (selected)
          {
          this.termRestrictionTextBox.BackColor = this.selectorBackgroundColor; 
          }
        else
          {
          termRestrictionTextBox.BackColor = disabledBackgroundColor;
          }

        this.selectTermButton.Enabled = selected;
        this.cancelTermButton.Enabled = selected;

        if (!selected)
          {
          this.SelectedTermRestriction = null;
          }
        }

      private void SelectTerm(Boolean select)
        {
        try
          {
          if (select)
            {
            var selector = new SelectTerm();
            selector.Init(dataStore, null, null, false, false, false, false, false, null, false, false, null, false);
            if (selector.ShowDialog(this) == DialogResult.OK)
              {
              this.SelectedTermRestriction = selector.Term;
              }

            selector.Dispose();
            }
          else
            {
            this.SelectedTermRestriction = null;
            }
          }
        catch (Exception ex)
          {
          LogV15.GetInstance().WriteException(ex);
          this.Cursor = Cursors.Default;
          MessageBox.Show(this,
                            Resources.CANNOT_SELECT_TERM,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
          }
        finally
          {
          this.Cursor = Cursors.Default;
          }
        }
      #endregion

      #region *** TAG ***
      private void TermTagRestrictionSelected(Boolean isTermTagSelected, Boolean isSemanticSelected)
        {
        termTagRestrictionTextBox.Enabled = isTermTagSelected;
        
        if (isTermTagSelected)
          {
          this.termTagRestrictionTextBox.BackColor = this.selectorBackgroundColor;
          }
        else
          {
          termTagRestrictionTextBox.BackColor = disabledBackgroundColor;
          }
        selectTermTagButton.Enabled = isTermTagSelected;
        cancelTermTagButton.Enabled = isTermTagSelected;

        if (!isTermTagSelected)
          {
          this.SelectedTermTagRestriction = null;
          }

        RefreshSemanticAndTermTagCheckBoxStatus(isSemanticSelected, isTermTagSelected);
        }

      private void SelectTermTag(Boolean select)
        {
        try
          {
          if (select)
            {
            var selectTermTag = new TermTagSelectionWindow();
            selectTermTag.Init(dataStore, false, false, false, false, false, false, true, false, null, false);

            if (selectTermTag.ShowDialog() == true)
              {
              this.SelectedTermTagRestriction = selectTermTag.Term_Tag;
              }
            }
          else
            {
            SelectedTermTagRestriction = null;
            }
          }
        catch (Exception ex)
          {
          LogV15.GetInstance().WriteException(ex);
          this.Cursor = Cursors.Default;
          MessageBox.Show(this,
                            Resources.CANNOT_SELECT_TERM_TAG,
                            Program.AssemblyTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
          }
        finally
          {
          this.Cursor = Cursors.Default;
          }
        }
      #endregion

      #region *** SEMANTIC ***

      private void SemanticRestrictionSelected(Boolean isSemanticSelected, Boolean isTermTagSelected)
        {
        this.semanticRestrictionTextBox.Enabled = isSemanticSelected;
        
        if (isSemanticSelected)
          {
          this.semanticRestrictionTextBox.BackColor = this.selectorBackgroundColor;
          }
        else
          {
          semanticRestrictionTextBox.BackColor = disabledBackgroundColor;
          }

        this.selectSemanticButton.Enabled = isSemanticSelected;
        this.cancelSemanticButton.Enabled = isSemanticSelected;

        if (!isSemanticSelected)
          {
          this.SelectedSemanticRestriction = null;
          }

        RefreshSemanticAndTermTagCheckBoxStatus(isSemanticSelected, isTermTagSelected);
        }

      private void SelectSemantic(Boolean select)
        {
        try
          {
          if (select)
            {
            var selectRestriction = new SelectSemanticWindow();
            selectRestriction.Init(this.dataStore, false, false, false, true, true, false, false, true, false, null, false, false, false, null, null, false);

            if (selectRestriction.ShowDialog() == true)
              {
              this.SelectedSemanticRestriction = selectRestriction.Semantic;
              }
            }
          else
            {
            this.SelectedSemanticRestriction = null;
            }
          }
        catch (Exception ex)
          {
          LogV15.GetInstance().WriteException(ex);
          this.Cursor = Cursors.Default;
          MessageBox.Show(this,
                          Resources.CANNOT_SELECT_SEMANTIC,
                          Program.AssemblyTitle,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
          }
        finally
          {
          this.Cursor = Cursors.Default;
          }
        }

      private void RefreshSemanticAndTermTagCheckBoxStatus(Boolean isSemanticSelected, Boolean isTermTagSelected)
        {
        this.sematicAndTermTagRestrictionCheckBox.Enabled = isSemanticSelected && isTermTagSelected;

        if (!this.sematicAndTermTagRestrictionCheckBox.Enabled)
          {
          this.sematicAndTermTagRestrictionCheckBox.Checked = false;
          }
        }
      #endregion

      #region *** INFERENCE RULE ***
      private void InferenceRuleRestrictionSelected(Boolean selected)
        {
        inferenceRuleRestrictionTextBox.Enabled = selected;

        if (selected)
          {
          inferenceRuleRestrictionTextBox.BackColor = this.selectorBackgroundColor;
          }
        else
          {
          inferenceRuleRestrictionTextBox.BackColor = disabledBackgroundColor;
          }

        selectInferenceRuleButton.Enabled = selected;
        cancelInferenceRuleButton.Enabled = selected;

        if (!selected)
          {
          SelectedInferenceRuleRestriction = null;
          }
        }

      private void SelectInferenceRule(Boolean select)
        {
        try
          {
          if (select)
            {
            var patternSelector = new PatternsSelector(null);
            patternSelector.Init(dataStore, SelectedPatternGroup, null, null, false, false, false, false, ShowingComplexPatterns, PatternsDelegatedActions.CreateNew());
            if (patternSelector.ShowDialog() == true)
              {
              this.SelectedInferenceRuleRestriction = patternSelector.InferenceRules.First();
              }
            }
          else
            {
            this.SelectedInferenceRuleRestriction = null;
            }
          }
        catch (Exception ex)
          {
          LogV15.GetInstance().WriteException(ex);
          this.Cursor = Cursors.Default;
          MessageBox.Show(this,
                          InferenceRuleResources.GetCannotOpenInferenceRuleSelector(),
                          Program.AssemblyTitle,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
          }
        finally
          {
          this.Cursor = Cursors.Default;
          }
        }
      #endregion
    #endregion

    private void ChangeDomainOrSystem()
      {

      if (Settings.Default.Mode == Cake.Engine.Enums.Mode.Domain)
        {
        patternGroupLabel.Text = string.Format(StringFormatter.GetInstance(),
                                               patternGroupLabel.Text,
                                               Resources.Inferences_Rules_Group);
        inferenceRuleRestrictionCheckBox.Text = string.Format(StringFormatter.GetInstance(),
                                                        inferenceRuleRestrictionCheckBox.Text,
                                                        Resources.InferenceRule);
        this.inferenceRulesFiltersGroupBox.Text = string.Format(StringFormatter.GetInstance(),
                                                        this.inferenceRulesFiltersGroupBox.Text,
                                                        Resources.InferenceRule);
        }
      else if (Settings.Default.Mode == Cake.Engine.Enums.Mode.System)
        {
        patternGroupLabel.Text = string.Format(StringFormatter.GetInstance(),
                                                   patternGroupLabel.Text,
                                                   Resources.Boilerplates_Group);
        inferenceRuleRestrictionCheckBox.Text = string.Format(StringFormatter.GetInstance(),
                                                        inferenceRuleRestrictionCheckBox.Text,
                                                        Resources.Boilerplate);
        this.inferenceRulesFiltersGroupBox.Text = string.Format(StringFormatter.GetInstance(),
                                                      this.inferenceRulesFiltersGroupBox.Text,
                                                      Resources.Boilerplate);
        }

        inferenceRuleRestrictionCheckBox.Location = new System.Drawing.Point(
                                                      inferenceRuleRestrictionTextBox.Location.X -
                                                      inferenceRuleRestrictionCheckBoxRightMargin -
                                                      inferenceRuleRestrictionCheckBox.Width,
                                                      inferenceRuleRestrictionCheckBox.Location.Y
                                                    );
        patternGroupLabel.Location = new System.Drawing.Point(
                                                      patternGroupTextBox.Location.X -
                                                      patternGroupLabelRightMargin -
                                                      patternGroupLabel.Width,
                                                      patternGroupLabel.Location.Y
                                                    );
        }

    #region *** Filter ***
    private void LoadDatagrid()
      {
      this.Cursor = Cursors.WaitCursor;
      try
        {
        this.dataStore.Engine.Patterns.CheckCollectionIsObservable();

        myView = this.PatternsDataGrid.PatternsWPFDataGridProperty
              .LoadDatasInDatagrid(
                                  this.dataStore.Engine.Patterns.ObservableCollection,
                                  this.PatternsDataGrid.WeightColumnProperty.SortMemberPath,
                                  System.ComponentModel.ListSortDirection.Ascending
                                 );

        ApplyFiltersInView();
        }
      catch (Exception e)
        {
        LogV15.GetInstance().WriteException(e);
        }
      finally
        {
        this.Cursor = Cursors.Default;
        }
      }

      private int ApplyFiltersInView()
      {
      int count = 0;
      if (myView != null)
      {
        bool success = false;
        string textRestrictionFilter = SelectedTextRestriction;
        Term termRestrictionFilter = SelectedTermRestriction;
        Term_Tag termTagRestrictionFilter = SelectedTermTagRestriction;
        SemanticItem semanticRestrictionFilter = SelectedSemanticRestriction;
        Pattern patternRestrictionFilter = SelectedInferenceRuleRestriction;

        Regex descriptionFilterRegex = null;
        Regex patternExampleFilterRegex = null;
        Regex textRestrictionRegularExpression = null;

        bool? enabled = null;
        bool? indexable = null;
        bool? revised = null;
        bool? flag = null;
        bool? summary = null;
        int? equalsTo = null;
        int? lowerThan = null;
        int? greaterThan = null;
        bool? usedAsSubpattern = null;
        bool? hasRshps = null;
        bool? hasExamples = null;

        var descriptionFilter = descriptionTextBox.Text;
        var patternExampleFilter = patternExampleTextBox.Text;

        if (enabledCheckBox.CheckState != CheckState.Indeterminate)
          enabled = enabledCheckBox.CheckState == CheckState.Checked;

        if (indexableCheckBox.CheckState != CheckState.Indeterminate)
          indexable = indexableCheckBox.CheckState == CheckState.Checked;

        if (usedAsSubPatternCheckBox.CheckState != CheckState.Indeterminate)
          usedAsSubpattern = usedAsSubPatternCheckBox.CheckState == CheckState.Checked;

        if (summaryCheckBox.CheckState != CheckState.Indeterminate)
          summary = summaryCheckBox.CheckState == CheckState.Checked;

        if (flagCheckBox.CheckState != CheckState.Indeterminate)
          flag = flagCheckBox.CheckState == CheckState.Checked;

        if (revisedCheckBox.CheckState != CheckState.Indeterminate)
          revised = revisedCheckBox.CheckState == CheckState.Checked;

        if (hasRshpsCheckBox.CheckState != CheckState.Indeterminate)
          hasRshps = hasRshpsCheckBox.CheckState == CheckState.Checked;

        if (hasExamplesCheckBox.CheckState != CheckState.Indeterminate)
          hasExamples = hasExamplesCheckBox.CheckState == CheckState.Checked;
        
        if (this.greaterThanCheckBox.Checked)
          greaterThan = (int)this.greaterThanNumericUpDown.Value;

        if (this.lowerThanCheckBox.Checked)
          lowerThan = (int)this.lowerThanNumericUpDown.Value;

        if (equalToCheckBox.Checked)
          equalsTo = (int)this.equalToNumericUpDown.Value;

        PatternsDataGrid.PatternsWPFDataGridProperty.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(
          delegate
        {
          myView.Filter = obj =>
              {
              var pattern = obj as Pattern;
              if (pattern != null)
              {
                  success = (
                             ((!ShowingComplexPatterns && pattern.ParagraphPattern == Cake.Engine.Enums.ParagraphPatternKind.None) ||
                              (ShowingComplexPatterns && pattern.ParagraphPattern != Cake.Engine.Enums.ParagraphPatternKind.None)) &&
                              (selectedPatternGroup == null || (selectedPatternGroup != null && selectedPatternGroup.AllPatterns().Any(otherPattern => otherPattern.Key.InternalCode == pattern.InternalCode))) ) &&
                              descriptionFilter.Matches(pattern.Description, ref descriptionFilterRegex, true, this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.IETFLanguageTag.LanguageCode == "en", true) && ((string.IsNullOrWhiteSpace(patternExampleFilter)) ||
                              (!string.IsNullOrWhiteSpace(patternExampleFilter) && pattern.Pattern_Examples != null && pattern.Pattern_Examples.Any(p => patternExampleFilter.Matches(p.TextualExample, ref patternExampleFilterRegex, true, this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.IETFLanguageTag.LanguageCode == "en", true)))) &&
                              ((enabled == pattern.Enabled) || enabled == null) &&
                              ((indexable == pattern.Indexable) || indexable == null) &&
                              ((revised == pattern.Revised) || revised == null) && 
                              ((flag == pattern.Flag) || (flag == null)) &&
                              ((summary == pattern.Summary) || (summary == null)) &&
                              ((equalsTo == pattern.InternalCode) || (equalsTo == null && (lowerThan == null || lowerThan != null && pattern.InternalCode < lowerThan) && (greaterThan == null || greaterThan != null && pattern.InternalCode > greaterThan))) &&
                              ((usedAsSubpattern != null && ((usedAsSubpattern.Value && this.dataStore.Patterns.GetNumberOfTimesIsUsedAsSubPattern(pattern) > 0) || (!usedAsSubpattern.Value && this.dataStore.Patterns.GetNumberOfTimesIsUsedAsSubPattern(pattern) == 0))) || usedAsSubpattern == null) &&
                              ((hasRshps != null && hasRshps == pattern.HasRshps()) || hasRshps == null) &&
                              ((hasExamples != null && hasExamples == pattern.HasExamples()) || hasExamples == null);

                  if (success && (!string.IsNullOrWhiteSpace(textRestrictionFilter) || termRestrictionFilter != null || termTagRestrictionFilter != null || semanticRestrictionFilter != null || patternRestrictionFilter != null))
                  {
                    success = pattern.Pattern_SLOTs.Any(
                            ps =>
                              !((string.IsNullOrEmpty(textRestrictionFilter) ||
                               !textRestrictionFilter.Matches(ps.NameRestriction, ref textRestrictionRegularExpression, true, this.engine != null && this.engine.WorkingLanguage != null && this.engine.WorkingLanguage.IETFLanguageTag.LanguageCode == "en", true)) &&
                              (termRestrictionFilter == null || ps.TermRestriction == null || ps.TermRestriction.InternalCode != termRestrictionFilter.InternalCode) &&
                              ((this.OnlySematicAndTermTagRestriction) ||
                               ((termTagRestrictionFilter == null || ps.TermTagRestriction == null || ps.TermTagRestriction.InternalCode != termTagRestrictionFilter.InternalCode) &&
                               (semanticRestrictionFilter == null || ps.SemanticRestriction == null || ps.SemanticRestriction.InternalCode != semanticRestrictionFilter.InternalCode))) &&
                              (!this.OnlySematicAndTermTagRestriction || (termTagRestrictionFilter == null || ps.TermTagRestriction == null || ps.TermTagRestriction.InternalCode != termTagRestrictionFilter.InternalCode || semanticRestrictionFilter == null || ps.SemanticRestriction == null || ps.SemanticRestriction.InternalCode != semanticRestrictionFilter.InternalCode))) ||
                              (patternRestrictionFilter != null && ps.PatternRestriction != null && ps.PatternRestriction.InternalCode == patternRestrictionFilter.InternalCode)
                              );
                  }

                  if (success)
                  {
                    count++;
                    return true;
                  }
                  else
                  {
                    return false;
                  }

                  
              }
              else
              {
                return false;
              }
              };
        }));
      }

      return count;
      }
    #endregion

    private void SearchV14()
    {
      this.Cursor = Cursors.WaitCursor;
      try
      {
        
        ApplyFiltersInView();
        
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

    #region *** Events for keyboard and filters***
    private void PatternsDataGrid_PreviewKeyDown(object sender,
                                                       System.Windows.Input.KeyEventArgs e)
      {
      if (e.Key == System.Windows.Input.Key.F2)
        {
        this.PatternsDataGrid.EditPatterns();
        }
      else if(e.Key == System.Windows.Input.Key.C && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
        {
            this.PatternsDataGrid.PatternsWPFDataGridProperty.CopyContentToClipboard();
        }
      }
    private void OnRefreshFilteredView(object sender,
                                        EventArgs e)
    {
      if (this.myView != null)
      {
        this.myView.Refresh();
      }

      if (this.RefreshOtherPatternForms != null)
      {
        this.RefreshOtherPatternForms(sender, e);
      }
    }

    private void OnRefreshMenuItemClicked(object sender,
                                                  EventArgs e)
      {
      ClearFilters();
      this.ApplyFiltersInView();
      }
    #endregion
    public override void Refresh()
      {
      this.ApplyFiltersInView();
      }

    private void ClearFilters()
      {
      }

    public void ClearPropertiesCheckbox()
      {
      PatternsDataGrid.ClearPropertiesCheckbox();
      }
    private void AnimatedSplitter_ExpandOrCollapseFilters(object sender,
                                                                    EventArgs e)
      {
      ExpandOrCollapseFilter();
      }

      public void OnUpdateObservableCollectionAfterAddingANewPattern(Pattern newPattern)
      {
          if (newPattern != null)
          {
              this.PatternsDataGrid.PatternsWPFDataGridProperty.RefreshCollectionAfterAddElement(
                          this.dataStore,
                          this.dataStore.Engine.Patterns.ObservableCollection,
                          newPattern,
                          Cake.DomainReuser.Properties.DatagridResources.PATTERNS_FORMAT
              );
          }
      }
    #endregion

    #region *** Designer ***
    private System.ComponentModel.IContainer components = null;

    protected internal System.Windows.Forms.GroupBox inferenceRulesFiltersGroupBox;
    protected internal System.Windows.Forms.Label enabledLabel;
    protected internal System.Windows.Forms.CheckBox enabledCheckBox;
    protected internal System.Windows.Forms.TextBox descriptionTextBox;
    protected internal System.Windows.Forms.Button lookUpButton;
    protected internal System.Windows.Forms.Label descriptionLabel;
    protected internal System.Windows.Forms.Label usedAsSubpatternLabel;
    protected internal System.Windows.Forms.CheckBox usedAsSubPatternCheckBox;
    protected internal System.Windows.Forms.Label indexableFilterLabel;
    protected internal System.Windows.Forms.CheckBox indexableCheckBox;
    private System.Windows.Forms.Label patternGroupLabel;
    protected internal System.Windows.Forms.Label flagLabel;
    protected internal System.Windows.Forms.CheckBox flagCheckBox;
    protected internal System.Windows.Forms.Label summaryLabel;
    protected internal System.Windows.Forms.CheckBox summaryCheckBox;
    private System.Windows.Forms.CheckBox lowerThanCheckBox;
    private System.Windows.Forms.NumericUpDown lowerThanNumericUpDown;
    private System.Windows.Forms.CheckBox greaterThanCheckBox;
    private System.Windows.Forms.NumericUpDown greaterThanNumericUpDown;
    private System.Windows.Forms.Label identifierLabel;
    private System.Windows.Forms.CheckBox equalToCheckBox;
    private System.Windows.Forms.NumericUpDown equalToNumericUpDown;
    protected internal System.Windows.Forms.TextBox textRestrictionTextBox;
    protected internal System.Windows.Forms.GroupBox retrictionFilterGroupBox;
    protected internal System.Windows.Forms.Button selectInferenceRuleButton;
    protected internal System.Windows.Forms.Button cancelInferenceRuleButton;
    protected internal System.Windows.Forms.TextBox inferenceRuleRestrictionTextBox;
    protected internal System.Windows.Forms.CheckBox inferenceRuleRestrictionCheckBox;
    protected internal System.Windows.Forms.Button selectSemanticButton;
    protected internal System.Windows.Forms.Button cancelSemanticButton;
    protected internal System.Windows.Forms.TextBox semanticRestrictionTextBox;
    protected internal System.Windows.Forms.CheckBox semanticRestrictionCheckBox;
    protected internal System.Windows.Forms.CheckBox sematicAndTermTagRestrictionCheckBox;
    protected internal System.Windows.Forms.CheckBox textRestrictionCheckBox;
    protected internal System.Windows.Forms.Button selectTermTagButton;
    protected internal System.Windows.Forms.Button cancelTermTagButton;
    protected internal System.Windows.Forms.TextBox termTagRestrictionTextBox;
    protected internal System.Windows.Forms.CheckBox termTagRestrictionCheckBox;
    protected internal System.Windows.Forms.Button selectTermButton;
    protected internal System.Windows.Forms.Button cancelTermButton;
    protected internal System.Windows.Forms.TextBox termRestrictionTextBox;
    protected internal System.Windows.Forms.CheckBox termRestrictionCheckBox;
    protected internal System.Windows.Forms.Label hasRshpsLabel;
    protected internal System.Windows.Forms.CheckBox hasRshpsCheckBox;
    protected internal System.Windows.Forms.Label hasExamplesLabel;
    protected internal System.Windows.Forms.CheckBox hasExamplesCheckBox;
    protected internal System.Windows.Forms.Label patternExampleLabel;
    protected internal System.Windows.Forms.TextBox patternExampleTextBox;
    protected internal System.Windows.Forms.Button selectPatternGroupButton;
    protected internal System.Windows.Forms.Button cancelPatternGroupButton;
    protected internal System.Windows.Forms.TextBox patternGroupTextBox;
    protected internal System.Windows.Forms.Integration.ElementHost ElementHost;
    protected internal KnowledgeManager.PL.Patterns.PatternsDatagrid PatternsDataGrid;
    protected internal System.Windows.Forms.Label revisedLabel;
    protected internal System.Windows.Forms.CheckBox revisedCheckBox;

    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InferenceRules));
      this.inferenceRulesFiltersGroupBox = new System.Windows.Forms.GroupBox();
      this.revisedLabel = new System.Windows.Forms.Label();
      this.revisedCheckBox = new System.Windows.Forms.CheckBox();
      this.patternExampleLabel = new System.Windows.Forms.Label();
      this.patternExampleTextBox = new System.Windows.Forms.TextBox();
      this.hasExamplesLabel = new System.Windows.Forms.Label();
      this.hasExamplesCheckBox = new System.Windows.Forms.CheckBox();
      this.lookUpButton = new System.Windows.Forms.Button();
      this.hasRshpsLabel = new System.Windows.Forms.Label();
      this.hasRshpsCheckBox = new System.Windows.Forms.CheckBox();
      this.retrictionFilterGroupBox = new System.Windows.Forms.GroupBox();
      this.selectInferenceRuleButton = new System.Windows.Forms.Button();
      this.cancelInferenceRuleButton = new System.Windows.Forms.Button();
      this.inferenceRuleRestrictionTextBox = new System.Windows.Forms.TextBox();
      this.inferenceRuleRestrictionCheckBox = new System.Windows.Forms.CheckBox();
      this.selectSemanticButton = new System.Windows.Forms.Button();
      this.cancelSemanticButton = new System.Windows.Forms.Button();
      this.semanticRestrictionTextBox = new System.Windows.Forms.TextBox();
      this.semanticRestrictionCheckBox = new System.Windows.Forms.CheckBox();
      this.sematicAndTermTagRestrictionCheckBox = new System.Windows.Forms.CheckBox();
      this.textRestrictionCheckBox = new System.Windows.Forms.CheckBox();
      this.textRestrictionTextBox = new System.Windows.Forms.TextBox();
      this.selectTermTagButton = new System.Windows.Forms.Button();
      this.cancelTermTagButton = new System.Windows.Forms.Button();
      this.termTagRestrictionTextBox = new System.Windows.Forms.TextBox();
      this.termTagRestrictionCheckBox = new System.Windows.Forms.CheckBox();
      this.selectTermButton = new System.Windows.Forms.Button();
      this.cancelTermButton = new System.Windows.Forms.Button();
      this.termRestrictionTextBox = new System.Windows.Forms.TextBox();
      this.termRestrictionCheckBox = new System.Windows.Forms.CheckBox();
      this.equalToCheckBox = new System.Windows.Forms.CheckBox();
      this.equalToNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.lowerThanCheckBox = new System.Windows.Forms.CheckBox();
      this.lowerThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.greaterThanCheckBox = new System.Windows.Forms.CheckBox();
      this.greaterThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.identifierLabel = new System.Windows.Forms.Label();
      this.flagLabel = new System.Windows.Forms.Label();
      this.flagCheckBox = new System.Windows.Forms.CheckBox();
      this.summaryLabel = new System.Windows.Forms.Label();
      this.summaryCheckBox = new System.Windows.Forms.CheckBox();
      this.selectPatternGroupButton = new System.Windows.Forms.Button();
      this.cancelPatternGroupButton = new System.Windows.Forms.Button();
      this.patternGroupTextBox = new System.Windows.Forms.TextBox();
      this.patternGroupLabel = new System.Windows.Forms.Label();
      this.usedAsSubpatternLabel = new System.Windows.Forms.Label();
      this.usedAsSubPatternCheckBox = new System.Windows.Forms.CheckBox();
      this.indexableFilterLabel = new System.Windows.Forms.Label();
      this.indexableCheckBox = new System.Windows.Forms.CheckBox();
      this.enabledLabel = new System.Windows.Forms.Label();
      this.enabledCheckBox = new System.Windows.Forms.CheckBox();
      this.descriptionTextBox = new System.Windows.Forms.TextBox();
      this.descriptionLabel = new System.Windows.Forms.Label();
      this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
      this.PatternsDataGrid = new KnowledgeManager.PL.Patterns.PatternsDatagrid();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.inferenceRulesFiltersGroupBox.SuspendLayout();
      this.retrictionFilterGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.equalToNumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lowerThanNumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.greaterThanNumericUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // inferenceRulesFiltersGroupBox
      // 
      resources.ApplyResources(this.inferenceRulesFiltersGroupBox, "inferenceRulesFiltersGroupBox");
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.revisedLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.revisedCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.patternExampleLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.patternExampleTextBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.hasExamplesLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.hasExamplesCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.lookUpButton);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.hasRshpsLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.hasRshpsCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.retrictionFilterGroupBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.equalToCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.equalToNumericUpDown);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.lowerThanCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.lowerThanNumericUpDown);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.greaterThanCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.greaterThanNumericUpDown);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.identifierLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.flagLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.flagCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.summaryLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.summaryCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.selectPatternGroupButton);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.cancelPatternGroupButton);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.patternGroupTextBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.patternGroupLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.usedAsSubpatternLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.usedAsSubPatternCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.indexableFilterLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.indexableCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.enabledLabel);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.enabledCheckBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.descriptionTextBox);
      this.inferenceRulesFiltersGroupBox.Controls.Add(this.descriptionLabel);
      this.inferenceRulesFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.inferenceRulesFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inferenceRulesFiltersGroupBox.IconAlignment"))));
      this.inferenceRulesFiltersGroupBox.Name = "inferenceRulesFiltersGroupBox";
      this.inferenceRulesFiltersGroupBox.TabStop = false;
      // 
      // revisedLabel
      // 
      resources.ApplyResources(this.revisedLabel, "revisedLabel");
      this.revisedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.revisedLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("revisedLabel.IconAlignment"))));
      this.revisedLabel.Name = "revisedLabel";
      // 
      // revisedCheckBox
      // 
      resources.ApplyResources(this.revisedCheckBox, "revisedCheckBox");
      this.revisedCheckBox.Checked = true;
      this.revisedCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.revisedCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("revisedCheckBox.IconAlignment"))));
      this.revisedCheckBox.Name = "revisedCheckBox";
      this.revisedCheckBox.ThreeState = true;
      this.revisedCheckBox.UseVisualStyleBackColor = true;
      // 
      // patternExampleLabel
      // 
      resources.ApplyResources(this.patternExampleLabel, "patternExampleLabel");
      this.errorProvider1.SetIconAlignment(this.patternExampleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternExampleLabel.IconAlignment"))));
      this.patternExampleLabel.Name = "patternExampleLabel";
      // 
      // patternExampleTextBox
      // 
      resources.ApplyResources(this.patternExampleTextBox, "patternExampleTextBox");
      this.patternExampleTextBox.Name = "patternExampleTextBox";
      // 
      // hasExamplesLabel
      // 
      resources.ApplyResources(this.hasExamplesLabel, "hasExamplesLabel");
      this.hasExamplesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.hasExamplesLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasExamplesLabel.IconAlignment"))));
      this.hasExamplesLabel.Name = "hasExamplesLabel";
      // 
      // hasExamplesCheckBox
      // 
      resources.ApplyResources(this.hasExamplesCheckBox, "hasExamplesCheckBox");
      this.hasExamplesCheckBox.Checked = true;
      this.hasExamplesCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.hasExamplesCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasExamplesCheckBox.IconAlignment"))));
      this.hasExamplesCheckBox.Name = "hasExamplesCheckBox";
      this.hasExamplesCheckBox.ThreeState = true;
      this.hasExamplesCheckBox.UseVisualStyleBackColor = true;
      // 
      // lookUpButton
      // 
      resources.ApplyResources(this.lookUpButton, "lookUpButton");
      this.errorProvider1.SetIconAlignment(this.lookUpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lookUpButton.IconAlignment"))));
      this.lookUpButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
      this.lookUpButton.Name = "lookUpButton";
      this.lookUpButton.UseVisualStyleBackColor = true;
      this.lookUpButton.Click += new System.EventHandler(this.lookUpButton_Click);
      // 
      // hasRshpsLabel
      // 
      resources.ApplyResources(this.hasRshpsLabel, "hasRshpsLabel");
      this.hasRshpsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.hasRshpsLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasRshpsLabel.IconAlignment"))));
      this.hasRshpsLabel.Name = "hasRshpsLabel";
      // 
      // hasRshpsCheckBox
      // 
      resources.ApplyResources(this.hasRshpsCheckBox, "hasRshpsCheckBox");
      this.hasRshpsCheckBox.Checked = true;
      this.hasRshpsCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.hasRshpsCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("hasRshpsCheckBox.IconAlignment"))));
      this.hasRshpsCheckBox.Name = "hasRshpsCheckBox";
      this.hasRshpsCheckBox.ThreeState = true;
      this.hasRshpsCheckBox.UseVisualStyleBackColor = true;
      // 
      // retrictionFilterGroupBox
      // 
      resources.ApplyResources(this.retrictionFilterGroupBox, "retrictionFilterGroupBox");
      this.retrictionFilterGroupBox.Controls.Add(this.selectInferenceRuleButton);
      this.retrictionFilterGroupBox.Controls.Add(this.cancelInferenceRuleButton);
      this.retrictionFilterGroupBox.Controls.Add(this.inferenceRuleRestrictionTextBox);
      this.retrictionFilterGroupBox.Controls.Add(this.inferenceRuleRestrictionCheckBox);
      this.retrictionFilterGroupBox.Controls.Add(this.selectSemanticButton);
      this.retrictionFilterGroupBox.Controls.Add(this.cancelSemanticButton);
      this.retrictionFilterGroupBox.Controls.Add(this.semanticRestrictionTextBox);
      this.retrictionFilterGroupBox.Controls.Add(this.semanticRestrictionCheckBox);
      this.retrictionFilterGroupBox.Controls.Add(this.sematicAndTermTagRestrictionCheckBox);
      this.retrictionFilterGroupBox.Controls.Add(this.textRestrictionCheckBox);
      this.retrictionFilterGroupBox.Controls.Add(this.textRestrictionTextBox);
      this.retrictionFilterGroupBox.Controls.Add(this.selectTermTagButton);
      this.retrictionFilterGroupBox.Controls.Add(this.cancelTermTagButton);
      this.retrictionFilterGroupBox.Controls.Add(this.termTagRestrictionTextBox);
      this.retrictionFilterGroupBox.Controls.Add(this.termTagRestrictionCheckBox);
      this.retrictionFilterGroupBox.Controls.Add(this.selectTermButton);
      this.retrictionFilterGroupBox.Controls.Add(this.cancelTermButton);
      this.retrictionFilterGroupBox.Controls.Add(this.termRestrictionTextBox);
      this.retrictionFilterGroupBox.Controls.Add(this.termRestrictionCheckBox);
      this.errorProvider1.SetIconAlignment(this.retrictionFilterGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("retrictionFilterGroupBox.IconAlignment"))));
      this.retrictionFilterGroupBox.Name = "retrictionFilterGroupBox";
      this.retrictionFilterGroupBox.TabStop = false;
      // 
      // selectInferenceRuleButton
      // 
      resources.ApplyResources(this.selectInferenceRuleButton, "selectInferenceRuleButton");
      this.errorProvider1.SetIconAlignment(this.selectInferenceRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectInferenceRuleButton.IconAlignment"))));
      this.selectInferenceRuleButton.Name = "selectInferenceRuleButton";
      this.selectInferenceRuleButton.UseVisualStyleBackColor = true;
      this.selectInferenceRuleButton.Click += new System.EventHandler(this.selectInferenceRuleButton_Click);
      // 
      // cancelInferenceRuleButton
      // 
      resources.ApplyResources(this.cancelInferenceRuleButton, "cancelInferenceRuleButton");
      this.errorProvider1.SetIconAlignment(this.cancelInferenceRuleButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelInferenceRuleButton.IconAlignment"))));
      this.cancelInferenceRuleButton.Name = "cancelInferenceRuleButton";
      this.cancelInferenceRuleButton.UseVisualStyleBackColor = true;
      this.cancelInferenceRuleButton.Click += new System.EventHandler(this.cancelInferenceRuleButton_Click);
      // 
      // inferenceRuleRestrictionTextBox
      // 
      resources.ApplyResources(this.inferenceRuleRestrictionTextBox, "inferenceRuleRestrictionTextBox");
      this.inferenceRuleRestrictionTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetIconAlignment(this.inferenceRuleRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inferenceRuleRestrictionTextBox.IconAlignment"))));
      this.inferenceRuleRestrictionTextBox.Name = "inferenceRuleRestrictionTextBox";
      this.inferenceRuleRestrictionTextBox.ReadOnly = true;
      this.inferenceRuleRestrictionTextBox.Click += new System.EventHandler(this.inferenceRuleRestrictionTextBox_Click);
      this.inferenceRuleRestrictionTextBox.Enter += new System.EventHandler(this.inferenceRuleRestrictionTextBox_Enter);
      this.inferenceRuleRestrictionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // inferenceRuleRestrictionCheckBox
      // 
      resources.ApplyResources(this.inferenceRuleRestrictionCheckBox, "inferenceRuleRestrictionCheckBox");
      this.errorProvider1.SetIconAlignment(this.inferenceRuleRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inferenceRuleRestrictionCheckBox.IconAlignment"))));
      this.inferenceRuleRestrictionCheckBox.Name = "inferenceRuleRestrictionCheckBox";
      this.inferenceRuleRestrictionCheckBox.UseVisualStyleBackColor = true;
      this.inferenceRuleRestrictionCheckBox.CheckedChanged += new System.EventHandler(this.inferenceRuleRestrictionCheckBox_CheckedChanged);
      // 
      // selectSemanticButton
      // 
      resources.ApplyResources(this.selectSemanticButton, "selectSemanticButton");
      this.errorProvider1.SetIconAlignment(this.selectSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectSemanticButton.IconAlignment"))));
      this.selectSemanticButton.Name = "selectSemanticButton";
      this.selectSemanticButton.UseVisualStyleBackColor = true;
      this.selectSemanticButton.Click += new System.EventHandler(this.selectSemanticButton_Click);
      // 
      // cancelSemanticButton
      // 
      resources.ApplyResources(this.cancelSemanticButton, "cancelSemanticButton");
      this.errorProvider1.SetIconAlignment(this.cancelSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelSemanticButton.IconAlignment"))));
      this.cancelSemanticButton.Name = "cancelSemanticButton";
      this.cancelSemanticButton.UseVisualStyleBackColor = true;
      this.cancelSemanticButton.Click += new System.EventHandler(this.cancelSemanticButton_Click);
      // 
      // semanticRestrictionTextBox
      // 
      this.semanticRestrictionTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
      resources.ApplyResources(this.semanticRestrictionTextBox, "semanticRestrictionTextBox");
      this.errorProvider1.SetIconAlignment(this.semanticRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticRestrictionTextBox.IconAlignment"))));
      this.semanticRestrictionTextBox.Name = "semanticRestrictionTextBox";
      this.semanticRestrictionTextBox.ReadOnly = true;
      this.semanticRestrictionTextBox.Click += new System.EventHandler(this.semanticRestrictionTextBox_Click);
      this.semanticRestrictionTextBox.Enter += new System.EventHandler(this.semanticRestrictionTextBox_Enter);
      this.semanticRestrictionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // semanticRestrictionCheckBox
      // 
      resources.ApplyResources(this.semanticRestrictionCheckBox, "semanticRestrictionCheckBox");
      this.semanticRestrictionCheckBox.Checked = true;
      this.semanticRestrictionCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.semanticRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticRestrictionCheckBox.IconAlignment"))));
      this.semanticRestrictionCheckBox.Name = "semanticRestrictionCheckBox";
      this.semanticRestrictionCheckBox.UseVisualStyleBackColor = true;
      this.semanticRestrictionCheckBox.CheckedChanged += new System.EventHandler(this.semanticRestrictionCheckBox_CheckedChanged);
      // 
      // sematicAndTermTagRestrictionCheckBox
      // 
      resources.ApplyResources(this.sematicAndTermTagRestrictionCheckBox, "sematicAndTermTagRestrictionCheckBox");
      this.errorProvider1.SetIconAlignment(this.sematicAndTermTagRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sematicAndTermTagRestrictionCheckBox.IconAlignment"))));
      this.sematicAndTermTagRestrictionCheckBox.Name = "sematicAndTermTagRestrictionCheckBox";
      this.sematicAndTermTagRestrictionCheckBox.UseVisualStyleBackColor = true;
      // 
      // textRestrictionCheckBox
      // 
      resources.ApplyResources(this.textRestrictionCheckBox, "textRestrictionCheckBox");
      this.errorProvider1.SetIconAlignment(this.textRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textRestrictionCheckBox.IconAlignment"))));
      this.textRestrictionCheckBox.Name = "textRestrictionCheckBox";
      this.textRestrictionCheckBox.UseVisualStyleBackColor = true;
      this.textRestrictionCheckBox.CheckedChanged += new System.EventHandler(this.textRestrictionCheckBox_CheckedChanged);
      // 
      // textRestrictionTextBox
      // 
      this.textRestrictionTextBox.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.textRestrictionTextBox, "textRestrictionTextBox");
      this.errorProvider1.SetIconAlignment(this.textRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textRestrictionTextBox.IconAlignment"))));
      this.textRestrictionTextBox.Name = "textRestrictionTextBox";
      this.textRestrictionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // selectTermTagButton
      // 
      resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
      this.errorProvider1.SetIconAlignment(this.selectTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTagButton.IconAlignment"))));
      this.selectTermTagButton.Name = "selectTermTagButton";
      this.selectTermTagButton.UseVisualStyleBackColor = true;
      this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
      // 
      // cancelTermTagButton
      // 
      resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
      this.errorProvider1.SetIconAlignment(this.cancelTermTagButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTagButton.IconAlignment"))));
      this.cancelTermTagButton.Name = "cancelTermTagButton";
      this.cancelTermTagButton.UseVisualStyleBackColor = true;
      this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
      // 
      // termTagRestrictionTextBox
      // 
      resources.ApplyResources(this.termTagRestrictionTextBox, "termTagRestrictionTextBox");
      this.termTagRestrictionTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetIconAlignment(this.termTagRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagRestrictionTextBox.IconAlignment"))));
      this.termTagRestrictionTextBox.Name = "termTagRestrictionTextBox";
      this.termTagRestrictionTextBox.ReadOnly = true;
      this.termTagRestrictionTextBox.Click += new System.EventHandler(this.termTagRestrictionTextBox_Click);
      this.termTagRestrictionTextBox.Enter += new System.EventHandler(this.termTagRestrictionTextBox_Enter);
      this.termTagRestrictionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // termTagRestrictionCheckBox
      // 
      resources.ApplyResources(this.termTagRestrictionCheckBox, "termTagRestrictionCheckBox");
      this.errorProvider1.SetIconAlignment(this.termTagRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTagRestrictionCheckBox.IconAlignment"))));
      this.termTagRestrictionCheckBox.Name = "termTagRestrictionCheckBox";
      this.termTagRestrictionCheckBox.UseVisualStyleBackColor = true;
      this.termTagRestrictionCheckBox.CheckedChanged += new System.EventHandler(this.termTagRestrictionCheckBox_CheckedChanged);
      // 
      // selectTermButton
      // 
      resources.ApplyResources(this.selectTermButton, "selectTermButton");
      this.errorProvider1.SetIconAlignment(this.selectTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermButton.IconAlignment"))));
      this.selectTermButton.Name = "selectTermButton";
      this.selectTermButton.UseVisualStyleBackColor = true;
      this.selectTermButton.Click += new System.EventHandler(this.selectTermButton_Click);
      // 
      // cancelTermButton
      // 
      resources.ApplyResources(this.cancelTermButton, "cancelTermButton");
      this.errorProvider1.SetIconAlignment(this.cancelTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermButton.IconAlignment"))));
      this.cancelTermButton.Name = "cancelTermButton";
      this.cancelTermButton.UseVisualStyleBackColor = true;
      this.cancelTermButton.Click += new System.EventHandler(this.cancelTermButton_Click);
      // 
      // termRestrictionTextBox
      // 
      resources.ApplyResources(this.termRestrictionTextBox, "termRestrictionTextBox");
      this.termRestrictionTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetIconAlignment(this.termRestrictionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termRestrictionTextBox.IconAlignment"))));
      this.termRestrictionTextBox.Name = "termRestrictionTextBox";
      this.termRestrictionTextBox.ReadOnly = true;
      this.termRestrictionTextBox.Click += new System.EventHandler(this.termRestrictionTextBox_Click);
      this.termRestrictionTextBox.Enter += new System.EventHandler(this.termRestrictionTextBox_Enter);
      this.termRestrictionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // termRestrictionCheckBox
      // 
      resources.ApplyResources(this.termRestrictionCheckBox, "termRestrictionCheckBox");
      this.errorProvider1.SetIconAlignment(this.termRestrictionCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termRestrictionCheckBox.IconAlignment"))));
      this.termRestrictionCheckBox.Name = "termRestrictionCheckBox";
      this.termRestrictionCheckBox.UseVisualStyleBackColor = true;
      this.termRestrictionCheckBox.CheckedChanged += new System.EventHandler(this.termRestrictionCheckBox_CheckedChanged);
      // 
      // equalToCheckBox
      // 
      resources.ApplyResources(this.equalToCheckBox, "equalToCheckBox");
      this.errorProvider1.SetIconAlignment(this.equalToCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equalToCheckBox.IconAlignment"))));
      this.equalToCheckBox.Name = "equalToCheckBox";
      this.equalToCheckBox.UseVisualStyleBackColor = true;
      this.equalToCheckBox.CheckedChanged += new System.EventHandler(this.equalToCheckBox_CheckedChanged);
      // 
      // equalToNumericUpDown
      // 
      resources.ApplyResources(this.equalToNumericUpDown, "equalToNumericUpDown");
      this.errorProvider1.SetIconAlignment(this.equalToNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equalToNumericUpDown.IconAlignment"))));
      this.equalToNumericUpDown.Maximum = new decimal(new int[] {
      -1304428544,
      434162106,
      542,
      0});
      this.equalToNumericUpDown.Name = "equalToNumericUpDown";
      this.equalToNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // lowerThanCheckBox
      // 
      resources.ApplyResources(this.lowerThanCheckBox, "lowerThanCheckBox");
      this.errorProvider1.SetIconAlignment(this.lowerThanCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lowerThanCheckBox.IconAlignment"))));
      this.lowerThanCheckBox.Name = "lowerThanCheckBox";
      this.lowerThanCheckBox.UseVisualStyleBackColor = true;
      this.lowerThanCheckBox.CheckedChanged += new System.EventHandler(this.lowerThanCheckBox_CheckedChanged);
      // 
      // lowerThanNumericUpDown
      // 
      resources.ApplyResources(this.lowerThanNumericUpDown, "lowerThanNumericUpDown");
      this.errorProvider1.SetIconAlignment(this.lowerThanNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lowerThanNumericUpDown.IconAlignment"))));
      this.lowerThanNumericUpDown.Maximum = new decimal(new int[] {
      -1304428544,
      434162106,
      542,
      0});
      this.lowerThanNumericUpDown.Name = "lowerThanNumericUpDown";
      this.lowerThanNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // greaterThanCheckBox
      // 
      resources.ApplyResources(this.greaterThanCheckBox, "greaterThanCheckBox");
      this.errorProvider1.SetIconAlignment(this.greaterThanCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("greaterThanCheckBox.IconAlignment"))));
      this.greaterThanCheckBox.Name = "greaterThanCheckBox";
      this.greaterThanCheckBox.UseVisualStyleBackColor = true;
      this.greaterThanCheckBox.CheckedChanged += new System.EventHandler(this.greaterThanCheckBox_CheckedChanged);
      // 
      // greaterThanNumericUpDown
      // 
      resources.ApplyResources(this.greaterThanNumericUpDown, "greaterThanNumericUpDown");
      this.errorProvider1.SetIconAlignment(this.greaterThanNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("greaterThanNumericUpDown.IconAlignment"))));
      this.greaterThanNumericUpDown.Maximum = new decimal(new int[] {
      -1304428544,
      434162106,
      542,
      0});
      this.greaterThanNumericUpDown.Name = "greaterThanNumericUpDown";
      this.greaterThanNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // identifierLabel
      // 
      resources.ApplyResources(this.identifierLabel, "identifierLabel");
      this.identifierLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.identifierLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("identifierLabel.IconAlignment"))));
      this.identifierLabel.Name = "identifierLabel";
      // 
      // flagLabel
      // 
      resources.ApplyResources(this.flagLabel, "flagLabel");
      this.flagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.flagLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flagLabel.IconAlignment"))));
      this.flagLabel.Name = "flagLabel";
      // 
      // flagCheckBox
      // 
      resources.ApplyResources(this.flagCheckBox, "flagCheckBox");
      this.flagCheckBox.Checked = true;
      this.flagCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.flagCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flagCheckBox.IconAlignment"))));
      this.flagCheckBox.Name = "flagCheckBox";
      this.flagCheckBox.ThreeState = true;
      this.flagCheckBox.UseVisualStyleBackColor = true;
      // 
      // summaryLabel
      // 
      resources.ApplyResources(this.summaryLabel, "summaryLabel");
      this.summaryLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.summaryLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("summaryLabel.IconAlignment"))));
      this.summaryLabel.Name = "summaryLabel";
      // 
      // summaryCheckBox
      // 
      resources.ApplyResources(this.summaryCheckBox, "summaryCheckBox");
      this.summaryCheckBox.Checked = true;
      this.summaryCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.summaryCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("summaryCheckBox.IconAlignment"))));
      this.summaryCheckBox.Name = "summaryCheckBox";
      this.summaryCheckBox.ThreeState = true;
      this.summaryCheckBox.UseVisualStyleBackColor = true;
      // 
      // selectPatternGroupButton
      // 
      resources.ApplyResources(this.selectPatternGroupButton, "selectPatternGroupButton");
      this.errorProvider1.SetIconAlignment(this.selectPatternGroupButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectPatternGroupButton.IconAlignment"))));
      this.selectPatternGroupButton.Name = "selectPatternGroupButton";
      this.selectPatternGroupButton.UseVisualStyleBackColor = true;
      this.selectPatternGroupButton.Click += new System.EventHandler(this.selectPatternGroupButton_Click);
      // 
      // cancelPatternGroupButton
      // 
      resources.ApplyResources(this.cancelPatternGroupButton, "cancelPatternGroupButton");
      this.errorProvider1.SetIconAlignment(this.cancelPatternGroupButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelPatternGroupButton.IconAlignment"))));
      this.cancelPatternGroupButton.Name = "cancelPatternGroupButton";
      this.cancelPatternGroupButton.UseVisualStyleBackColor = true;
      this.cancelPatternGroupButton.Click += new System.EventHandler(this.cancelPatternGroupButton_Click);
      // 
      // patternGroupTextBox
      // 
      resources.ApplyResources(this.patternGroupTextBox, "patternGroupTextBox");
      this.patternGroupTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
      this.errorProvider1.SetIconAlignment(this.patternGroupTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternGroupTextBox.IconAlignment"))));
      this.patternGroupTextBox.Name = "patternGroupTextBox";
      this.patternGroupTextBox.ReadOnly = true;
      this.patternGroupTextBox.Click += new System.EventHandler(this.patternGroupTextBox_Click);
      this.patternGroupTextBox.Enter += new System.EventHandler(this.patternGroupTextBox_Enter);
      this.patternGroupTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // patternGroupLabel
      // 
      resources.ApplyResources(this.patternGroupLabel, "patternGroupLabel");
      this.errorProvider1.SetIconAlignment(this.patternGroupLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("patternGroupLabel.IconAlignment"))));
      this.patternGroupLabel.Name = "patternGroupLabel";
      // 
      // usedAsSubpatternLabel
      // 
      resources.ApplyResources(this.usedAsSubpatternLabel, "usedAsSubpatternLabel");
      this.usedAsSubpatternLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.usedAsSubpatternLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("usedAsSubpatternLabel.IconAlignment"))));
      this.usedAsSubpatternLabel.Name = "usedAsSubpatternLabel";
      // 
      // usedAsSubPatternCheckBox
      // 
      this.usedAsSubPatternCheckBox.Checked = true;
      this.usedAsSubPatternCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.usedAsSubPatternCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("usedAsSubPatternCheckBox.IconAlignment"))));
      resources.ApplyResources(this.usedAsSubPatternCheckBox, "usedAsSubPatternCheckBox");
      this.usedAsSubPatternCheckBox.Name = "usedAsSubPatternCheckBox";
      this.usedAsSubPatternCheckBox.ThreeState = true;
      this.usedAsSubPatternCheckBox.UseVisualStyleBackColor = true;
      // 
      // indexableFilterLabel
      // 
      resources.ApplyResources(this.indexableFilterLabel, "indexableFilterLabel");
      this.indexableFilterLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.indexableFilterLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexableFilterLabel.IconAlignment"))));
      this.indexableFilterLabel.Name = "indexableFilterLabel";
      // 
      // indexableCheckBox
      // 
      resources.ApplyResources(this.indexableCheckBox, "indexableCheckBox");
      this.indexableCheckBox.Checked = true;
      this.indexableCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.indexableCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexableCheckBox.IconAlignment"))));
      this.indexableCheckBox.Name = "indexableCheckBox";
      this.indexableCheckBox.ThreeState = true;
      this.indexableCheckBox.UseVisualStyleBackColor = true;
      // 
      // enabledLabel
      // 
      resources.ApplyResources(this.enabledLabel, "enabledLabel");
      this.enabledLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.errorProvider1.SetIconAlignment(this.enabledLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enabledLabel.IconAlignment"))));
      this.enabledLabel.Name = "enabledLabel";
      // 
      // enabledCheckBox
      // 
      resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
      this.enabledCheckBox.Checked = true;
      this.enabledCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
      this.errorProvider1.SetIconAlignment(this.enabledCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enabledCheckBox.IconAlignment"))));
      this.enabledCheckBox.Name = "enabledCheckBox";
      this.enabledCheckBox.ThreeState = true;
      this.enabledCheckBox.UseVisualStyleBackColor = true;
      // 
      // descriptionTextBox
      // 
      resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
      this.descriptionTextBox.BackColor = System.Drawing.Color.White;
      this.errorProvider1.SetIconAlignment(this.descriptionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionTextBox.IconAlignment"))));
      this.descriptionTextBox.Name = "descriptionTextBox";
      this.descriptionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
      // 
      // descriptionLabel
      // 
      resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
      this.errorProvider1.SetIconAlignment(this.descriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("descriptionLabel.IconAlignment"))));
      this.descriptionLabel.Name = "descriptionLabel";
      // 
      // ElementHost
      // 
      resources.ApplyResources(this.ElementHost, "ElementHost");
      this.ElementHost.Name = "ElementHost";
      this.ElementHost.Child = this.PatternsDataGrid;
      // 
      // InferenceRules
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ElementHost);
      this.Controls.Add(this.inferenceRulesFiltersGroupBox);
      this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
      this.Name = "InferenceRules";
      this.Load += new System.EventHandler(this.InferenceRules_Load);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.inferenceRulesFiltersGroupBox.ResumeLayout(false);
      this.inferenceRulesFiltersGroupBox.PerformLayout();
      this.retrictionFilterGroupBox.ResumeLayout(false);
      this.retrictionFilterGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.equalToNumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lowerThanNumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.greaterThanNumericUpDown)).EndInit();
      this.ResumeLayout(false);
      }
    #endregion
  }
}
