/*
 * Holds the state a view binds to when picking an XSLT schema file: the OSLC KM source, type and
 * subtype, the schema's full path, and the commands that browse for or clear that path. Each
 * setter stores its value and then raises a change notification using a constant string equal to
 * the property's name, so bound controls refresh. Field validation reports no errors.
 */
namespace Cake.RepositoryConnectionManager
{
  using Cake.Engine;
  using Privara.Windows.MVVM.Commands;
  using Privara.Windows.MVVM.ViewModels;

  public class OneFileAndXsltSchemaUserControlModel : ValidatableViewModelBase
  {
    #region Private fields
    OslcKmSource _oslcKmSource;
    const string OslcKmSourcePropertyName = "OslcKmSource";
    OslcKmType _oslcKmType;
    const string OslcKmTypePropertyName = "OslcKmType";
    OslcKmSubType _oslcKmSubType;
    const string SubOslcKmTypePropertyName = "OslcKmSubType";
    string _XsltSchemaFullFileName;
    const string XsltSchemaFullFileNamePropertyName = "XsltSchemaFullFileName";
    /// <summary>
    /// There is no backing field for this name. It is raised only from the XsltSchemaFullFileName
    /// setter, because the flag is derived from that path.
    /// </summary>
    const string IsThereXsltSchemaFileSelectedPropertyName = "IsThereXsltSchemaFileSelected";
    /// <summary>
    /// Both commands stay null until something assigns them through their setters. Because those
    /// setters notify, bindings pick up late assignments.
    /// </summary>
    DelegateCommand<object> _browseXsltSchemaFileCommand;
    const string BrowseXsltSchemaFileCommandPropertyName = "BrowseXsltSchemaFileCommand";
    DelegateCommand<object> _deleteXsltSchemaFileCommand;
    const string DeleteXsltSchemaFileCommandPropertyName = "DeleteXsltSchemaFileCommand";
    #endregion

    public OslcKmSource OslcKmSource
    {
      get { return _oslcKmSource; }
      set
      {
        _oslcKmSource = value;
        OnPropertyChanged(OslcKmSourcePropertyName);
      }
    }

    public OslcKmType OslcKmType
    {
      get { return _oslcKmType; }
      set
      {
        _oslcKmType = value;
        OnPropertyChanged(OslcKmTypePropertyName);
      }
    }

    public OslcKmSubType OslcKmSubType
    {
      get { return _oslcKmSubType; }
      set
      {
        _oslcKmSubType = value;
        OnPropertyChanged(SubOslcKmTypePropertyName);
      }
    }

    /// <summary>
    /// Property that captures the XSLT Schema used for parsing.
    /// </summary>
    public string XsltSchemaFullFileName
    {
      get { return _XsltSchemaFullFileName; }
      set
      {
        _XsltSchemaFullFileName = value;
        OnPropertyChanged(XsltSchemaFullFileNamePropertyName);
        // IsThereXsltSchemaFileSelected is computed from the path, so it must be announced here.
        // Otherwise bound controls would keep the stale flag after the path is set or cleared.
        OnPropertyChanged(IsThereXsltSchemaFileSelectedPropertyName);
      }
    }

    /// <summary>
    /// Property allows for knowing if there is any XSLT Schema selected.
    /// </summary>
    public bool IsThereXsltSchemaFileSelected
    {
      get
      {
        // Null, empty and whitespace-only paths all count as no selection. For example, " " yields
        // false.
        return !string.IsNullOrWhiteSpace(_XsltSchemaFullFileName);
      }
    }

    public DelegateCommand<object> BrowseXsltSchemaFileCommand
    {
      get { return _browseXsltSchemaFileCommand; }
      set
      {
        _browseXsltSchemaFileCommand = value;
        OnPropertyChanged(BrowseXsltSchemaFileCommandPropertyName);
      }
    }

    public DelegateCommand<object> DeleteXsltSchemaFileCommand
    {
      get { return _deleteXsltSchemaFileCommand; }
      set
      {
        _deleteXsltSchemaFileCommand = value;
        OnPropertyChanged(DeleteXsltSchemaFileCommandPropertyName);
      }
    }

    #region ValidatableViewModelBase implementation
    protected override string OnValidateField(string fieldName)
    {
      // Every field passes, since an empty string means no error for any field name.
      return string.Empty;
    }
    #endregion
  }
}
