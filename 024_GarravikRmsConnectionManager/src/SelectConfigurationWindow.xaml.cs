/*
 * Dialog that lets the user choose either a global or a local configuration, each shown in its own
 * SelectConfigurationUserControl. myModel.IsGlobalConfigurationChecked, switched by the two
 * checked commands, decides which control the public properties read from. Init must run before
 * the window is shown: it sets the commands and the title, and it passes Accept to both controls
 * as their double-click action. Accept checks the selection, maps a global choice through
 * dngProject, and sets DialogResult to close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.ConnectionFactory;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Quarinor.Face.Dng;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for SelectConfigurationWindow.xaml
    /// </summary>
    public partial class SelectConfigurationWindow : System.Windows.Window
    {
        private Quarinor.Face.Dng.Project dngProject;
        /// <summary>
        /// Holds the configuration returned by the mapping in Accept; stays default until a global
        /// choice is accepted.
        /// </summary>
        private DNGConfiguration acceptedGlobalConfiguration;

        public SelectConfigurationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With global checked, the mapped configuration stored by Accept wins over the control's
        /// current selection. Otherwise the local control's selection is returned.
        /// </summary>
        public DNGConfiguration SelectedConfiguration 
        {
            get 
            {
                DNGConfiguration selection = default(DNGConfiguration);
                if (this.myModel.IsGlobalConfigurationChecked)
                    selection = acceptedGlobalConfiguration != default(DNGConfiguration) ? acceptedGlobalConfiguration : ConfigSelector_Global.SelectedConfiguration;
                else
                    selection = ConfigSelector_Local.SelectedConfiguration;
                return selection; 
            }

        }
        /// <summary>
        /// Only the global control offers project areas, so the local case always returns null.
        /// </summary>
        public ProjectArea SelectedProjectArea
        {
            get
            {
                ProjectArea selection = default(ProjectArea);
                if (this.myModel.IsGlobalConfigurationChecked)
                    selection = ConfigSelector_Global.SelectedProjectArea;
                else
                    selection = null;
                return selection;
            }
        }

        public bool IsGlobalConfigurationSelected 
        {
            get { return this.myModel.IsGlobalConfigurationChecked; }         
        }

        public void Init(
            string projectName, 
            List<DNGConfiguration> globalConfigurations, 
            List<DNGConfiguration> localConfigurations,
            string selectedConfigurationContextUri,
            bool isGlobalConfigurationSelected,
            List<ProjectArea> projectAreasGC,
            Quarinor.Face.Dng.Project dngProject)
        {
            this.dngProject = dngProject;
            // Once loaded, focus moves to the next element so keyboard input starts inside the
            // window. Each Init call adds another handler.
            this.Loaded += (object a, RoutedEventArgs e) => { this.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next)); };

            myModel.IsGlobalConfigurationChecked = isGlobalConfigurationSelected;

            // The commands only set the flag; the properties and Accept read it later.
            myModel.GlobalConfigurationCheckedCommand = new DelegateCommand<object>(obj => { GlobalConfigurationChanged(true); });
            myModel.LocalConfigurationCheckedCommand = new DelegateCommand<object>(obj => { GlobalConfigurationChanged(false); });
            myModel.AcceptCommand = new DelegateCommand<object>(obj => { Accept(); });
            myModel.CancelCommand = new DelegateCommand<object>(obj => { Cancel(); });

            // The title is the resource format string with the project name filled in, formatted
            // with the shared StringFormatter.
            myModel.WindowTitle = string.Format(StringFormatter.GetInstance(), DngConnectionWindowResources.SelectContextConfigurationWindow_Title, projectName);

            // Both controls get the same context URI to preselect from. Only the global one gets
            // the project areas and the project, and it shows the area selector because its flag
            // is true.
            ConfigSelector_Global.Init(globalConfigurations, true, new System.Action(Accept), selectedConfigurationContextUri, projectAreasGC, dngProject);
            ConfigSelector_Local.Init(localConfigurations, false, new System.Action(Accept), selectedConfigurationContextUri);

        }

        private void GlobalConfigurationChanged(bool isGlobalConfiguration)
        {
            myModel.IsGlobalConfigurationChecked = isGlobalConfiguration;
        }

        private void Accept()
        {
            if (IsValid())
            {
                // IsValid has already passed, so this branch runs when global is checked. The
                // local branch below tests IsLocalConfigurationChecked, a separate model flag, and
                // closes the dialog only when that flag is set.
                if (myModel.IsGlobalConfigurationChecked && ConfigSelector_Global.IsConfigurationSelected)
                {
                    if (ConfigSelector_Global.SelectedConfiguration != default(DNGConfiguration))
                    {
                        var selectedConfiguration = ConfigSelector_Global.SelectedConfiguration;
                        // Passed by ref, so this call may replace the local copy with another
                        // configuration; that replacement is kept in acceptedGlobalConfiguration, so
                        // SelectedConfiguration returns it. A false result means
                        // the global configuration has no matching local configuration, and a
                        // warning is shown.
                        if (dngProject.GetTheRightConfigurationForThisGC(ref selectedConfiguration))
                        {
                            acceptedGlobalConfiguration = selectedConfiguration;
                            // Setting DialogResult on a window shown with ShowDialog closes it and
                            // returns this value.
                            DialogResult = true;
                            return;
                        }
                        else
                        {
                            MessageBox.Show(GetWindow(this), DngConnectionWindowResources.LOCA_CONFIGURATION_NF_AT_GLOBAL_CONFIGURATION, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                }
                else if (myModel.IsLocalConfigurationChecked && ConfigSelector_Local.IsConfigurationSelected)
                {
                    DialogResult = true;
                    return;
                }

            }
            else
            {
                MessageBox.Show(GetWindow(this), DngConnectionWindowResources.AT_LEAST_A_CONFIGURATION_MUST_BE_SELECTED, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool IsValid()
        {
            // && binds tighter than ||, so this reads as (global checked and global has a
            // selection) or (global unchecked and local has a selection).
            return myModel.IsGlobalConfigurationChecked && ConfigSelector_Global.IsConfigurationSelected || !myModel.IsGlobalConfigurationChecked && ConfigSelector_Local.IsConfigurationSelected;
        }

        private void Cancel()
        {
            // Leaves acceptedGlobalConfiguration unchanged, but the caller sees false.
            DialogResult = false;
        }
    }

    
}
