using System;
using Privara.Windows.MVVM.Commands;
using Microsoft.Win32;
using Cake.Engine;
using System.IO;
using Cake.RepositoryConnectionManager.My.Resources;
using Cake.Indexer;
using System.Windows.Media;
using Quarinor.Face;

namespace Cake.RepositoryConnectionManager
{
  /// <summary>
  /// Interaction logic for OneFileAndXsltSchemaUserControl.xaml
  /// </summary>
  public partial class OneFileAndXsltSchemaUserControl : OslcKmV1BasicConfigurationUserControl
  {
    #region Private fields
    ImageSource bannerImage;
    ImageSource bannerBackgroundImage;
    Func<Cake.Indexer.Indexer> getIndexerFunction;
    Func<int?> getSelectedQualityDataBase;
    Func<string> getSelectedQualityDataBaseName;
    #endregion

    /// <summary>
    /// InitializeComponent creates the ViewModel instance named in XAML, so ViewModel cannot be
    /// used before this call.
    /// </summary>
    public OneFileAndXsltSchemaUserControl()
    {
      InitializeComponent();
    }

    #region Public properties
    /// <summary>
    /// Property that returns the OSLCKM1 file or URL that has been selected in this control.
    /// </summary>
    public string OslcKmV1FileNameOrUrl { get { return this.browseFileUserControl.SelectedFilePath; } }

    /// <summary>
    /// Property that returns the XSLT schema full file name.
    /// </summary>
    public string ParsingOptionsFullFileName
    {
      get { return ViewModel.XsltSchemaFullFileName; }
    }

    /// <summary>
    /// Property that returns the XSLT schema.
    /// </summary>
    public byte[] ParsingOptionsContent
    {
      // Read from disk on every get; returns null when no schema is chosen.
      get
      {
        byte[] content = null;
        if (!string.IsNullOrWhiteSpace(ViewModel.XsltSchemaFullFileName))
        {
          content = Extensions.ReadBytesFromFile(ViewModel.XsltSchemaFullFileName);
        }
        return content;
      }
    }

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
    #endregion

    /// <summary>
    /// Override the Init() method so that we can initialize this control with the provided options.
    /// </summary>
    /// <param name="oslcKmConfigurationOptions">Options relevant to set up this control.</param>
    public override bool Init(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions,
      ImageSource bannerImage, ImageSource bannerBackgroundImage, Func<Cake.Indexer.Indexer> getIndexerFunction, bool canUseCustomOntology, Func<int?> getSelectedQualityDataBase, Func<string> getSelectedQualityDataBaseName)
    {
      // Returns false on null options and leaves the control uninitialised; callers should check
      // the result.
      bool result = oslcKmConfigurationOptions != null;
      if (oslcKmConfigurationOptions != null)
      {
        //Set local variables to use them in some of the callbacks.
        this.bannerImage = bannerImage;
        this.bannerBackgroundImage = bannerBackgroundImage;
        this.getIndexerFunction = getIndexerFunction;
        this.getSelectedQualityDataBase = getSelectedQualityDataBase;
        this.getSelectedQualityDataBaseName = getSelectedQualityDataBaseName;
        //Set the initial value of the selected and the default XSLT schema file
        ViewModel.XsltSchemaFullFileName = oslcKmConfigurationOptions.GetStringParameterByNameFromConnectionParams(ConnectionParams.AdditionalParameters);

        //Set up private properties in the view model related to the RepositoryConnectionType and the OSLC KM type
        ViewModel.OslcKmSource = oslcKmConfigurationOptions.SelectedOslcKmSource;
        ViewModel.OslcKmType = oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault;
        ViewModel.OslcKmSubType = oslcKmConfigurationOptions.SelectedOslcKmSubTypeOrDefault;

        //Initialize commands
        ViewModel.BrowseXsltSchemaFileCommand = new DelegateCommand<object>(obj =>
        {
          // Browse and delete share one method; the flag chooses between opening the dialog and
          // clearing the name.
          BrowseXsltSchemaFile(false);
        });
        ViewModel.DeleteXsltSchemaFileCommand = new DelegateCommand<object>(obj =>
        {
          BrowseXsltSchemaFile(true);
        });

        //Initialize the BrowseFileOrFolderUserControl
        this.browseFileUserControl.Init(
            oslcKmConfigurationOptions.UriString,
            oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault,
            oslcKmConfigurationOptions.SelectedOslcKmSubType,
            My.Resources.Resources.ProjectSelectionTitle,
            Extensions.GetFileBrowserFilter(oslcKmConfigurationOptions.SelectedOslcKmTypeOrDefault, oslcKmConfigurationOptions.SelectedOslcKmSubType));

        //Initialize the SrlContentSelectionControl
        this.srlContentSelectionUserControl.Init(oslcKmConfigurationOptions,
          bannerImage, bannerBackgroundImage, () => this.browseFileUserControl.SelectedFilePath, () => ViewModel.XsltSchemaFullFileName, getIndexerFunction);
      }
      return result;
    }

