using System;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.CM.SCM;
using Cake.Engine;

namespace Cake.DomainReuser.CM
{
    /// <summary>
    /// The differences between the engine and a baseline or another ontology (the main window's configuration
    /// management): how many terms and relationships changed, and the differences in detail in the thesaurus
    /// differences window.
    /// </summary>
    public class CM_DiffDashboardWindow : Window
    {
        private readonly TextBlock summaryTextBlock;
        private ChangesOnCMElements changes;
        private CAKEEngine cmEngine;
        private CAKEEngine currentEngine;
        private bool baselineMode;

        public CM_DiffDashboardWindow()
        {
            Title = Program.AssemblyTitle;
            Width = 500;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            summaryTextBlock = new TextBlock { Name = "summaryTextBlock", Margin = new Thickness(8), TextWrapping = TextWrapping.Wrap };
            Button detailsButton = new Button { Name = "detailsButton", Content = "Thesaurus differences...", Margin = new Thickness(8), HorizontalAlignment = HorizontalAlignment.Left };
            detailsButton.Click += (sender, e) =>
            {
                CM_Diff_SCMWindow differencesWindow = new CM_Diff_SCMWindow { Owner = this };
                differencesWindow.Init(cmEngine, currentEngine, changes, summaryTextBlock.Text, baselineMode);
                differencesWindow.ShowDialog();
            };
            StackPanel panel = new StackPanel();
            panel.Children.Add(summaryTextBlock);
            panel.Children.Add(detailsButton);
            Content = panel;
        }

        public void Init(ChangesOnCMElements changes, CAKEEngine cmEngine, CAKEEngine currentEngine, Window owner, bool baselineMode)
        {
            this.changes = changes;
            this.cmEngine = cmEngine;
            this.currentEngine = currentEngine;
            this.baselineMode = baselineMode;
            Owner = owner;
            summaryTextBlock.Text = string.Join(Environment.NewLine,
                "Modified terms: " + changes.ModifiedTerms.Count,
                "Added relationships: " + changes.SCM_AddedRSHPs.Count,
                "Modified relationships: " + changes.SCM_ModifiedRSHPs.Count,
                "Removed relationships: " + changes.SCM_RemovedRSHPs.Count);
        }
    }
}
