using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;

namespace KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue.MetasGrid
{
    /// <summary>
    /// The metaproperties of the artifacts chosen in the artifacts grid: one tab per artifact (named as the
    /// artifact), each holding the metaproperty grid over that artifact's metaproperties, as indexing shows
    /// them (no context menu).
    /// </summary>
    public class MetapropertiesWindowGridWindow : Window
    {
        private readonly TabControl artifactsTabControl = new TabControl { Margin = new Thickness(5) };

        public MetapropertiesWindowGridWindow()
        {
            Title = WindowExtension.GetCurrentExeTitle();
            Icon = WindowExtension.GetCurrentExeIconForWPF();
            Width = 800;
            Height = 500;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button closeButton = new Button { Content = "Close", IsCancel = true, MinWidth = 75, Margin = new Thickness(5) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(closeButton);

            DockPanel content = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            content.Children.Add(buttons);
            content.Children.Add(artifactsTabControl);
            Content = content;
        }

        /// <summary>
        /// Shows the metaproperties of the artifacts (none when the list is null or empty). False when a grid
        /// could not be filled.
        /// </summary>
        public bool Init(DataStore dataStore, List<Artifact> artifacts)
        {
            bool result = true;
            artifactsTabControl.Items.Clear();
            if (artifacts == null)
            {
                return result;
            }

            foreach (Artifact artifact in artifacts)
            {
                MetapropertiesDataGrid metapropertiesDataGrid = new MetapropertiesDataGrid();
                result &= metapropertiesDataGrid.Init(dataStore, artifact.MetaProperties ?? new List<Meta>(), false);
                artifactsTabControl.Items.Add(new TabItem { Header = artifact.Name, Content = metapropertiesDataGrid });
            }
            return result;
        }
    }
}
