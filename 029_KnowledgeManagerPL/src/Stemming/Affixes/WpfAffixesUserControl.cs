using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// The affixes (the main window's terminology tab) in WPF: the affix text and type filters above 029's affixes grid
    /// over the data store (Enter or Look up filters, the grid's Refresh clears the filters); a double click edits the
    /// affix in the affix editor.
    /// </summary>
    public class WpfAffixesUserControl : UserControl
    {
        private readonly AffixesDatagrid affixesDatagrid;
        private readonly TextBox affixTextBox = new TextBox { MinWidth = 160, Margin = new Thickness(4) };
        private readonly ComboBox affixTypeComboBox = new ComboBox { MinWidth = 120, Margin = new Thickness(4), DisplayMemberPath = "Name", SelectedValuePath = "ID" };
        private DataStore dataStore;

        public WpfAffixesUserControl()
        {
            affixesDatagrid = new AffixesDatagrid();
            Button lookUpButton = new Button { Content = "Look up", Margin = new Thickness(4) };
            StackPanel filters = new StackPanel { Orientation = Orientation.Horizontal };
            filters.Children.Add(new TextBlock { Text = "Affix", Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center });
            filters.Children.Add(affixTextBox);
            filters.Children.Add(new TextBlock { Text = "Type", Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center });
            filters.Children.Add(affixTypeComboBox);
            filters.Children.Add(lookUpButton);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(filters, Dock.Top);
            panel.Children.Add(filters);
            panel.Children.Add(affixesDatagrid);
            Content = panel;

            lookUpButton.Click += (sender, e) => Search();
            affixTextBox.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    Search();
                }
            };
            affixesDatagrid.Refresh.Click += (sender, e) =>
            {
                affixTextBox.Text = string.Empty;
                affixTypeComboBox.SelectedIndex = -1;
                Search();
            };
            affixesDatagrid.AffixesDatagridWPF.MouseDoubleClick += (sender, e) => EditSelectedAffix();
        }

        /// <param name="dataStore">The data store whose affixes are listed.</param>
        /// <param name="showSplitter">Whether the grid's splitter is shown.</param>
        public bool Init(DataStore dataStore, bool showSplitter)
        {
            this.dataStore = dataStore;
            if (affixesDatagrid.AnimatedSplitter != null)
            {
                affixesDatagrid.AnimatedSplitter.Visibility = showSplitter ? Visibility.Visible : Visibility.Collapsed;
            }
            if (dataStore != null)
            {
                affixTypeComboBox.ItemsSource = dataStore.Affixes.GetAffixesTypesForComboBox().DefaultView;
            }
            return affixesDatagrid.InitForAffixes(dataStore);
        }

        private void Search()
        {
            affixesDatagrid.ApplyFilters(affixTextBox.Text, affixTypeComboBox.SelectedValue as string);
        }

        /// <summary>
        /// The affix editor over the selected affix; the grid shows the edit once it is accepted.
        /// </summary>
        private void EditSelectedAffix()
        {
            if (affixesDatagrid.AffixesDatagridWPF.SelectedItem is Cake.Engine.Affix affix)
            {
                using (Affix editor = new Affix())
                {
                    if (editor.Init(dataStore, affix, false) && editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        affixesDatagrid.AffixesView.Refresh();
                    }
                }
            }
        }
    }
}
