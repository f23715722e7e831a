using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cake.Engine;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Core.Enums;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.WhyIsNotMatching
{
    /// <summary>
    /// Why an inference rule does not match a text: the rule and the text, and the matching log's steps (each slot
    /// restriction tried, its level, the text it was tried on, what was expected and what was found, and whether it
    /// held), the nested steps under their step when a detailed check is asked for.
    /// </summary>
    public class MatchingLogWindow : Window
    {
        private readonly TextBlock headerTextBlock;
        private readonly ListView logListView;

        public MatchingLogWindow()
        {
            Width = 900;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            headerTextBlock = new TextBlock { Name = "headerTextBlock", Margin = new Thickness(6), TextWrapping = TextWrapping.Wrap };
            GridView gridView = new GridView();
            gridView.Columns.Add(new GridViewColumn { Header = "Level", DisplayMemberBinding = new Binding("Level") });
            gridView.Columns.Add(new GridViewColumn { Header = "Text", DisplayMemberBinding = new Binding("InputText") });
            gridView.Columns.Add(new GridViewColumn { Header = "Expected", DisplayMemberBinding = new Binding("ExpectedText") });
            gridView.Columns.Add(new GridViewColumn { Header = "Found", DisplayMemberBinding = new Binding("FoundText") });
            gridView.Columns.Add(new GridViewColumn { Header = "Success", DisplayMemberBinding = new Binding("Success") });
            logListView = new ListView { Name = "logListView", View = gridView };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(headerTextBlock, Dock.Top);
            panel.Children.Add(headerTextBlock);
            panel.Children.Add(logListView);
            Content = panel;
        }

        public void Init(RQSApp rqsApp, Cake.Indexer.Indexer indexer, CAKERetrieval retrieval, MatchingLog matchingLog, Pattern selectedPattern, string textToAnalyze,
            bool doDetailedCheck, string avoidedChildrenRelations, int avoidedChildrenMaxSize, bool hasTooManyChildren)
        {
            Title = selectedPattern.DescriptionFormat;
            headerTextBlock.Text = selectedPattern.DescriptionFormat + System.Environment.NewLine + textToAnalyze
                + (string.IsNullOrEmpty(avoidedChildrenRelations) ? string.Empty : System.Environment.NewLine + avoidedChildrenRelations);
            List<MatchingLogItem> items = new List<MatchingLogItem>();
            foreach (MatchingLogItem item in matchingLog.Restrictions)
            {
                AddItem(items, item, doDetailedCheck);
            }
            logListView.ItemsSource = items;
        }

        private static void AddItem(List<MatchingLogItem> items, MatchingLogItem item, bool withNested)
        {
            items.Add(item);
            if (withNested && item.NextLogItems != null)
            {
                foreach (MatchingLogItem next in item.NextLogItems.Values)
                {
                    AddItem(items, next, true);
                }
            }
        }
    }
}