    /// <summary>
    /// Processes the Browse (or Delete) XSLT schema file.
    /// </summary>
    void BrowseXsltSchemaFile(bool isCancel)
    {
      if (isCancel)
      {
        // Setting null clears the text box and, through the setter's notifications, disables the
        // delete button.
        ViewModel.XsltSchemaFullFileName = null;
      }
      else
      {
        var openFileDialog = GetOpenFileDialogInstance();
        // ShowDialog returns a nullable bool; only true means a file was chosen, so cancel leaves
        // the old value.
        if (openFileDialog.ShowDialog() == true)
        {
          ViewModel.XsltSchemaFullFileName = openFileDialog.FileName;
        }
      }
    }

    /// <summary>
    /// Instances and configured the browse file control.
    /// </summary>
    /// <returns></returns>
    OpenFileDialog GetOpenFileDialogInstance()
    {
      var openFileDialog = new OpenFileDialog()
      {
        Title = OneFileAndParsingOptionsUserControlResources.TemplateSelectionTitle,
        Filter = Extensions.GetParsingFileFilter(ViewModel.OslcKmType),
        InitialDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)
      };

      if (!string.IsNullOrEmpty(ViewModel.XsltSchemaFullFileName))
      {
        // Only an existing folder is used, so a moved or deleted schema does not point the dialog
        // at a missing directory.
        if (Directory.Exists(Path.GetDirectoryName(ViewModel.XsltSchemaFullFileName)))
        {
          openFileDialog.InitialDirectory = Path.GetDirectoryName(ViewModel.XsltSchemaFullFileName);
          // Makes the dialog restore the current directory it had before opening.
          openFileDialog.RestoreDirectory = true;
        }
      }
      return openFileDialog;
    }

    /// <summary>
    /// Override the Validate() method so that the information selected / introduced in this control can be validated.
    /// </summary>
    /// <returns></returns>
    public override bool Validate()
    {
      // Uses & instead of && so every part validates and shows its errors even after one fails.
      return browseFileUserControl.Validate() & srlContentSelectionUserControl.Validate() & ViewModel.IsValid();
    }

    /// <summary>
    /// Updates the URI of the OslcKmConfigurationOptions based on the file or URL selected in the BrowseFileUserControl.
    /// </summary>
    /// <param name="oslcKmConfigurationOptions">Options to be updated.</param>
    public override void UpdateConfiguration(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
    {
      if (oslcKmConfigurationOptions != null)
      {
        // Writes the file path, schema name and content selection file into the options, in that
        // order.
        oslcKmConfigurationOptions.UriString = this.browseFileUserControl.SelectedFilePath;
        // Same entry Init reads from, so the schema choice survives a save and reload.
        oslcKmConfigurationOptions.UpdateParameterByName(ConnectionParams.AdditionalParameters, ViewModel.XsltSchemaFullFileName);
        oslcKmConfigurationOptions.UpdateParameterByName("ParsingConfigurationPath", this.srlContentSelectionUserControl.SrlContentSelectionConfigurationFullFileName);
      }
    }
  }
}
