/*
 * Exposes one bindable flag, IsAddButtonVisible, which starts true and raises a change
 * notification on every assignment. Field validation always reports no error.
 */
namespace Cake.RepositoryConnectionManager
{
  using Privara.Windows.MVVM.ViewModels;

  public class OneFileBasicConfigurationUserControlModel : ValidatableViewModelBase
  {
    #region Private fields
    bool _isAddButtonVisible;
    const string IsAddButtonVisiblePropertyName = "IsAddButtonVisible";
    #endregion

    public OneFileBasicConfigurationUserControlModel()
    {
      // The button is visible by default until a caller sets this to false.
      _isAddButtonVisible = true;
    }

    #region Properties
    public bool IsAddButtonVisible
    {
      get { return _isAddButtonVisible; }
      set
      {
        _isAddButtonVisible = value;
        OnPropertyChanged(IsAddButtonVisiblePropertyName);
      }
    }
    #endregion

    #region ValidatableViewModelBase implementation
    protected override string OnValidateField(string fieldName)
    {
      // An empty string marks the field as valid.
      return string.Empty;
    }
    #endregion
  }
}
