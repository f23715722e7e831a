using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
  using Cake.Engine;
  using Cake.Utilities;
  using OSLC.Km.Parsers.UnstructuredInfo;
  using Privara.Windows.MVVM.Commands;
  using static OSLC.Km.Parsers.UnstructuredInfo.TextualParsingEnums;

  /// <summary>
  /// Holds the settings for turning unstructured office documents into a model; a window binds to
  /// these properties and reads them back when the user accepts.
  /// </summary>
  public class UnStructuredInfoMetamodelGeneratorWindowModel : ValidatableViewModelBase
  {
    #region Private fields
    /// <summary>
    /// Index of the selected tab; starts at 0, so the first tab is shown when the window opens.
    /// </summary>
    int _selectedTabPageIndex;
    const string SelectedTabPageIndexPropertyName = "SelectedTabPageIndex";
    bool _isUseCustomOntologyNameVisible;
    const string IsUseCustomOntologyNameVisiblePropertyName = "IsUseCustomOntologyNameVisible";
    string _connectedOntologyName;
    const string ConnectedOntologyNamePropertyName = "ConnectedOntologyName";
    /// <summary>
    /// The enum options below are set in the constructor, so a window that is opened and accepted
    /// unchanged still passes these values on.
    /// </summary>
    Level _level;
    const string LevelPropertyName = "Level";
    FilterType _filterType;
    const string FilterTypePropertyName = "FilterType";
    ExtractionMethod _extractionMethod;
    const string ExtractionMethodPropertyName = "ExtractionMethod";
    MatchType _matchType;
    const string MatchTypePropertyName = "MatchType";
    /// <summary>
    /// The three check box options below start false because no value is assigned to them in the
    /// constructor.
    /// </summary>
    bool _isIncludeStyleNameInfomationChecked;
    const string IsIncludeStyleNameInfomationCheckedPropertyName = "IsIncludeStyleNameInfomationChecked";
    bool _isParseTableParagrpahsChecked;
    const string IsParseTableParagrpahsCheckedPropertyName = "IsParseTableParagrpahsChecked";
    bool _isProcessInfoAsSrlChecked;
    const string IsProcessInfoAsSrlCheckedPropertyName = "IsProcessInfoAsSrlChecked";
    DelegateCommand<object> _exportCommand;
    const string ExportCommandPropertyName = "ExportCommand";
    DelegateCommand<object> _acceptCommand;
    const string AcceptCommandPropertyName = "AcceptCommand";
    DelegateCommand<object> _cancelCommand;
    const string CancelCommandPropertyName = "CancelCommand";
    /// <summary>
    /// Set by code outside this class to tell the view whether any pattern is chosen; nothing in
    /// this model sets it itself.
    /// </summary>
    bool _AreTherePatternsSelected;
    /// <summary>
    /// Uses nameof, so renaming the property keeps the notification in step; the other names are
    /// literals and must be edited by hand on a rename.
    /// </summary>
    const string AreTherePatternsSelectedPropertyName = nameof(AreTherePatternsSelected);
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor. Initializes the properties with the default values.
    /// </summary>
    public UnStructuredInfoMetamodelGeneratorWindowModel()
    {
      _selectedTabPageIndex = 0;
      // Defaults: paragraph level, bold filter, textual extraction and "contains" matching.
      // Changing these changes what an untouched window produces.
      _level = Level.Paragraph;
      _filterType = FilterType.Bold;
      _extractionMethod = ExtractionMethod.Textual;
      _matchType = MatchType.Contains;
    }
    #endregion

    #region Public properties
    /// <summary>
    /// Property to notify when tabs selection has changed.
    /// <para>Source of binding: TabControl > SelectedIndex</para>
    /// </summary>
    public int SelectedTabPageIndex
    {
      get { return _selectedTabPageIndex; }
      set
      {
        // The value is stored and change is raised on every set, even when it is unchanged;
        // bindings refresh each time.
        _selectedTabPageIndex = value;
        OnPropertyChanged(SelectedTabPageIndexPropertyName);
      }
    }

    /// <summary>
    /// Property to control whether the control that allows to capture the ontology name is visible or not.
    /// <para>Source of binding: CheckBoxEdit > EditValue</para>
    /// </summary>
    public bool IsUseCustomOntologyNameVisible
    {
      get { return _isUseCustomOntologyNameVisible; }
      set
      {
        _isUseCustomOntologyNameVisible = value;
        OnPropertyChanged(IsUseCustomOntologyNameVisiblePropertyName);
      }
    }

    /// <summary>
    /// Property that captures the ontology name.
    /// <para>Source of binding: TextEditControl > EditValue</para>
    /// </summary>
    public string ConnectedOntologyName
    {
      get { return _connectedOntologyName; }
      set
      {
        _connectedOntologyName = value;
        OnPropertyChanged(ConnectedOntologyNamePropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option selected from "Minimum textual parsing unit" group.
    /// <para>Source of binding: RadioGroup > SelectedIndex</para>
    /// </summary>
    public Level Level
    {
      get { return _level; }
      set
      {
        _level = value;
        OnPropertyChanged(LevelPropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option selected from "Text formatting" group.
    /// <para>Source of binding: RadioGroup > SelectedIndex</para>
    /// </summary>
    public FilterType FilterType
    {
      get { return _filterType; }
      set
      {
        _filterType = value;
        OnPropertyChanged(FilterTypePropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option selected from "Extrac method" group.
    /// <para>Source of binding: RadioGroup > SelectedIndex</para>
    /// </summary>
    public ExtractionMethod ExtractionMethod
    {
      get { return _extractionMethod; }
      set
      {
        _extractionMethod = value;
        OnPropertyChanged(ExtractionMethodPropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option selected from "Matching Text" group.
    /// <para>Source of binding: RadioGroup > SelectedIndex</para>
    /// </summary>
    public MatchType MatchType
    {
      get { return _matchType; }
      set
      {
        _matchType = value;
        OnPropertyChanged(MatchTypePropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option "Use style name as textual parsing blocks type name".
    /// <para>Source of binding: CheckBoxEdit > EditValue</para>
    /// </summary>
    public bool IsIncludeStyleNameInfomationChecked
    {
      get { return _isIncludeStyleNameInfomationChecked; }
      set
      {
        _isIncludeStyleNameInfomationChecked = value;
        OnPropertyChanged(IsIncludeStyleNameInfomationCheckedPropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option "Parse table paragrpahs".
    /// <para>Source of binding: CheckBoxEdit > EditValue</para>
    /// </summary>
    public bool IsParseTableParagrpahsChecked
    {
      get { return _isParseTableParagrpahsChecked; }
      set
      {
        _isParseTableParagrpahsChecked = value;
        OnPropertyChanged(IsParseTableParagrpahsCheckedPropertyName);
      }
    }

    /// <summary>
    /// Property that captures the option "Process information as SRL expression".
    /// <para>Source of binding: CheckBoxEdit > EditValue</para>
    /// </summary>
    public bool IsProcessInfoAsSrlChecked
    {
      get { return _isProcessInfoAsSrlChecked; }
      set
      {
        _isProcessInfoAsSrlChecked = value;
        OnPropertyChanged(IsProcessInfoAsSrlCheckedPropertyName);
      }
    }

    /// <summary>
    /// The commands are assigned from outside; until then they are null and buttons bound to them
    /// do nothing.
    /// </summary>
    public DelegateCommand<object> ExportCommand
    {
      get { return _exportCommand; }
      set
      {
        _exportCommand = value;
        OnPropertyChanged(ExportCommandPropertyName);
      }
    }

    public DelegateCommand<object> AcceptCommand
    {
      get { return _acceptCommand; }
      set
      {
        _acceptCommand = value;
        OnPropertyChanged(AcceptCommandPropertyName);
      }
    }

    public DelegateCommand<object> CancelCommand
    {
      get { return _cancelCommand; }
      set
      {
        _cancelCommand = value;
        OnPropertyChanged(CancelCommandPropertyName);
      }
    }

    public bool AreTherePatternsSelected
    {
      get { return _AreTherePatternsSelected; }
      set
      {
        _AreTherePatternsSelected = value;
        OnPropertyChanged(AreTherePatternsSelectedPropertyName);
      }
    }
    #endregion

    #region ValidatableViewModel implementation
    /// <summary>
    /// Returns an empty string for every field, so this model never reports a validation error; the
    /// Level and FilterType branches add no rule.
    /// </summary>
    protected override string OnValidateField(string fieldName)
    {
      var errorMessage = string.Empty;
      if (string.Compare(LevelPropertyName, fieldName, ignoreCase: true) == 0)
      {
      }
      else if (string.Compare(FilterTypePropertyName, fieldName, true) == 0)
      {
      }

      return errorMessage;
    }
    #endregion
  }
}
