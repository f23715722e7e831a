using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17.OwlOntologySettings
{
    /// <summary>
    /// The settings of an OWL/Turtle ontology's indexing, asked by the main window: the
    /// ontology files chosen, whether they are read through the OWL API (all as one model) and whether each is kept as
    /// a domain artifact. OK closes it with true.
    /// </summary>
    public class WpfOwlOntology : Window
    {
        private readonly ObservableCollection<string> paths = new ObservableCollection<string>();
        private readonly CheckBox useOwlApiCheckBox = new CheckBox { Content = "Use the OWL API", Margin = new Thickness(5) };
        private readonly CheckBox domainArtifactCheckBox = new CheckBox { Content = "Save as domain artifact", Margin = new Thickness(5) };

        public WpfOwlOntology()
        {
            Title = "OWL ontology";
            Width = 500;
            Height = 350;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            ListBox pathsListBox = new ListBox { ItemsSource = paths, Margin = new Thickness(5) };
            Button addButton = new Button { Content = "Add files...", Width = 90, Margin = new Thickness(5) };
            addButton.Click += (sender, e) => AddFiles();
            Button removeButton = new Button { Content = "Remove", Width = 90, Margin = new Thickness(5) };
            removeButton.Click += (sender, e) =>
            {
                if (pathsListBox.SelectedItem is string selected)
                {
                    paths.Remove(selected);
                }
            };
            Button okButton = new Button { Content = "OK", Width = 80, Margin = new Thickness(5), IsDefault = true };
            okButton.Click += (sender, e) => DialogResult = true;
            Button cancelButton = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(5), IsCancel = true };

            StackPanel fileButtons = new StackPanel { Orientation = Orientation.Horizontal };
            fileButtons.Children.Add(addButton);
            fileButtons.Children.Add(removeButton);
            StackPanel dialogButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            dialogButtons.Children.Add(okButton);
            dialogButtons.Children.Add(cancelButton);

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(fileButtons, Dock.Top);
            DockPanel.SetDock(dialogButtons, Dock.Bottom);
            DockPanel.SetDock(domainArtifactCheckBox, Dock.Bottom);
            DockPanel.SetDock(useOwlApiCheckBox, Dock.Bottom);
            panel.Children.Add(fileButtons);
            panel.Children.Add(dialogButtons);
            panel.Children.Add(domainArtifactCheckBox);
            panel.Children.Add(useOwlApiCheckBox);
            panel.Children.Add(pathsListBox);
            Content = panel;
        }

        public void Init()
        {
            paths.Clear();
            useOwlApiCheckBox.IsChecked = false;
            domainArtifactCheckBox.IsChecked = false;
        }

        /// <summary>
        /// The ontology files chosen, in their order.
        /// </summary>
        public List<string> SelectedPaths
        {
            get { return paths.ToList(); }
        }

        public bool UseOwlApi
        {
            get { return useOwlApiCheckBox.IsChecked == true; }
        }

        public bool DomainArtifactSave
        {
            get { return domainArtifactCheckBox.IsChecked == true; }
        }

        private void AddFiles()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "Ontologies (*.owl;*.ttl;*.rdf)|*.owl;*.ttl;*.rdf|All files (*.*)|*.*"
            };
            if (dialog.ShowDialog(this) == true)
            {
                foreach (string fileName in dialog.FileNames.Where(f => !paths.Contains(f)))
                {
                    paths.Add(fileName);
                }
            }
        }
    }
}
