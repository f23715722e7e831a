using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.Engine;
using DevExpress.Xpf.Grid;

namespace Cake.DomainReuser.Changes_federation.Report
{
    public partial class ChangesFederationReportWindow
    {
        private GridControl theGridControl;

        /// <summary>
        /// The grid of the elements an import changed (after Init with them).
        /// </summary>
        public GridControl TheGridControl
        {
            get { return theGridControl; }
        }

        /// <summary>
        /// Shows the elements an import from the central repository changed, with the update's comments.
        /// </summary>
        public void Init(List<VerboseAtElementLevel> changedElements, string comments)
        {
            theGridControl = VerboseReport.Show(this, changedElements, comments, false);
        }
    }

    /// <summary>
    /// The elements an import from the central repository would change, with the update's comments, for the user to
    /// confirm (OK) or cancel.
    /// </summary>
    public class ChangesFederationReportWindow_VerboseConfirmations : Window
    {
        public ChangesFederationReportWindow_VerboseConfirmations()
        {
            Title = "Changes to import";
            Width = 700;
            Height = 450;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public void Init(List<VerboseAtElementLevel> changedElements, string comments)
        {
            VerboseReport.Show(this, changedElements, comments, true);
        }
    }

    internal static class VerboseReport
    {
        /// <summary>
        /// Lays the window out: the comments, the grid of the elements and its buttons (OK and Cancel to confirm,
        /// Close otherwise).
        /// </summary>
        internal static GridControl Show(Window window, List<VerboseAtElementLevel> changedElements, string comments, bool confirm)
        {
            GridControl grid = new GridControl { ItemsSource = changedElements ?? new List<VerboseAtElementLevel>() };
            TextBox commentsBox = new TextBox { Text = comments ?? string.Empty, IsReadOnly = true, TextWrapping = TextWrapping.Wrap, MaxHeight = 120, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            if (confirm)
            {
                Button ok = new Button { Content = "OK", MinWidth = 75, IsDefault = true, Margin = new Thickness(4, 0, 0, 0) };
                ok.Click += (sender, e) => window.DialogResult = true;
                buttons.Children.Add(ok);
                buttons.Children.Add(new Button { Content = "Cancel", MinWidth = 75, IsCancel = true, Margin = new Thickness(4, 0, 0, 0) });
            }
            else
            {
                buttons.Children.Add(new Button { Content = "Close", MinWidth = 75, IsCancel = true, IsDefault = true });
            }
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(commentsBox, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(commentsBox);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            window.Content = panel;
            return grid;
        }
    }
}
