/*
 * Shows a list of DNG configurations and, for global ones, a project-area combo box whose choice
 * reloads that list. Init fills the list, preselects a configuration, builds the area names and
 * wires the double-click action. All selection state lives in myModel, and the read-only
 * properties pass it to the hosting window. The combo box handler depends on projectAreasByName
 * and dngProject, which Init sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Quarinor.Face.Dng;
using DevExpress.Xpf.Grid;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Interaction logic for SelectConfigurationUserControl.xaml
    /// </summary>
    public partial class SelectConfigurationUserControl : UserControl
    {
        private Quarinor.Face.Dng.Project dngProject;
        private Dictionary<string, ProjectArea> projectAreasByName;

        public SelectConfigurationUserControl()
        {
            InitializeComponent();
        }

        public DNGConfiguration SelectedConfiguration { get { return myModel.SelectedConfiguration; } }
        public ProjectArea SelectedProjectArea { get { return myModel.SelectedProjectArea; } }
        /// <summary>
        /// default(DNGConfiguration) is the model's "nothing selected" value, so this is false
        /// until a configuration is assigned.
        /// </summary>
        public bool IsConfigurationSelected { get { return myModel.SelectedConfiguration != default(DNGConfiguration); } }

        public void Init(List<DNGConfiguration> configurations, bool areGlobalConfigurations, Action doubleClickCommand, 
            string selectedConfigurationContextUri, List<ProjectArea> projectAreasGC = null, Quarinor.Face.Dng.Project dngProject = null)
        {
            this.myModel.IsGlobalConfigurationSelected = areGlobalConfigurations;
            this.ProjectAreaSelector.Visibility = (this.myModel.IsGlobalConfigurationSelected ? Visibility.Visible : Visibility.Collapsed);

            // With a null list, configurations?.Count is null and the comparison is false, so a
            // null or empty list leaves the model untouched.
            if (configurations?.Count > 0)
            {
                myModel.ConfigurationView = configurations;
                // Matching ignores case: with URIs "A" and "B" and context "b", B is selected;
                // with no match, the first configuration is selected.
                myModel.SelectedConfiguration =
                    configurations.Where(config => string.Compare(config.ConfigurationUri, selectedConfigurationContextUri, true) == 0)
                    .Select(config => config)
                    .FirstOrDefault()
                    ?? configurations.FirstOrDefault();
            }

            if ((projectAreasGC != null) && (projectAreasGC.Count > 0))
            {
                // Index 0 is a placeholder with no entry in projectAreasByName, so choosing it
                // clears the grid in the selection handler. Areas without a title are not listed.
                var projectAreaNames = new List<string> { "[Select a project area]" };
                projectAreasByName = new Dictionary<string, ProjectArea>();
                foreach (var pag in projectAreasGC)
                {
                    // Each title goes into the list, repeats included. Titles are also the
                    // dictionary keys; only the first project area with a given title is kept, and
                    // areas without a title are not indexed.
                    var title = pag.ServiceProvider?.GetTitle();
                    if (title != null)
                    {
                        projectAreaNames.Add(title);
                        if (!projectAreasByName.ContainsKey(title))
                            projectAreasByName.Add(title, pag);
                    }
                }
                projectAreaComboBox.ItemsSource = projectAreaNames;
                // Going from no selection to index 0 raises SelectionChanged with the placeholder,
                // so the handler sets ConfigurationView and SelectedProjectArea to null until a
                // real area is picked.
                projectAreaComboBox.SelectedIndex = 0;
                // The project is stored only when areas are supplied; the handler calls it through
                // ?., so a null project yields a null list.
                this.dngProject = dngProject;
            }

            if (doubleClickCommand != null)
            {
                // Only a non-null action replaces OkCommand; otherwise the model keeps its current
                // command.
                myModel.OkCommand = new DelegateCommand<object>(obj => { doubleClickCommand(); });
            }
            
        }

        private void projectAreaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ProjectArea val = null;
            // The chosen item is the title string, which is looked up in projectAreasByName; a
            // failed lookup leaves val null.
            if ((e != null) && (e.AddedItems != null) &&
                (projectAreasByName.TryGetValue(e.AddedItems[0]?.ToString(), out val)))
            {
                    // The list is replaced by the chosen area's global configurations from the
                    // stored project, with null as the second argument.
                    myModel.ConfigurationView = dngProject?.GetGlobalConfigurations(val, null);
            }
            else
            {
                myModel.ConfigurationView = null;
            }
            // Runs on both paths, so the placeholder or an unknown title sets the selected area to
            // null.
            myModel.SelectedProjectArea = val;
        }

    }


   

}
