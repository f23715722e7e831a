/*
 * A WPF dialog that builds a connection string for a Dng repository. It reads an existing
 * connection string into the view model, connects with the credentials the user enters, and lets
 * the user pick a project area, project, configuration, quality attributes, artifact type and
 * quality database through child selector dialogs. It then writes those choices back into the
 * selected project's database parameters. Every Init overload funnels into InitConnectionDialog,
 * which must run before the window is shown because it wires all view model commands. DoRefresh
 * creates the live dngDB, and the area, project and attribute selectors then use it. The my*
 * fields carry values from the incoming string so DoRefresh can restore the earlier selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Quarinor.Licensing;
using Cake.Engine;
using Quarinor.Face.Dng;
using Quarinor.Face;
using Cake.Utilities;
using Cake.RepositoryConnectionManager;
using Privara.Windows.MVVM.Commands;
using DevExpress.Xpf.Grid;
using Dng = Quarinor.Face.Dng;

namespace Garravik.RmsConnectionManager
{
	public partial class DngConnectionWindow : Window, IRmsConnectionDialog
    {
        /// <summary>
        /// Images passed to InitConnectionDialog; they are applied to the banner and the window
        /// icon there.
        /// </summary>
        private BitmapImage originalBannerImage = null;
        private BitmapImage originalBannerLogo = null;
        private BitmapImage originalIcon = null;

        /// <summary>
        /// Placeholder put into the password box when a password was supplied, so the real value is
        /// not shown. DoRefresh compares the box against it to decide whether the user typed a new
        /// password.
        /// </summary>
        private static String DummyPassword = "xxxxxxx";
        
        /// <summary>
        /// Resource bitmaps; InitConnectionDialog reassigns both to other resources.
        /// </summary>
        private System.Drawing.Bitmap _backgroundImage = Garravik.RmsConnectionManager.My.Resources.Resources.quarinor_background;
        private System.Drawing.Bitmap _bannerImage = Garravik.RmsConnectionManager.My.Resources.Resources.iconQUARINOR;
        private bool myIsQualityDBSelectorVisible = false;

        /// <summary>
        /// Live database built from the current form values by each DoRefresh. It is null until the
        /// first refresh, and GetProjectAreaFromDialog reports that it cannot connect while it is
        /// null.
        /// </summary>
        private Dng.Database dngDB = null;
        /// <summary>
        /// Database parsed from the incoming connection string by UpdateUIwithConnectionParameters.
        /// It is read there to restore the custom quality database choice.
        /// </summary>
        private IDatabase initialDatabase = null;

        //Connection Parameters
        private String myPassword = null;
        /// <summary>
        /// Project code of the connection being edited. A non-blank value makes
        /// InitConnectionDialog connect at once, and DoRefresh uses it to reselect the project.
        /// </summary>
        private String myProjectCode = null;
        /// <summary>
        /// Project area URI read from the incoming connection string; DoRefresh uses it to reselect
        /// the area after connecting.
        /// </summary>
        private String myProjectAreaUri = null;
        /// <summary>
        /// Configuration context URI from the incoming string; DoRefresh passes it to
        /// GetSelectedConfigurationContext to restore the configuration.
        /// </summary>
        private String myConfigurationContextUri = null;
        /// <summary>
        /// Serialized quality attribute list from the incoming string, parsed by
        /// RefreshQualityAttributes once the project is found.
        /// </summary>
        private String myAdditionalParameters = null;
        
        /// <summary>
        /// Set at the end of every DoRefresh, even a failed one, and cleared by DoClearProjects.
        /// DoSelectProjectArea runs a silent refresh first while this is false.
        /// </summary>
        private bool isRefreshed = false;
        /// <summary>
        /// Last project refreshed by ProjectsGrid_MouseUp, so repeated clicks on the same row do
        /// not reload it.
        /// </summary>
        private IProject previousPrj = null;

        /// <summary>
        /// Only loads the XAML; InitConnectionDialog must be called before the window is shown, or
        /// none of the view model commands are set.
        /// </summary>
        public DngConnectionWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the form from the given values in a fixed order: banner and icon, then the parsed
        /// connection parameters, then stored code and password, view model initialization, command
        /// wiring, and finally an automatic connect when a project code is present. The only return
        /// is true; exceptions from parsing or connecting propagate to the caller.
        /// </summary>
        public bool InitConnectionDialog(Func<string, int?, bool> validationFunction,
                                         int? connectionId,
                                         string connectionName, string connectionDescription, string rmsConnectionString,
                                         string projectInternalCode, string projectName,
                                         string userName,
                                         string password,
                                         System.Windows.Media.Imaging.BitmapImage bannerImage = null,
                                         System.Windows.Media.Imaging.BitmapImage bannerLogo = null,
                                         System.Windows.Media.Imaging.BitmapImage icon = null,
                                         bool showQualityDBSelector = false)
        {
            originalBannerImage = bannerImage;
            originalBannerLogo = bannerLogo;
            originalIcon = icon;
            
            // The banner control is initialized before its images are assigned below.
            this.quarinorBanner.Init();
            _bannerImage = Garravik.RmsConnectionManager.My.Resources.Resources.rat_logo;
            _backgroundImage = Garravik.RmsConnectionManager.My.Resources.Resources.rat_background;

            // The logo goes to BannerImage and the banner image goes to the background; null
            // values are passed through as they are.
            this.BannerImage = this.originalBannerLogo;
            this.BannerBackgroundImage = this.originalBannerImage;

            // The window icon is replaced only when one is supplied; otherwise the XAML icon
            // stays.
            if (icon != null)
            {
                this.Icon = this.originalIcon;
            }

            // When the string yields no parameters, the UI update is skipped and initialDatabase
            // stays null.
            Dng.Database db = new Dng.Database(rmsConnectionString);
            Dictionary<string, string> parameters = db.ConnectionParams;
            if (parameters?.Count > 0)
            {
                this.UpdateUIwithConnectionParameters(parameters, rmsConnectionString);
            }

            this.myProjectCode = projectInternalCode;
            this.myPassword = password;

            // The placeholder is shown only for a non-blank password, so the box stays empty when
            // no password is stored.
            if (!string.IsNullOrWhiteSpace(password))
            {
                this.UserPasswordBox.Password = DngConnectionWindow.DummyPassword;
            }

            // The view model is initialized before its properties and commands are set, so the
            // values assigned below are not reset by Init.
            this.ViewModel.Init(validationFunction, connectionId);
            this.ViewModel.UserName = userName;
            this.ViewModel.OkCommand = new DelegateCommand<object>(a => DoOk());
            this.ViewModel.SelectQualityDataBaseCommand = new DelegateCommand<object>(a => SelectQualityDataBase());
            // The bool argument goes to DoRefresh: true marks a user-requested refresh, which
            // shows an error message on failure; false stays silent.
            this.ViewModel.RefreshCommand = new DelegateCommand<bool>(param => this.DoRefresh(param));

            // when you change the project, the projects and configuration are cleared
            this.ViewModel.ProjectDependantClearCommand = new DelegateCommand<object>(a => DoClearProjects());
            this.ViewModel.ConnectionName = connectionName;
            this.ViewModel.ConnectionDescription = connectionDescription;

            // Each Search/Cancel or Select/Cancel pair shares one handler and passes a cancel
            // flag, so selecting and clearing stay in one method per feature.
            this.ViewModel.SearchAttributeCommand = new DelegateCommand<AttributeType>(type => AttributeManagement(type, false));
            this.ViewModel.CancelAttributeCommand = new DelegateCommand<AttributeType>(type => AttributeManagement(type, true));
            this.ViewModel.SelectConfigurationCommand = new DelegateCommand<object>(a => DoSelectConfiguration(false));
            this.ViewModel.CancelConfigurationCommand = new DelegateCommand<object>(a => DoSelectConfiguration(true));
            this.ViewModel.SelectProjectAreaCommand = new DelegateCommand<object>(a => DoSelectProjectArea(false));
            this.ViewModel.CancelSelectProjectAreaCommand = new DelegateCommand<object>(a => DoSelectProjectArea(true));
            this.ViewModel.SelectArtifactCommand = new DelegateCommand<object>(a => SelectArtifactTypeToIdentifyWorkproduct());
            this.ViewModel.CancelArtifactCommand = new DelegateCommand<object>(a => CancelArtifactTypeSelection());
            
            // Editing an existing connection reconnects silently; on success DoRefresh switches to
            // the Environment tab.
            if (!String.IsNullOrWhiteSpace(this.myProjectCode))
            {
                this.DoRefresh(false);
            }

            return true;
        }

        /// <summary>
        /// Copies known keys from the parsed connection parameters into the view model and the my*
        /// fields. The first five keys change the view model only when present. For the later
        /// TryGetValue calls, a missing key writes null to the out argument, so the string.Empty
        /// presets do not survive. Those fields then become null, which the IsNullOrWhiteSpace
        /// checks in DoRefresh treat the same as empty.
        /// </summary>
        private void UpdateUIwithConnectionParameters(Dictionary<string, string> _connectionParams, string rmsConnection)
        {
            string val = string.Empty;
            if (_connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ContextURI, out val))
            {
                this.ViewModel.ContextUri = val;
            }

            val = string.Empty;
            if (_connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.GlobalConfigurationURI, out val))
            {
                this.ViewModel.GlobalConfigurationUri = val;
            }

            val = string.Empty;
            if (_connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.AuthURI, out val))
            {
                this.ViewModel.AuthUri = val;
            }

            val = string.Empty;
            if (_connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ConsumerKey, out val))
            {
                this.ViewModel.ConsumerKey = val;
            }

            val = string.Empty;
            if (_connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ConsumerSecret, out val))
            {
                this.ViewModel.ConsumerSecret = val;
                // The secret is also put into the PasswordBox because its Password property is not
                // bindable; DoRefresh copies the box back into ConsumerSecret.
                this.ConsumerSecretBox.Password = val;
            }

            string valFolder = string.Empty;
            // Folder mode changes only when the text parses as a bool, such as "True" or "false";
            // any other text leaves the checkbox as it is.
            if (_connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.UseFolderMode, out valFolder))
            {
                bool result = false;
                if (bool.TryParse(valFolder, out result))
                {
                    this.ViewModel.FolderModelChecked = result;
                }
            }            

            // A missing key sets val to null, which clears ProjectAreaOfGC.
            _connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.GlobalConfiguration_ProjectArea, out val);
            this.ViewModel.ProjectAreaOfGC = val;

            this.myProjectAreaUri = string.Empty;
            _connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ProjectArea, out this.myProjectAreaUri);
            
            string artifactType;
            _connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.RequirementArtifactType, out artifactType);
            this.ViewModel.SelectedArtifactTypeToIdentifyAsWorkproduct = artifactType;

            this.myConfigurationContextUri = string.Empty;
            _connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.ConfigurationContextURI, out this.myConfigurationContextUri);

            this.myAdditionalParameters = string.Empty;
            _connectionParams.TryGetValue(Quarinor.Face.ConnectionParams.AdditionalParameters, out this.myAdditionalParameters);

            // The same string is parsed a second time and kept in the field, and the quality
            // database settings are read from that copy.
            this.initialDatabase = new Quarinor.Face.Dng.Database(rmsConnection);
            val = string.Empty;
            // A custom quality database is looked up only when UseActiveQualityDatabase is
            // present, non-empty and false. With the value "True" or a missing key, the current
            // selection is left unchanged.
            this.initialDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.UseActiveQualityDatabase, out val);
            if (((val != null) & (string.IsNullOrEmpty(val) == false)))
            {
                if (!Conversions.ToBoolean(val))
                {
                    string db = string.Empty;
                    this.initialDatabase.ConnectionParams.TryGetValue(Quarinor.Face.ConnectionParams.CustomQualityDatabase, out db);
                    if (!string.IsNullOrEmpty(db))
                    {
                        string licServer = null;
                        int licPort = -1;
                        // The license server address and port come from the client login
                        // configuration. The lookup runs only when the server name is non-blank,
                        // the port is positive and the server answers as running.
                        Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref licServer, ref licPort);
                        if (!(String.IsNullOrWhiteSpace(licServer) || (licPort <= 0) || (LicenseChecker.IsQuarinorServerRunning(licServer, licPort) == false)))
                        {
                            Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow row = this.ViewModel.SelectedQualityDataBase;

                            // The row is passed by ref so GetConnectionById can replace it. The
                            // stored id must be integer text, for example "12"; non-numeric text
                            // makes Conversions.ToInteger throw.
                            LicenseChecker.GetConnectionById(licServer, licPort, ref row, Conversions.ToInteger(db));
                            this.ViewModel.SelectedQualityDataBase = row;
                            // The checkbox shows whether a row was found; a null row leaves it
                            // unchecked.
                            this.UseNonActiveConnectionServer2.IsChecked = (this.ViewModel.SelectedQualityDataBase == null) ? false : true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the banner control, so the value lives only there.
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
        {
            get { return quarinorBanner.corporativeBanner.BannerImage; }
            set { quarinorBanner.corporativeBanner.BannerImage = value; }
        }

        public System.Windows.Media.ImageSource BannerBackgroundImage
        {
            get { return quarinorBanner.corporativeBanner.BannerBackGroundImage; }
            set { quarinorBanner.corporativeBanner.BannerBackGroundImage = value; }
        }

        #region IConnectionDialog methods
        /// <summary>
        /// Interface members read straight from the view model or from the connection string
        /// builder below.
        /// </summary>
        public string ConnectionDescription => this.ViewModel.ConnectionDescription;

        public string ConnectionName => this.ViewModel.ConnectionName;
        /// <summary>
        /// Recomputed on every read, and each read rewrites the selected project's connection
        /// parameters as a side effect.
        /// </summary>
        public string GetSelectedConnectionString => GetSelectedConnectionString_Internal();

        public string GetSelectedProjectInternalCode => GetSelectedProjectInternalCode_Internal();
        /// <summary>
        /// Null when no project is selected or the project has no database.
        /// </summary>
        public string GetSelectedProjectName => this.ViewModel.SelectedProject?.Name;
        public string GetSelectedServerName => this.ViewModel.SelectedProject?.Database?.Name;

        /// <summary>
        /// Write-only; it forwards to the view model flag that shows the quality database selector.
        /// </summary>
        public bool IsQualityDBSelectorVisible { set { this.ViewModel.ShowQualityDbSelector = value; } }
        public RequirementManagementSystem RMSType => RequirementManagementSystem.Dng;

        /// <summary>
        /// Opens the dialog with no connection data. Every text argument is empty, so no project
        /// code is stored and no automatic connect happens.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction,
            RequirementManagementSystem rms,
            int? connectionId,
            bool isExcelTemplate,
            System.Windows.Media.Imaging.BitmapImage bannerImage = null,
            System.Windows.Media.Imaging.BitmapImage bannerLogo = null,
            System.Windows.Media.Imaging.BitmapImage icon = null,
            bool showQualityDBSelector = false)
        {
            return this.InitConnectionDialog(validationFunction,
                                             connectionId,
                                             string.Empty, string.Empty, string.Empty,
                                             string.Empty, string.Empty,
                                             string.Empty,
                                             string.Empty,
                                             bannerImage,
                                             bannerLogo,
                                             icon,
                                             showQualityDBSelector);
        }

        /// <summary>
        /// Passes empty user name and password, so no password placeholder is shown and the user
        /// must type credentials.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction,
            RequirementManagementSystem rms,
            int? connectionId,
            string connectionName,
            string connectionDescription,
            string rmsConnectionString,
            string projectInternalCode,
            string projectName,
            bool isExcelTemplate,
            System.Windows.Media.Imaging.BitmapImage bannerImage = null,
            System.Windows.Media.Imaging.BitmapImage bannerLogo = null,
            System.Windows.Media.Imaging.BitmapImage icon = null,
            bool showQualityDBSelector = false)
        {
            return this.InitConnectionDialog(validationFunction,
                                             connectionId,
                                             connectionName, connectionDescription, rmsConnectionString,
                                             projectInternalCode, projectName,
                                             string.Empty,
                                             string.Empty,
                                             bannerImage,
                                             bannerLogo,
                                             icon,
                                             showQualityDBSelector);
        }

        /// <summary>
        /// Forwards every connection value, including credentials, so an existing connection can be
        /// edited and reconnected.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction,
            RequirementManagementSystem rms,
            int? connectionId,
            string connectionName,
            string connectionDescription,
            string rmsConnectionString,
            string projectInternalCode,
            string projectName,
            string userName,
            string password,
            bool isExcelTemplate,
            System.Windows.Media.Imaging.BitmapImage bannerImage = null,
            System.Windows.Media.Imaging.BitmapImage bannerLogo = null,
            System.Windows.Media.Imaging.BitmapImage icon = null,
            bool showQualityDBSelector = false)
        {
            return this.InitConnectionDialog(validationFunction,
                                             connectionId,
                                             connectionName, connectionDescription, rmsConnectionString,
                                             projectInternalCode, projectName,
                                             userName,
                                             password,
                                             bannerImage,
                                             bannerLogo,
                                             icon,
                                             showQualityDBSelector);
        }

        /// <summary>
        /// Forwards the same values as the previous overload.
        /// </summary>
        public bool Init(Func<string, int?, bool> validationFunction, RequirementManagementSystem rms, int? connectionId, string connectionName, string connectionDescription, string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, int validationSystem, string server, string domain, bool isExcelTemplate, System.Windows.Media.Imaging.BitmapImage bannerImage = null, System.Windows.Media.Imaging.BitmapImage bannerLogo = null, System.Windows.Media.Imaging.BitmapImage icon = null, bool showQualityDBSelector = false)
        {
            return this.InitConnectionDialog(validationFunction,
                                             connectionId,
                                             connectionName, connectionDescription, rmsConnectionString,
                                             projectInternalCode, projectName,
                                             userName, password,
                                             bannerImage,
                                             bannerLogo,
                                             icon,
                                             showQualityDBSelector);
        }

        /// <summary>
        /// Always throws NotSupportedException, so this window cannot be opened through this path.
        /// </summary>
        public bool InitForOslcKm(int? connectionId, string connectionName, string connectionDescription, string connectionString, bool isFromQualityProjectOrKnowledgeInterface, Func<string, int?, bool> nameValidationFunction, Func<Cake.Indexer.Indexer> getOrCreateIndexerFunction, bool canShowUseSpecificOntology, Func<bool, Tuple<int?, string, bool>> selectSpecificOntologyFunction, Func<int, string> getDatabaseNameByIdFunction, ImageSource bannerImage, ImageSource bannerBackgroundImage, Window owner, bool showBanner = true)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Maps the WPF result to a WinForms DialogResult: true gives OK, while false or null (the
        /// window closed without a result) gives Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Window owner)
        {
            this.Owner = owner;
            return (this.ShowDialog().GetValueOrDefault()) ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Validates through the view model. On success, setting DialogResult closes the modal
        /// window. On failure, the view model moves to its page view and the dialog stays open.
        /// Exceptions are logged and the dialog stays open; the finally block always restores the
        /// cursor.
        /// </summary>
        private void DoOk()
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                if (this.ViewModel.IsValid())
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    this.DialogResult = true;
                }
                else
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    ViewModel.NavigatePageView();
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                Cake.Engine.GenericLog.GetInstance().WriteException(exception);
                ProjectData.ClearProjectError();
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Returns an empty string unless both a project area and a project are selected. Otherwise
        /// it writes each setting into the selected project's database ConnectionParams, adding the
        /// key or overwriting it. UpdateConnectionSource then rebuilds ConnectionSource, which is
        /// returned. The cast below requires that database to be a Dng.Database.
        /// </summary>
        private string GetSelectedConnectionString_Internal()
        {
            string rtn = string.Empty;

            if ((this.ViewModel.SelectedProjectArea != null)
                && (this.ViewModel.SelectedProject != null))
            {
                // Conversions.ToString on a bool gives "True" or "False", which bool.TryParse in
                // UpdateUIwithConnectionParameters reads back.
                String folder = Conversions.ToString(this.ViewModel.FolderModelChecked);
                if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.UseFolderMode))
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.UseFolderMode, folder);
                }
                else
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.UseFolderMode] = folder;
                }

                if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.ProjectArea))
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.ProjectArea, this.ViewModel.SelectedProjectArea.Uri);
                }
                else
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.ProjectArea] = this.ViewModel.SelectedProjectArea.Uri;
                }

                // The configuration URI is written only when one is selected; with none, the key
                // keeps whatever the dictionary already held.
                String configurationContextUri = null;
                if (ViewModel.SelectedConfiguration != null)
                {
                    configurationContextUri = ViewModel.SelectedConfiguration.ConfigurationUri;
                }

                if (!String.IsNullOrWhiteSpace(configurationContextUri))
                {
                    if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.ConfigurationContextURI))
                    {
                        this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.ConfigurationContextURI, configurationContextUri);
                    }
                    else
                    {
                        this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.ConfigurationContextURI] = configurationContextUri;
                    }
                }

                // Likewise, the global configuration project area key is touched only when a value
                // is set.
                if (!String.IsNullOrWhiteSpace(ViewModel.ProjectAreaOfGC))
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.GlobalConfiguration_ProjectArea] = this.ViewModel.ProjectAreaOfGC;
                }

                // The dictionary indexer adds or overwrites, so this key needs no ContainsKey
                // check.
                this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.IsContextUriFromGlobalConfiguration] = Conversions.ToString(this.ViewModel.IsGlobalConfigurationSelected);

                // The quality attributes are serialized by GetQualityAttributesInfo into the
                // delimited format that RefreshQualityAttributes parses.
                string qualityAttributesInfo = string.Empty;
                this.GetQualityAttributesInfo(ref qualityAttributesInfo);
                if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.AdditionalParameters))
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.AdditionalParameters, qualityAttributesInfo);
                }
                else
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.AdditionalParameters] = qualityAttributesInfo;
                }

                if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.UseActiveQualityDatabase))
                {
                    // The value stored is the inverse of the checkbox. Checking "use non-active"
                    // stores "False", which UpdateUIwithConnectionParameters reads as a request to
                    // look up the custom database.
                    this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.UseActiveQualityDatabase, Conversions.ToString(!this.UseNonActiveConnectionServer2.IsChecked));
                }
                else
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.UseActiveQualityDatabase] = Conversions.ToString(!this.UseNonActiveConnectionServer2.IsChecked);
                }

                if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.CustomQualityDatabase))
                {
                    // The quality database row's Id is stored as text, or null when no database is
                    // chosen.
                    this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.CustomQualityDatabase, (this.ViewModel.SelectedQualityDataBase == null) ? null : this.ViewModel.SelectedQualityDataBase.Id.ToString());
                }
                else
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.CustomQualityDatabase] = (this.ViewModel.SelectedQualityDataBase == null) ? null : this.ViewModel.SelectedQualityDataBase.Id.ToString();
                }

                if (!this.ViewModel.SelectedProject.Database.ConnectionParams.ContainsKey(Quarinor.Face.ConnectionParams.RequirementArtifactType))
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams.Add(Quarinor.Face.ConnectionParams.RequirementArtifactType, this.ViewModel.SelectedArtifactTypeToIdentifyAsWorkproduct);
                }
                else
                {
                    this.ViewModel.SelectedProject.Database.ConnectionParams[Quarinor.Face.ConnectionParams.RequirementArtifactType] = this.ViewModel.SelectedArtifactTypeToIdentifyAsWorkproduct;
                }
                ((Quarinor.Face.Dng.Database)this.ViewModel.SelectedProject.Database).UpdateConnectionSource();
                rtn = this.ViewModel.SelectedProject.Database.ConnectionSource;
            }
            return rtn;
        }

        /// <summary>
        /// The selected project's code, or null when no project is selected.
        /// </summary>
        private string GetSelectedProjectInternalCode_Internal()
        {
            string rtn = null;
            if (this.ViewModel.SelectedProject != null)
            {
                rtn = this.ViewModel.SelectedProject.Code;
            }
            return rtn;
        }
        #endregion IConnectionDialog methods

        #region Projects
        /// <summary>
        /// Builds a new Dng.Database from the current form values and connects. If a project area
        /// URI was stored, it reselects that area, then the stored project, its configuration and
        /// its quality attributes. Without a stored area URI, the result is just the outcome of
        /// Connect. A failed refresh shows a message only when isRefresh is true, but any exception
        /// always shows one.
        /// </summary>
        private void DoRefresh(bool isRefresh)
        {
            string qualityAttributesInfo = string.Empty;
            string authUri;

            this.Cursor = Cursors.Wait;

            authUri = this.ViewModel.AuthUri;
            string globalConfigUri = this.ViewModel.GlobalConfigurationUri;
            // The quality attributes currently in the view model are passed into the new database.
            this.GetQualityAttributesInfo(ref qualityAttributesInfo);

            String pwd;

            // The comparison ignores case, so a typed password matching the placeholder in any
            // casing, such as "XXXXXXX", is treated as unchanged and the stored password is used.
            if (String.Compare(DummyPassword, this.UserPasswordBox.Password, true) == 0)
            {
                pwd = myPassword;
            }
            else
            {
                pwd = this.UserPasswordBox.Password;
            }

            // The consumer secret comes from the PasswordBox because that control is not bound to
            // the view model.
            this.ViewModel.ConsumerSecret = this.ConsumerSecretBox.Password;
            this.dngDB = new Quarinor.Face.Dng.Database(this.ViewModel.ContextUri, authUri, globalConfigUri, this.ViewModel.UserName, pwd, this.ViewModel.ConsumerKey, this.ViewModel.ConsumerSecret, qualityAttributesInfo, true);
            try
            {
                bool isConnected = this.dngDB.Connect();
                if (isConnected && !String.IsNullOrWhiteSpace(this.myProjectAreaUri))
                {
                    // Search for the project Area that matches the project Area Uri specified through RMS Connection string
                    isConnected = false;
                    // If no area matches the stored URI, SetSelectedArea returns false and the
                    // refresh counts as failed.
                    Dng.ProjectArea prjAreaSelected = this.dngDB.GetProjectAreaByUri(this.myProjectAreaUri);
                    isConnected = this.SetSelectedArea(prjAreaSelected);

                    // The project stage runs only when the area was found and a project code is
                    // stored. With a blank code, the result stays true from the area selection.
                    if (isConnected && !String.IsNullOrWhiteSpace(this.myProjectCode) && !String.IsNullOrWhiteSpace(this.myProjectCode))
                    {
                        // Search for the project that matches the project code specified through RMS Connection string
                        isConnected = false;
                        IProject prjSelected = this.dngDB.GetProjectByCode(this.myProjectCode);

                        if (prjSelected != null)
                        {
                            this.ViewModel.SelectedProject = prjSelected;
                            if (!String.IsNullOrWhiteSpace(this.myConfigurationContextUri))
                            {
                                // Search for the component configuration that matches the component configuration Uri specified through RMS Connection string
                                bool isGlobalConfigurationSelected = false;
                                // GetSelectedConfigurationContext reports through the ref argument
                                // whether the match was a global configuration. If no
                                // configuration is found, the refresh counts as failed even though
                                // the project was selected.
                                Dng.DNGConfiguration configSelected = ((Dng.Project)prjSelected).GetSelectedConfigurationContext(this.myConfigurationContextUri, this.ViewModel.ProjectAreaOfGC, ref isGlobalConfigurationSelected);
                                isConnected = (configSelected != null);

                                if (isConnected)
                                {
                                    this.SetSelectedContextConfiguration(prjSelected, isGlobalConfigurationSelected, configSelected);
                                }
                            }
                            else
                            {
                                // With no stored configuration URI, finding the project is enough
                                // to count as connected.
                                isConnected = true;
                            }
                            // Stored quality attributes are restored only when the project was
                            // found; otherwise the view model keeps its current values.
                            this.RefreshQualityAttributes(this.myAdditionalParameters);
                        }
                    }
                }
                if (isConnected == false)
                {
                    if (isRefresh == true)
                    {
                        MessageBox.Show(this, DngConnectionWindowResources.CANNOT_CONNECT, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                // The view model flag tracks the outcome of this attempt, success or failure.
                this.ViewModel.IsConnected = isConnected;
                // Only silent refreshes, at startup or before area selection, switch to the
                // Environment tab.
                if (isConnected && !isRefresh)
                {
                    ViewModel.SetSelectedTabPage(DngConnectionWindowViewModel.DngConfigurationTab.Environment);
                }
            }
            catch (Exception exception)
            {
                // Any exception shows the message whatever the value of isRefresh, and IsConnected
                // keeps its previous value.
                ProjectData.SetProjectError(exception);
                MessageBox.Show(this, DngConnectionWindowResources.CANNOT_CONNECT, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                ProjectData.ClearProjectError();
            }
            finally
            {
                this.Cursor = null;
            }
            this.Cursor = null;
            // The flag is set even after a failure, so DoSelectProjectArea does not retry until
            // DoClearProjects resets it.
            this.isRefreshed = true;
        }

        /// <summary>
        /// Runs when a project-dependent input changes. It drops the area and the project list and
        /// marks the dialog as disconnected and not refreshed, so the next area selection
        /// reconnects with the new values. The grid is refreshed only when a list was shown.
        /// </summary>
        private void DoClearProjects()
        {
            this.isRefreshed = false;
            this.ViewModel.SelectedProjectArea = null;
            if (this.ViewModel.ProjectView != null)
            {
                this.ViewModel.ProjectView = null;
                this.ProjectsGrid.RefreshData();
            }
            this.ViewModel.IsConnected = false;
        }

        /// <summary>
        /// A non-cancel call first connects silently if needed, then lets the user pick an area and
        /// loads its projects. A cancel call clears the area, the project list and the selected
        /// project together.
        /// </summary>
        private void DoSelectProjectArea(bool cancel)
        {
            if (!cancel)
            {
                if (this.isRefreshed == false)
                {
                    // If this refresh fails, dngDB still holds the new unconnected database;
                    // GetProjectAreaFromDialog then shows its no-areas message when no areas are
                    // available.
                    this.DoRefresh(false);
                }
                Dng.ProjectArea prjAreaSelected = this.GetProjectAreaFromDialog();
                if (prjAreaSelected != null)
                {
                    try
                    {
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                        this.SetSelectedArea(prjAreaSelected);
                    }
                    catch (Exception exception)
                    {
                        ProjectData.SetProjectError(exception);
                        Cake.Engine.GenericLog.GetInstance().WriteException(exception);
                        ProjectData.ClearProjectError();
                    }
                    finally
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }
                else
                {
                    // Reached when the dialog was cancelled, nothing matched, or no areas were
                    // offered.
                    LogV15.GetInstance().WriteEntry("No project Area selected");
                }
            }
            else
            {
                this.ViewModel.SelectedProjectArea = null;
                this.ViewModel.ProjectView = null;
                this.ViewModel.SelectedProject = null;
            }
        }

        /// <summary>
        /// Offers area names from dngDB in a string selector and returns the matching area, or
        /// null. The HashSet merges duplicate names. The loop takes the first area whose name
        /// matches exactly, with case counting, so of two areas with the same name the first one
        /// wins. A message is shown when there is no database or it lists no areas.
        /// </summary>
        private Dng.ProjectArea GetProjectAreaFromDialog()
        {
            Dng.ProjectArea prjAreaSelected = null;

            if (this.dngDB != null)
            {
                List<Dng.ProjectArea> prjAreasAvailable = this.dngDB?.DngprojectAreas;
                if (prjAreasAvailable?.Count > 0)
                {
                    HashSet<string> prjAreaNames = new HashSet<string>(prjAreasAvailable.Select(x => x.Name));
                    GenericStringSelectorWindow dialog = new GenericStringSelectorWindow();
                    dialog.Owner = Window.GetWindow(this);
                    dialog.Init(prjAreaNames, DngConnectionWindowResources.ProjectArea, DngConnectionWindowResources.ProjectAreas, DngConnectionWindowResources.ProjectArea, false);
                    if (dialog.ShowDialog() == true)
                    {
                        if (!String.IsNullOrWhiteSpace(dialog.SelectedAttribute))
                        {
                            foreach (Dng.ProjectArea iterPrjArea in prjAreasAvailable)
                            {
                                if (String.Compare(iterPrjArea.Name, dialog.SelectedAttribute, false) == 0)
                                {
                                    prjAreaSelected = iterPrjArea;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, DngConnectionWindowResources.ProjectAreas_NotFound_For_Selected_Connection, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                MessageBox.Show(this, DngConnectionWindowResources.CANNOT_CONNECT, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            return prjAreaSelected;
        }

        /// <summary>
        /// Makes the area current on both the view model and dngDB, then reloads projects with
        /// Refresh. It returns true for any non-null area, even one with no projects. The project
        /// list is replaced only when projects exist, so an empty area leaves the previous list on
        /// screen.
        /// </summary>
        private bool SetSelectedArea(Dng.ProjectArea prjAreaSelected)
        {
            bool isConnected = false;
            if (prjAreaSelected != null)
            {
                this.ViewModel.SelectedProjectArea = prjAreaSelected;
                this.dngDB.CurrentProjectArea = prjAreaSelected;
                this.dngDB.Refresh();
                isConnected = true;
                if (this.dngDB.Projects?.Count > 0)
                {
                    this.ViewModel.ProjectView = this.dngDB.Projects;
                }
            }
            return isConnected;
        }

        /// <summary>
        /// Cancel clears the configuration and the quality attributes. Otherwise it loads the
        /// project's global-configuration areas and its local configurations, opens the selector
        /// preset with the current choice, and applies the result. Without a selected project it
        /// shows a message. Errors are logged and the cursor is always restored.
        /// </summary>
        private void DoSelectConfiguration(bool isCancel)
        {
            if (isCancel == true)
            {
                this.ViewModel.SelectedConfiguration = null;
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                // With no selected project, SetSelectedContextConfiguration only clears the
                // configuration state held by the view model.
                Quarinor.Face.Dng.Project selectedProject = ((Quarinor.Face.Dng.Project)this.ViewModel.SelectedProject);
                this.SetSelectedContextConfiguration(selectedProject, false, null);
                // Quality attribute choices are cleared whenever the configuration is cleared or
                // changed.
                this.ResetQualityAttributes();
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            else
            {
                try
                {
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

                    string selectedConfigurationUri = null;
                    if (this.ViewModel.SelectedConfiguration != null)
                    {
                        selectedConfigurationUri = this.ViewModel.SelectedConfiguration.ConfigurationUri;
                    }

                    Quarinor.Face.Dng.Project selectedProject = ((Quarinor.Face.Dng.Project)this.ViewModel.SelectedProject);
                    if (selectedProject != null)
                    {
                        // Both lists load under the wait cursor, which is removed just before the
                        // modal dialog opens.
                        List<Dng.ProjectArea> projectAreasWithGlobalConfig = selectedProject.LoadProjectAreasForGlobalConfig();
                        List<Quarinor.Face.Dng.DNGConfiguration> localConfigurations = selectedProject.GetLocalConfigurations();

                        SelectConfigurationWindow dialog = new SelectConfigurationWindow();
                        dialog.Owner = Window.GetWindow(this);
                        dialog.Init(selectedProject.Name, null, localConfigurations, selectedConfigurationUri, this.ViewModel.IsGlobalConfigurationSelected, projectAreasWithGlobalConfig, selectedProject);
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        if (dialog.ShowDialog() == true)
                        {
                            try
                            {
                                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                                this.SetSelectedContextConfiguration(selectedProject, dialog.IsGlobalConfigurationSelected, dialog.SelectedConfiguration);
                                if (dialog.IsGlobalConfigurationSelected)
                                {
                                    this.ViewModel.IsGlobalConfigurationSelected = true;
                                    // The stored value joins the provider and the global
                                    // configuration URI with "$l$". For example, provider "P" and
                                    // URI "U" give "P$l$U"; it is written to the connection string
                                    // and passed to GetSelectedConfigurationContext on refresh.
                                    this.ViewModel.ProjectAreaOfGC = String.Format("{0}{1}{2}", dialog.SelectedProjectArea.Provider, "$l$", dialog.SelectedConfiguration.GlobalCOnfigurationUri);
                                }
                                else
                                {
                                    this.ViewModel.IsGlobalConfigurationSelected = false;
                                    this.ViewModel.ProjectAreaOfGC = null;
                                }

                                this.ResetQualityAttributes();
                            }
                            catch (Exception exception)
                            {
                                ProjectData.SetProjectError(exception);
                                Cake.Engine.GenericLog.GetInstance().WriteException(exception);
                                ProjectData.ClearProjectError();
                            }
                            finally
                            {
                                System.Windows.Input.Mouse.OverrideCursor = null;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Window.GetWindow(this), DngConnectionWindowResources.SELECT_PROJECT_BEFORE_ITS_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                catch (Exception exception)
                {
                    ProjectData.SetProjectError(exception);
                    Cake.Engine.GenericLog.GetInstance().WriteException(exception);
                    ProjectData.ClearProjectError();
                }
                finally
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Updates the view model first, then the project's CurrentConfiguration. A non-null
        /// project must be a Dng.Project, or the cast throws.
        /// </summary>
        private void SetSelectedContextConfiguration(IProject selectedProject,
                                                     bool isGlobalConfigurationSelected,
                                                     Quarinor.Face.Dng.DNGConfiguration selectedConfiguration)
        {
            this.ViewModel.SelectedConfiguration = selectedConfiguration;
            this.ViewModel.IsGlobalConfigurationSelected = isGlobalConfigurationSelected;
            if (selectedProject != null)
            {
                ((Quarinor.Face.Dng.Project)selectedProject).CurrentConfiguration = selectedConfiguration;
            }
        }

        /// <summary>
        /// Parses the format built by GetQualityAttributesInfo: entries split on "%o%", then fields
        /// split on "~x~". Only entries with exactly three parts are used, so a name containing
        /// "~x~" is skipped. Unknown prefixes are ignored, and fields not named keep their values.
        /// For example, "QUARINOR_Quality_Date~x~Due~x~u1" sets QualityDateName to "Due" and
        /// QualityDateURI to "u1".
        /// </summary>
        private void RefreshQualityAttributes(string additionalParameters)
        {
            if (!String.IsNullOrWhiteSpace(additionalParameters))
            {
                string[] attributesWithPrefix = additionalParameters.Split(new String[] { "%o%" }, StringSplitOptions.None);
                if (attributesWithPrefix?.Length > 0)
                {
                    foreach (string attributeWithPrefix in attributesWithPrefix)
                    {
                        string[] attributeWithPrefixSplitted = attributeWithPrefix.Split(new String[] { "~x~" }, StringSplitOptions.None);
                        if (attributeWithPrefixSplitted?.Length == 3)
                        {
                            // The prefixes are compared case-sensitively and must match the ones
                            // written by GetQualityAttributesInfo; "QUARINOR_Quality_Name" fills the
                            // quality level name fields, not QualityName.
                            if (attributeWithPrefixSplitted[0].Equals("QUARINOR_Quality"))
                            {
                                this.ViewModel.QualityName = attributeWithPrefixSplitted[1];
                                this.ViewModel.QualityURI = attributeWithPrefixSplitted[2];
                            }

                            if (attributeWithPrefixSplitted[0].Equals("QUARINOR_Quality_Date"))
                            {
                                this.ViewModel.QualityDateName = attributeWithPrefixSplitted[1];
                                this.ViewModel.QualityDateURI = attributeWithPrefixSplitted[2];
                            }

                            if (attributeWithPrefixSplitted[0].Equals("QUARINOR_Quality_Summary"))
                            {
                                this.ViewModel.QualitySummaryName = attributeWithPrefixSplitted[1];
                                this.ViewModel.QualitySummaryURI = attributeWithPrefixSplitted[2];
                            }

                            if (attributeWithPrefixSplitted[0].Equals("QUARINOR_Quality_Name"))
                            {
                                this.ViewModel.QualityValueName = attributeWithPrefixSplitted[1];
                                this.ViewModel.QualityValueURI = attributeWithPrefixSplitted[2];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets every quality field to null, while the per-attribute cancel handlers use empty
        /// strings. Both serialize to nothing in GetQualityAttributesInfo.
        /// </summary>
        private void ResetQualityAttributes()
        {
            this.ViewModel.QualityName = null;
            this.ViewModel.QualityURI = null;
            this.ViewModel.QualityDateName = null;
            this.ViewModel.QualityDateURI = null;
            this.ViewModel.QualitySummaryName = null;
            this.ViewModel.QualitySummaryURI = null;
            this.ViewModel.QualityValueName = null;
            this.ViewModel.QualityValueURI = null;
        }

        /// <summary>
        /// Returns through the ref argument, overwriting the caller's value. DoRefresh passes the
        /// result to the Dng.Database constructor, and GetSelectedConnectionString_Internal stores
        /// it as AdditionalParameters.
        /// </summary>
        private void GetQualityAttributesInfo(ref string qualityAttributesInfo)
        {
            StringBuilder sbParameterInfo = new StringBuilder();

            // This builds the string that RefreshQualityAttributes parses: four entries always in
            // the order Quality, Quality_Name, Quality_Date, Quality_Summary, joined by "%o%" with
            // no trailing separator. An unset name or URI appends nothing, so an empty slot still
            // gives three parts, e.g. "QUARINOR_Quality~x~~x~".
            sbParameterInfo.Append("QUARINOR_Quality");
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualityName);
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualityURI);
            sbParameterInfo.Append("%o%");

            sbParameterInfo.Append("QUARINOR_Quality_Name");
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualityValueName);
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualityValueURI);
            sbParameterInfo.Append("%o%");

            sbParameterInfo.Append("QUARINOR_Quality_Date");
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualityDateName);
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualityDateURI);
            sbParameterInfo.Append("%o%");

            sbParameterInfo.Append("QUARINOR_Quality_Summary");
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualitySummaryName);
            sbParameterInfo.Append("~x~");
            sbParameterInfo.Append(this.ViewModel.QualitySummaryURI);

            qualityAttributesInfo = sbParameterInfo.ToString();
        }

        /// <summary>
        /// Routes each AttributeType to its handler; any other value does nothing. QualityLevelName
        /// maps to the QualityValue fields, matching the "QUARINOR_Quality_Name" entry.
        /// </summary>
        private void AttributeManagement(AttributeType type, bool cancel)
        {
            switch (type)
            {
                case AttributeType.Quality:
                    {
                        QualityAttribute(cancel);
                        break;
                    }
                case AttributeType.QualityDate:
                    {
                        QualityDateAttribute(cancel);
                        break;
                    }
                case AttributeType.QualityLevelName:
                    {
                        QualityLevelNameAttribute(cancel);
                        break;
                    }
                case AttributeType.QualitySummary:
                    {
                        QualitySummaryAttribute(cancel);
                        break;
                    }
            }
        }

        /// <summary>
        /// The selector opens preset to the current name. A null result (cancel, no project or an
        /// error) leaves the fields unchanged. The attribute's Name becomes the display name and
        /// its Code becomes the URI.
        /// </summary>
        private void QualityAttribute(bool cancel)
        {
            if (!cancel)
            {
                Dng.DngAttribute qualityAttribute = this.GetAttributeFromDialog(this.ViewModel.QualityName);
                if (qualityAttribute != null)
                {
                    this.ViewModel.QualityName = qualityAttribute.Name;
                    this.ViewModel.QualityURI = qualityAttribute.Code;
                }
            }
            else
            {
                this.ViewModel.QualityName = string.Empty;
                this.ViewModel.QualityURI = string.Empty;
            }
        }

        /// <summary>
        /// Same pattern for the quality level name, stored in the QualityValue fields.
        /// </summary>
        private void QualityLevelNameAttribute(bool cancel)
        {
            if (!cancel)
            {
                Dng.DngAttribute qualityAttribute = this.GetAttributeFromDialog(this.ViewModel.QualityValueName);
                if (qualityAttribute != null)
                {
                    this.ViewModel.QualityValueName = qualityAttribute.Name;
                    this.ViewModel.QualityValueURI = qualityAttribute.Code;
                }
            }
            else
            {
                this.ViewModel.QualityValueName = string.Empty;
                this.ViewModel.QualityValueURI = string.Empty;
            }
        }

        /// <summary>
        /// Same pattern for the quality date attribute.
        /// </summary>
        private void QualityDateAttribute(bool cancel)
        {
            if (!cancel)
            {
                Dng.DngAttribute qualityAttribute = this.GetAttributeFromDialog(this.ViewModel.QualityDateName);
                if (qualityAttribute != null)
                {
                    this.ViewModel.QualityDateName = qualityAttribute.Name;
                    this.ViewModel.QualityDateURI = qualityAttribute.Code;
                }
            }
            else
            {
                this.ViewModel.QualityDateName = string.Empty;
                this.ViewModel.QualityDateURI = string.Empty;
            }
        }

        /// <summary>
        /// Same pattern for the quality summary attribute.
        /// </summary>
        private void QualitySummaryAttribute(bool cancel)
        {
            if (!cancel)
            {
                Dng.DngAttribute qualityAttribute = this.GetAttributeFromDialog(this.ViewModel.QualitySummaryName);
                if (qualityAttribute != null)
                {
                    this.ViewModel.QualitySummaryName = qualityAttribute.Name;
                    this.ViewModel.QualitySummaryURI = qualityAttribute.Code;
                }
            }
            else
            {
                this.ViewModel.QualitySummaryName = string.Empty;
                this.ViewModel.QualitySummaryURI = string.Empty;
            }
        }

        /// <summary>
        /// Returns null without a selected project. Otherwise it lists the project's attributes by
        /// name and returns the one the user picks, or null on cancel. The wait cursor is cleared
        /// before the modal dialog so the user sees a normal pointer, and set again for the lookup.
        /// Exceptions are logged and also give null.
        /// </summary>
        private Dng.DngAttribute GetAttributeFromDialog(string selectedAttributeName)
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;

            Dng.DngAttribute qualityAttribute = null;

            if (this.ViewModel.SelectedProject != null)
            {
                try
                {
                    Dictionary<string, Dng.DngAttribute> attrs = ((Dng.Project)this.ViewModel.SelectedProject).GetAttributes(false);

                    GenericStringSelectorWindow dialog = new GenericStringSelectorWindow();
                    dialog.Owner = Window.GetWindow(this);
                    dialog.Init(new HashSet<string>(attrs.Keys), DngConnectionWindowResources.DialogAttribute, DngConnectionWindowResources.DialogAttributes, selectedAttributeName, false);
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    this.Cursor = null;
                    if (dialog.ShowDialog() == true)
                    {
                        this.Cursor = System.Windows.Input.Cursors.Wait;
                        if (!String.IsNullOrWhiteSpace(dialog.SelectedAttribute))
                        {
                            // The dictionary keys are the names shown in the dialog, so the lookup
                            // matches the text exactly.
                            attrs.TryGetValue(dialog.SelectedAttribute, out qualityAttribute);
                        }
                    }
                }
                catch (Exception exception)
                {
                    ProjectData.SetProjectError(exception);
                    Cake.Engine.GenericLog.GetInstance().WriteException(exception);
                    ProjectData.ClearProjectError();
                }
                finally
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }

            this.Cursor = null;
            return qualityAttribute;
        }

        /// <summary>
        /// Delegates to the shared extension, passing the banner images and NewConnectionSelected
        /// as the callback that receives the chosen row.
        /// </summary>
        private void SelectQualityDataBase()
        {
            bool result = false;
            QualityDatabaseConnectionExtensions.SelectQualityDataBase(this.BannerBackgroundImage, this.BannerImage, this.NewConnectionSelected, this, ref result);
        }

        /// <summary>
        /// A null row keeps the current quality database selection.
        /// </summary>
        private void NewConnectionSelected(Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow selectedRow)
        {
            if (selectedRow != null)
            {
                this.ViewModel.SelectedQualityDataBase = selectedRow;
            }
        }

        private void CancelArtifactTypeSelection()
        {
            this.ViewModel.SelectedArtifactTypeToIdentifyAsWorkproduct = null;
        }

        /// <summary>
        /// Does nothing without a selected project. Otherwise it loads the project's artifact
        /// types, wraps each ResourceShape for the selector and stores the chosen shape's title.
        /// Cancelling, or confirming with nothing chosen, clears any earlier value. A message is
        /// shown when the project has no artifact types.
        /// </summary>
        private void SelectArtifactTypeToIdentifyWorkproduct()
        {
            bool found = false;
            
            if (this.ViewModel.SelectedProject != null)
            {
                Dng.Project pr = (Dng.Project)this.ViewModel.SelectedProject;

                if (pr != null)
                {
                    pr.LoadArtifactTypeNames(false);

                    GenericObjectSelectorWindow dialog = new GenericObjectSelectorWindow();
                    dialog.Owner = Window.GetWindow(this);

                    List<GenericItem> wrappedResourceshapesList = new List<GenericItem>();
                    int i = 0;
                    if (pr.ArtifactTypesInformation != null && pr.ArtifactTypesInformation.Count > 0)
                    {
                        foreach (OSLC4Net.Core.Model.ResourceShape ai in pr.ArtifactTypesInformation)
                        {
                            // Each item's key is its running index as text ("0", "1", …), and its
                            // label is the shape title.
                            wrappedResourceshapesList.Add(new GenericItem(i.ToString(), ai?.GetTitle(), ai));
                            i++;
                        }
                        found = true;

                        dialog.Init(wrappedResourceshapesList, DngConnectionWindowResources.ArtifactType_singular, DngConnectionWindowResources.ArtifactType_plural, DngConnectionWindowResources.ArtifactType_singular, string.Empty, false);

                        // The selector returns the wrapped ResourceShape object, so it is cast
                        // back to read its title.
                        if ((dialog.ShowDialog() == true) && (dialog.SelectedAttribute != null))
                        {
                            this.ViewModel.SelectedArtifactTypeToIdentifyAsWorkproduct = ((OSLC4Net.Core.Model.ResourceShape)dialog.SelectedAttribute).GetTitle();
                        }
                        else
                        {
                            this.ViewModel.SelectedArtifactTypeToIdentifyAsWorkproduct = null;
                        }
                    }
                }

                if (found == false)
                {
                    MessageBox.Show(this, DngConnectionWindowResources.CANNOT_SHOW_ARTIFACTTYPES, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Refreshes the selected project only when the selection differs by reference from the
        /// last one refreshed, so clicking the same row again does nothing. With no selection, the
        /// null-conditional call is skipped and previousPrj stays null.
        /// </summary>
        private void ProjectsGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if ((previousPrj == null) || (previousPrj != ViewModel.SelectedProject))
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                this.ViewModel.SelectedProject?.Refresh();
                System.Windows.Input.Mouse.OverrideCursor = null;
                previousPrj = ViewModel.SelectedProject;
            }
        }
        #endregion Projects
    }
}
