using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;

namespace Cake.DomainReuser.Changes_Revision
{
    /// <summary>
    /// The differences between the working engine and another one (the central repository's update): the terms whose
    /// word type or clusters differ and the relationships only one of them has or that differ in type.
    /// </summary>
    public class ChangesManagerWindow : Window
    {
        private readonly ListBox differencesList = new ListBox();

        public ChangesManagerWindow()
        {
            Title = "Changes";
            Width = 700;
            Height = 450;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button close = new Button { Content = "Close", MinWidth = 75, IsCancel = true, IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(close, Dock.Bottom);
            panel.Children.Add(close);
            panel.Children.Add(differencesList);
            Content = panel;
        }

        public void InitForDiff(CAKEEngine workingEngine, CAKEEngine otherEngine, Window owner)
        {
            Owner = owner;
            ChangesOnCMElements changes = null;
            string errorMessage = null;
            List<string> lines = new List<string>();
            if (workingEngine.CM_GetDifferencesForCAKEElements(otherEngine, null, null, null, ref changes, ref errorMessage, null))
            {
                lines.AddRange(changes.ModifiedTerms.Keys.Select(term => "Modified term: " + term.Name));
                lines.AddRange(changes.SCM_AddedRSHPs.Select(rshp => "Relationship only in the working engine: " + Describe(rshp)));
                lines.AddRange(changes.SCM_RemovedRSHPs.Select(rshp => "Relationship only in the update: " + Describe(rshp)));
                lines.AddRange(changes.SCM_ModifiedRSHPs.Select(rshp => "Relationship of another type: " + Describe(rshp.Element as RSHP)));
            }
            else
            {
                lines.Add(errorMessage);
            }
            differencesList.ItemsSource = lines;
        }

        private static string Describe(RSHP rshp)
        {
            if (rshp == null)
            {
                return string.Empty;
            }
            return string.Join(" - ", rshp.KEs.OrderBy(ke => ke.Concept_order).Select(ke => ke.Term != null ? ke.Term.Name : string.Empty))
                + (rshp.Kind != null ? " (" + rshp.Kind.Name + ")" : string.Empty);
        }
    }
}
