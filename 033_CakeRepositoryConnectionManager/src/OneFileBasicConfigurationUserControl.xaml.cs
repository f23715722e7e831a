using System;
using Cake.Engine;
using Cake.Indexer;
using System.Windows.Media;
using Quarinor.Face;

namespace Cake.RepositoryConnectionManager
{
  /// <summary>
  /// Interaction logic for OneFileBasicConfigurationUserControl.xaml
  /// </summary>
  public partial class OneFileBasicConfigurationUserControl : OslcKmV1BasicConfigurationUserControl
  {
    public OneFileBasicConfigurationUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Property that returns the OSLCKM1 file or URL that has been selected in this control.
    /// </summary>
    public string OslcKmV1FileNameOrUrl { get { return this.browseFileUserControl.SelectedFilePath; } }

    /// <summary>
    /// Property that returns the full file name of the  SRL Content Selection configuration file.
    /// </summary>
    public string SrlContentSelectionConfigurationFullFileName
    {
      get { return this.srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName; }
    }

    /// <summary>
    /// Property that returns the configuration file for SRL Content Selection.
    /// </summary>
    public byte[] SrlContentSelectionConfigurationContent
    {
      get { return this.srlContentSelectionUserControl.SrlContentSelectionConfigurationContent; }
    }

    /// <summary>
    /// Override the Init() method so that we can initialize this control with the provided options.
    /// </summary>
    /// <param name="oslcKmConfigurationOptions">Options relevant to set up this control.</param>
    public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions, ImageSource bannerImage, ImageSource bannerBackgroundImage, Func<Cake.Indexer.Indexer> getIndexerFunction, bool canUseCustomOntology, Func<int?> getSelectedQualityDataBase, Func<string> getSelectedQualityDataBaseName)
    {
      // Returns false and skips all setup when options are null.
      bool result = oslcKmConfigurationOptions != null;
      if (oslcKmConfigurationOptions != null)
      {
        //Initialize the BrowseFileOrFolderUserControl
        this.browseFileUserControl.Init(
            oslcKmConfigurationOptions.UriString,
            oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault,
            oslcKmConfigurationOptions.SelectedOslcKmSubType,
            My.Resources.Resources.ProjectSelectionTitle,
            Extensions.GetFileBrowserFilter(oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault, oslcKmConfigurationOptions.SelectedOslcKmSubType));

        //Initialize the SrlContentSelectionControl
        this.srlContentSelectionUserControl.Init(oslcKmConfigurationOptions,
          bannerImage, bannerBackgroundImage, () => this.browseFileUserControl.SelectedFilePath, null, getIndexerFunction);
      }
      return result;
    }

    /// <summary>
    /// Override the Validate() method so that the information selected / introduced in this control can be validated.
    /// </summary>
    /// <returns></returns>
    public override bool Validate() => this.browseFileUserControl.Validate() & this.srlContentSelectionUserControl.Validate();

    /// <summary>
    /// Updates the URI of the OslcKmConfigurationOptions based on the file or URL selected in the BrowseFileUserControl.
    /// </summary>
    /// <param name="oslcKmConfigurationOptions">Options to be updated.</param>
    public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
    {
      if (oslcKmConfigurationOptions != null)
      {
        oslcKmConfigurationOptions.UriString = this.browseFileUserControl.SelectedFilePath;
        // Only the URI and the parsing configuration path are written; no schema entry is stored.
        oslcKmConfigurationOptions.UpdateParameterByName("ParsingConfigurationPath", this.srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName);
      }
    }
  }
}
