// Stand-in for Fluent.RibbonTabItem: a ribbon tab showing its Groups side by side (a tab's content in XAML is its groups).
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Fluent
{
    [ContentProperty("Groups")]
    public class RibbonTabItem : TabItem
    {
        private readonly ObservableCollection<RibbonGroupBox> groups = new ObservableCollection<RibbonGroupBox>();
        /// <summary>
        /// A plain horizontal StackPanel: groups never shrink or collapse on a narrow tab, as they
        /// do in Fluent.Ribbon.
        /// </summary>
        private readonly StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };

        public RibbonTabItem()
        {
            Content = panel;
            groups.CollectionChanged += OnGroupsChanged;
        }

        public ObservableCollection<RibbonGroupBox> Groups
        {
            get { return groups; }
        }

        private void OnGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
                panel.Children.Clear();
            if (e.OldItems != null)
                foreach (RibbonGroupBox group in e.OldItems)
                    panel.Children.Remove(group);
            if (e.NewItems != null)
                foreach (RibbonGroupBox group in e.NewItems)
                    panel.Children.Add(group);
        }
    }
}
