using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.IMOLAAttributesManagement
{
    /// <summary>
    /// The attributes the IMOLA terms may have: their names and types, kept in the user's attributes file
    /// (KnowledgeManager\IMOLA\Attributes.txt under the local application data: one attribute a line, name and type
    /// tab separated); rows are added, edited and deleted in the grid, and OK saves them.
    /// </summary>
    public class AttributesManagementWindow : Window
    {
        public class AttributeDefinition
        {
            public string Name { get; set; }

            public string Type { get; set; }
        }

        private readonly ObservableCollection<AttributeDefinition> attributes = new ObservableCollection<AttributeDefinition>();

        public AttributesManagementWindow()
        {
            Title = RibbonMenuResources.ATTRIBUTESMANAGEMENT;
            Width = 480;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// The user's attributes file.
        /// </summary>
        public static string AttributesFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KnowledgeManager", "IMOLA", "Attributes.txt");
            }
        }

        public void Init()
        {
            attributes.Clear();
            if (File.Exists(AttributesFile))
            {
                foreach (string[] cells in File.ReadAllLines(AttributesFile).Where(line => line.Trim().Length > 0).Select(line => line.Split('\t')))
                {
                    attributes.Add(new AttributeDefinition { Name = cells[0].Trim(), Type = cells.Length > 1 ? cells[1].Trim() : string.Empty });
                }
            }

            DataGrid grid = new DataGrid { ItemsSource = attributes, AutoGenerateColumns = false, CanUserAddRows = true, CanUserDeleteRows = true };
            grid.Columns.Add(new DataGridTextColumn { Header = DatagridResources.AttributeNameColumn, Binding = new System.Windows.Data.Binding("Name") });
            grid.Columns.Add(new DataGridTextColumn { Header = DatagridResources.AttributeTypeColumn, Binding = new System.Windows.Data.Binding("Type") });
            Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true };
            ok.Click += (sender, e) =>
            {
                grid.CommitEdit(DataGridEditingUnit.Row, true);
                Save();
                DialogResult = true;
            };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", MinWidth = 75, IsCancel = true, Margin = new Thickness(4, 0, 0, 0) });
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            Content = panel;
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AttributesFile));
            File.WriteAllLines(AttributesFile, attributes.Where(a => !string.IsNullOrWhiteSpace(a.Name))
                .Select(a => a.Name.Trim() + "\t" + (a.Type ?? string.Empty).Trim()));
        }
    }
}
