/*
 * Shows the block configurations of a ReqIF project and lets the user edit each one, replace them
 * all with a single default mapping, or leave with OK, Back or Cancel. Init must run after
 * construction and before the window is shown. It sets the banner and icon, builds the block list
 * from the project's saved configuration or else from its block names, and binds the view model
 * commands to the private handlers. Configuring a row opens SingleBlockWindow modally and writes
 * the chosen columns back into that row. The caller reads the outcome from DialogResult,
 * IsCancelledToGoBack and ViewModel.BlockConfigurations.
 */
namespace Garravik.RmsConnectionManager
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    
    using Cake.Engine;
    using Cake.Utilities.Utilities;
    using Quarinor.Face;
    using Quarinor.Face.Configs;
    using Quarinor.Face.Reqif;

    using System.ComponentModel;

    using Privara.Windows.MVVM.Commands;

    /// <summary>
    /// Interaction logic for BlocksOverviewWindow.xaml
    /// </summary>
    public partial class BlocksOverviewWindow : Window
    {
        /// <summary>
        /// The banner images and icon are kept so that OnConfigure can hand the same branding to
        /// each SingleBlockWindow it opens.
        /// </summary>
        private Image _bannerImage;

        private Image _bannerLogo;

        private Icon _icon;

        private IProject _project;

        /// <summary>
        /// Only the values of this map are used; OnConfigure flattens all of its lists into one
        /// list of column names.
        /// </summary>
        private SortedDictionary<string, List<string>> _availableColumnsForProject;

        /// <summary>
        /// Only GoBack sets this flag, and nothing here resets it.
        /// </summary>
        private bool _IsCancelledToGoBack;

        public bool IsCancelledToGoBack
        {
            get
            {
                return _IsCancelledToGoBack;
            }
            set
            {
                _IsCancelledToGoBack = value;
            }
        }

        /// <summary>
        /// Both banner properties forward straight to the banner control in the XAML, so they have
        /// no storage of their own.
        /// </summary>
        public System.Windows.Media.ImageSource BannerImage
        {
            get
            {
                return this.quarinorBanner.corporativeBanner.BannerImage;
            }
            set
            {
                this.quarinorBanner.corporativeBanner.BannerImage = value;
            }
        }

        public System.Windows.Media.ImageSource BannerBackgroundImage
        {
            get
            {
                return this.quarinorBanner.corporativeBanner.BannerBackGroundImage;
            }
            set
            {
                this.quarinorBanner.corporativeBanner.BannerBackGroundImage = value;
            }
        }

        public BlocksOverviewWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both banner images must be non-null Bitmaps, because they are cast and changed before
        /// any check; the icon is optional.
        /// </summary>
        public void Init(RequirementManagementSystem rms, IProject project, Image bannerImage, Image bannerLogo, Icon icon, bool isEdition)
        {
            this._bannerImage = bannerImage;
            this._bannerLogo = bannerLogo;
            this._icon = icon;
            this._project = project;

            // MakeTransparent alters the caller's bitmap in place, and the same happens to
            // bannerImage below.
            System.Drawing.Bitmap quarinorReqifLogoImageSource = (System.Drawing.Bitmap)bannerLogo;
            quarinorReqifLogoImageSource.MakeTransparent();

            this.BannerImage = IconConverters.BitmapToImageSource(quarinorReqifLogoImageSource);

            quarinorReqifLogoImageSource = (System.Drawing.Bitmap)bannerImage;
            quarinorReqifLogoImageSource.MakeTransparent();

            this.BannerBackgroundImage = IconConverters.BitmapToImageSource(quarinorReqifLogoImageSource);

            if (icon != null)
            {
                this.Icon = IconConverters.ToImageSource(icon);
            }

            // The unconditional cast means Init only accepts a ReqIF project; any other IProject
            // throws InvalidCastException here.
            var configuration = ((Quarinor.Face.Reqif.Project)project).LoadConfiguration();
            List<BlockConfiguration> blockConfigurations;

            // als blockconfiguratie aanwezig, dan deze van het project gebruiken
            if (configuration != null && configuration.BlockConfigurations != null && configuration.BlockConfigurations.Count() > 0)
            {
                // A saved configuration with at least one entry wins, and every entry in it is
                // marked configured; an empty saved list falls through to the project's blocks.
                blockConfigurations = configuration.BlockConfigurations;
                foreach (BlockConfiguration blockConfiguration in blockConfigurations)
                {
                    blockConfiguration.HasBeenConfigured = true;
                }
            }
            else
            {
                // lege blockconfiguratie aanmaken met de blocknamen uit het project
                blockConfigurations = new List<BlockConfiguration>();

                // A project with no blocks produces an empty list rather than null, so the view
                // model always gets a list.
                if (project.Blocks != null && project.Blocks.Count() > 0)
                {
                    foreach (var block in project.Blocks)
                    {
                        BlockConfiguration blockConfiguration = new BlockConfiguration();
                        blockConfiguration.BlockName = block.Name;

                        blockConfigurations.Add(blockConfiguration);
                    }
                }
            }

            // Edit mode changes the title and the accept button text and hides Back, since there
            // is no earlier wizard step to return to.
            if (isEdition)
            {
                this.ViewModel.WindowTitle = ExcelConfigurationEditionWindowResources.Window_Title_ReqIF;
                this.ViewModel.CreateButtonText = ExcelConfigurationEditionWindowResources.SaveButton_Content;
            }
            else
            {
                this.ViewModel.WindowTitle = ExcelWizardStep2WindowResources.Window_Title_ReqIF;
                this.ViewModel.CreateButtonText = ExcelWizardStep6WindowResources.CreateButton_Content;
            }
            this.ViewModel.BackButtonVisible = !isEdition;
            this.ViewModel.ProjectName = project.Name;
            this.ViewModel.Rms = rms;
            // The label is formatted first with the system-specific word for blocks, and " {0}" is
            // appended afterwards, so that the placeholder survives for ItemsSummary to fill with
            // the count.
            this.ItemsSummary.DisplayFormat = string.Format(Cake.Utilities.StringFormatter.GetInstance(), Garravik.RmsConnectionManager.My.Resources.Resources.BlocksNumberLabel, Quarinor.Bll.RequirementManagementSystemResources.Blocks(this.ViewModel.Rms)) + " {0}";
            this.ViewModel.BlockConfigurations = blockConfigurations;
            // Only GARRAVIK shows the default-configuration button; the XAML binds its Visibility to
            // this flag.
            this.ViewModel.CanCreateDefaultConfiguration = rms == RequirementManagementSystem.GARRAVIK;

            if (project is Quarinor.Face.Reqif.Project)
            {
                _availableColumnsForProject = ((Quarinor.Face.Reqif.Project)project).AvailableColumns;
            }
            // With this fallback, the flattening in OnConfigure always runs on an empty map rather
            // than on null.
            if (_availableColumnsForProject == null)
            {
                _availableColumnsForProject = new SortedDictionary<string, List<string>>();
            }

            // Applications actions in de ViewModel
            this.ViewModel.ConfigureRowCommand 
                = new DelegateCommand<object>(o => this.OnConfigure(o));
            this.ViewModel.CancelCommand 
                = new DelegateCommand<object>(o => Cancel());
            this.ViewModel.OKCommand 
                = new DelegateCommand<object>(o => AcceptSettings());
            this.ViewModel.BackCommand 
                = new DelegateCommand<object>(o => GoBack());
            this.ViewModel.CreateDefaultConfigurationCommand 
                = new DelegateCommand<object>(o => CreateDefaultConfiguration());
        }

        /// <summary>
        /// True only when a project is set and it is a ReqIF project; SingleBlockWindow is told
        /// which case applies.
        /// </summary>
        private bool IsReqif()
        {
            return this._project != null && this._project is Quarinor.Face.Reqif.Project;
        }

        /// <summary>
        /// The command parameter is the clicked row; null or any other type is ignored.
        /// </summary>
        private void OnConfigure(object o)
        {
            if (o != null
                && o is BlockConfiguration)
            {
                // De settings van de configuratie openen in een apart scherm
                var blockConfig = (BlockConfiguration)o;
                // This merges the column lists of every entry and drops repeats, so
                // {"A":["x","y"],"B":["y","z"]} gives x, y, z.
                var synonyms = this._availableColumnsForProject.SelectMany(t => t.Value).Distinct().ToList();
                var block = new SingleBlockWindow();

                block.Init(this._bannerImage, this._bannerLogo, this._icon, blockConfig, synonyms, IsReqif());
                // Setting the owner keeps the dialog centred on and modal to this window.
                block.Owner = this;

                var dialogResult = block.ShowDialog();

                // Only an explicit OK changes the row; if the dialog is closed or cancelled, the
                // configuration is left exactly as it was.
                if (dialogResult.HasValue && dialogResult.Value == true)
                {
                    blockConfig.HasBeenConfigured = true;
                    // Each chosen column text is used as both the id and the name of its IdName.
                    blockConfig.CodeColumn = new IdName(block.ViewModel.Code, block.ViewModel.Code);
                    blockConfig.TitleColumn = new IdName(block.ViewModel.Title, block.ViewModel.Title);
                    blockConfig.DescriptionColumn = new IdName(block.ViewModel.Description, block.ViewModel.Description);
                    blockConfig.AuthorColumn = new IdName(block.ViewModel.Author, block.ViewModel.Author);
                    blockConfig.CreationDateColumn = new IdName(block.ViewModel.CreationDate, block.ViewModel.CreationDate);
                    blockConfig.ModificationDateColumn = new IdName(block.ViewModel.ModificationDate, block.ViewModel.ModificationDate);
                }
            }
        }

        /// <summary>
        /// Setting DialogResult is only allowed on a window opened with ShowDialog, so this window
        /// must be shown modally.
        /// </summary>
        private void AcceptSettings()
        {
            // Het scherm afsluiten met OK, resultaat in de ViewModel.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Replaces every block configuration with a single entry that maps the fields to fixed
        /// ReqIF attributes, then closes at once as if OK were pressed.
        /// </summary>
        private void CreateDefaultConfiguration()
        {
            if (this.ViewModel.BlockConfigurations == null)
            {
                this.ViewModel.BlockConfigurations = new List<BlockConfiguration>();
            }
            else
            {
                // The existing list is emptied in place rather than replaced, so any other holder
                // of that list sees it empty too.
                this.ViewModel.BlockConfigurations.Clear();
            }

            BlockConfiguration newConfiguration = new BlockConfiguration();
            newConfiguration.BlockName = "Default Configuration";
            newConfiguration.CodeColumn = new IdName("ReqIF.ForeignID", "ReqIF.ForeignID");
            newConfiguration.AuthorColumn = new IdName("ReqIF.ForeignCreatedBy", "ReqIF.ForeignCreatedBy");
            newConfiguration.CreationDateColumn = new IdName("ReqIF.ForeignCreatedOn", "ReqIF.ForeignCreatedOn");
            newConfiguration.ModificationDateColumn = new IdName("ReqIF.ForeignModifiedOn", "ReqIF.ForeignModifiedOn");
            newConfiguration.TitleColumn = new IdName("ReqIF.ChapterName", "ReqIF.ChapterName");
            newConfiguration.DescriptionColumn = new IdName("ReqIF.Text", "ReqIF.Text");
            this.ViewModel.BlockConfigurations.Add(newConfiguration);

            // The user gets no further chance to review or cancel once the default has been built.
            this.AcceptSettings();
        }

        /// <summary>
        /// Back also yields a false DialogResult, so the caller must check IsCancelledToGoBack to
        /// tell it apart from Cancel.
        /// </summary>
        private void GoBack()
        {
            // Het scherm afsluiten met back.
            this.DialogResult = false;
            IsCancelledToGoBack = true;
            this.Close();
        }

        /// <summary>
        /// The user is asked to confirm before leaving; the method returns false when the window
        /// closed and true when the user chose to stay.
        /// </summary>
        private bool Cancel()
        {
            var result = MessageBox.Show(this, Garravik.RmsConnectionManager.My.Resources.Resources.EQA_WORKBOOK_CONFIGURATION_QUESTION, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                this.DialogResult = false;
                this.Close();
                return false;
            }

            // Answering No leaves the window open and every configuration unchanged.
            return true;
        }
    }
}
