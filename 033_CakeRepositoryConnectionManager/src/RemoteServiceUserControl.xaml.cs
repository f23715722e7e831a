using System;
using Cake.Engine;
using Cake.Indexer;
using System.Windows.Media;

namespace Cake.RepositoryConnectionManager
{
  /// <summary>
  /// Interaction logic for RemoteServiceUserControl.xaml
  /// </summary>
  public partial class RemoteServiceUserControl : OslcKmV1BasicConfigurationUserControl
  {
    /// <summary>
    /// Control where the user types a web service address instead of picking a file.
    /// </summary>
    public RemoteServiceUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Override the Init() method so that we can initialize this control with the provided options.
    /// </summary>
    /// <param name="oslcKmConfigurationOptions">Options relevant to set up this control.</param>
    public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions, ImageSource bannerImage, ImageSource bannerBackgroundImage, Func<Cake.Indexer.Indexer> getIndexerFunction, bool canUseCustomOntology, Func<int?> getSelectedQualityDataBase, Func<string> getSelectedQualityDataBaseName)
    {
      bool result = oslcKmConfigurationOptions != null;
      if (oslcKmConfigurationOptions != null)
      {
        //Initialize the SrlContentSelectionControl
        this.srlContentSelectionUserControl.Init(oslcKmConfigurationOptions,
          bannerImage, bannerBackgroundImage, () => this.ViewModel.SelectedWebServiceUrl, null, getIndexerFunction);
      }
      return result;
    }

    /// <summary>
    /// Override the Validate() method so that the information selected / introduced in this control can be validated.
    /// </summary>
    /// <returns></returns>
    public override bool Validate() => ViewModel.IsValid() & this.srlContentSelectionUserControl.Validate();

    /// <summary>
    /// Updates the URI of the OslcKmConfigurationOptions based on the web service URL selected in this control.
    /// </summary>
    /// <param name="oslcKmConfigurationOptions">Options to be updated.</param>
    public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
    {
      if (oslcKmConfigurationOptions != null)
      {
        // The typed web service address becomes the URI of the options.
        oslcKmConfigurationOptions.UriString = ViewModel.SelectedWebServiceUrl;
        oslcKmConfigurationOptions.UpdateParameterByName("ParsingConfigurationPath", this.srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName);
      }
    }
  }
}
