using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.CM.SCM;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.CM
{
    /// <summary>
    /// The differences between the engine and a baseline or another ontology (the main window's configuration
    /// management): the terms added, removed and modified, the relationships and the special sentences added, modified
    /// and removed, and the differences in detail in the thesaurus differences window.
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
            summaryTextBlock.Text = Summary(changes, cmEngine, currentEngine);
        }

        /// <summary>
        /// Each kind of difference with its count and names: the live terms only the current engine has (added) or
        /// only the compared one has (removed), matched by name as the engine's comparison matches them, the modified
        /// terms and the special sentences; the relationships by count (the details window lists them).
        /// </summary>
        public static string Summary(ChangesOnCMElements changes, CAKEEngine cmEngine, CAKEEngine currentEngine)
        {
            return string.Join(Environment.NewLine,
                Line("Added terms", TermsMissingFrom(currentEngine, cmEngine)),
                Line("Removed terms", TermsMissingFrom(cmEngine, currentEngine)),
                Line("Modified terms", changes.ModifiedTerms.Keys.Select(term => term.Name)),
                "Added relationships: " + changes.SCM_AddedRSHPs.Count,
                "Modified relationships: " + changes.SCM_ModifiedRSHPs.Count,
                "Removed relationships: " + changes.SCM_RemovedRSHPs.Count,
                Line("Added special sentences", changes.AddedSpecialSentences),
                Line("Modified special sentences", changes.ModifiedSpecialSentences),
                Line("Removed special sentences", changes.RemovedSpecialSentences));
        }

        private static IEnumerable<string> TermsMissingFrom(CAKEEngine engine, CAKEEngine other)
        {
            if (engine == null)
            {
                return Enumerable.Empty<string>();
            }
            HashSet<string> otherNames = new HashSet<string>(other == null ? Enumerable.Empty<string>()
                : other.Terms.Values.Where(term => term.State != CAKEElementState.Deleted).Select(term => term.Name), StringComparer.OrdinalIgnoreCase);
            return engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted && !otherNames.Contains(term.Name)).Select(term => term.Name);
        }

        private static string Line(string kind, IEnumerable<string> names)
        {
            List<string> list = (names ?? Enumerable.Empty<string>()).OrderBy(name => name, StringComparer.OrdinalIgnoreCase).ToList();
            return list.Count == 0 ? kind + ": 0" : string.Format("{0}: {1} ({2})", kind, list.Count, string.Join(", ", list));
        }
    }
}
