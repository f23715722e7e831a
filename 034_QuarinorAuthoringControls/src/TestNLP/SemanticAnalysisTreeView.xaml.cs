/*
 * Code-behind for a user control that lists SyntaxAnalysisComposite items in a tree view and
 * toggles two detail rows. SetItemSource binds a collection and hides both rows. A later selection
 * shows the token row for a SyntaxInputInfo item or the pattern row for an AppliedPattern item.
 * The refresh menu item passes its click on to subscribers of OnRefreshMenuItemClicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Indexer;

namespace Quarinor.Authoring.Controls.TestNLP
{
    /// <summary>
    /// Interaction logic for SemanticAnalysisTreeView.xaml
    /// </summary>
    public partial class SemanticAnalysisTreeView : UserControl
    {
        public SemanticAnalysisTreeView()
        {
            InitializeComponent();

            // The handler is registered on the tree itself, so the routed Expanded event of any
            // nested TreeViewItem reaches TreeViewItemExpanded.
            this.semanticAnalisysTreeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(this.TreeViewItemExpanded));
        }

        public void SetItemSource(System.Collections.ObjectModel.ObservableCollection<Cake.DomainReuser.BLL.SyntaxAnalysisComposite> inputSource)
        {
            semanticAnalisysTreeView.ItemsSource = inputSource;
            // A new source resets both detail rows to hidden until an item is selected.
            TokenRowDefinition.Visible = false;
            PatternRowDefinition.Visible = false;
        }

        private void TreeViewItemExpanded(object sender, RoutedEventArgs e)
        {

        }

        private static void SetBusyState(bool busy)
        {
        }

        private void semanticAnalisysTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (sender != null && sender is TreeView)
            {
                if (((TreeView)sender).SelectedItem != null && ((TreeView)sender).SelectedItem is SyntaxAnalysisComposite)
                {
                    SyntaxAnalysisComposite selectedItem = (SyntaxAnalysisComposite)((TreeView)sender).SelectedItem;
                    if (selectedItem != null && selectedItem != null)
                    {
                        // The types are compared exactly, so subclasses of SyntaxInputInfo or
                        // AppliedPattern do not match. Any other selected type leaves both rows as
                        // they were.
                        if (selectedItem.GetType() == typeof(SyntaxInputInfo))
                        {
                            this.TokenRowDefinition.Visible = true;
                            this.PatternRowDefinition.Visible = false;
                        }
                        else if (selectedItem.GetType() == typeof(AppliedPattern))
                        {
                            this.PatternRowDefinition.Visible = true;
                            this.TokenRowDefinition.Visible = false;
                        }
                    }
                }
                else if (((TreeView)sender).SelectedItem != null && ((TreeView)sender).SelectedItem.GetType() == typeof(SyntaxAnalysisComposite))
                {
                    SyntaxAnalysisComposite selectedItem = (SyntaxAnalysisComposite)((TreeView)sender).SelectedItem;
                }
            }
        }


        public event EventHandler OnRefreshMenuItemClicked;

        private void RefreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers the event field is null, so this check prevents a
            // NullReferenceException on click.
            if (this.OnRefreshMenuItemClicked != null)
            {
                this.OnRefreshMenuItemClicked(this, EventArgs.Empty);
            }
        }
    }
}
