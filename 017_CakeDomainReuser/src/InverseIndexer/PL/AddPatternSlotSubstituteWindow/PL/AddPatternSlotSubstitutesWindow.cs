/*
 * A code-built modal dialog with a three-column grid. The slot's substitutes sit on the left, the
 * Add and Remove buttons in the middle and the engine's remaining substitutes on the right, with
 * the restriction text above and OK and Cancel below. Init must run before the dialog is shown: it
 * fills the view model's CurrentSubstitutes, snapshots them into CurrentSubstitutesToSave, loads
 * the engine list with everything the slot lacks, and builds the information line. Add and Remove
 * move the selected items between the two observable collections through Move. Cancel leaves
 * Init's snapshot as the result, and OK replaces it with the current list.
 */
namespace Cake.DomainReuser.InverseIndexer.PL.AddPatternSlotSubstituteWindow.PL
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Cake.DomainReuser.BLL;
    using Cake.Engine;

    /// <summary>
    /// The text generation of a pattern slot: the engine's substitutes the slot applies (added from, or given back to,
    /// the engine's list), over the window's view model; the slot's restrictions shown as information. OK keeps the
    /// slot's substitutes as the ones to save.
    /// </summary>
    public class AddPatternSlotSubstitutesWindow : Window
    {
        /// <summary>
        /// Extended selection lets Shift and Ctrl pick several substitutes, so Move can carry more
        /// than one item per click.
        /// </summary>
        private readonly ListBox slotSubstitutesListBox = new ListBox { Margin = new Thickness(4), SelectionMode = SelectionMode.Extended };

        private readonly ListBox engineSubstitutesListBox = new ListBox { Margin = new Thickness(4), SelectionMode = SelectionMode.Extended };

        /// <summary>
        /// Owned by the window, not the view model. The field is readonly, so only its contents
        /// change; Init clears and refills it.
        /// </summary>
        private readonly ObservableCollection<Substitute> engineSubstitutes = new ObservableCollection<Substitute>();

        public AddPatternSlotSubstitutesWindow()
        {
            // The view model becomes the DataContext before any binding is made, so the string
            // paths "InforForUser" and "CurrentSubstitutes" resolve against it.
            this.ViewModel = new GenerateRequirementWindowViewModel();
            this.DataContext = this.ViewModel;
            this.Title = "Text generation";
            this.Width = 640;
            this.Height = 480;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowInTaskbar = false;

            Grid grid = new Grid { Margin = new Thickness(8) };
            // There are four rows: 0 holds the information, 1 the headings, 2 the lists, and 3 the
            // OK and Cancel buttons. Row 2 is star-sized and takes the leftover height. The two
            // star columns split the width equally around the auto-sized button column.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            TextBlock information = new TextBlock { Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };
            information.SetBinding(TextBlock.TextProperty, "InforForUser");
            Grid.SetColumnSpan(information, 3);
            grid.Children.Add(information);

            this.Place(grid, new TextBlock { Text = "Substitutes of the slot", Margin = new Thickness(4) }, 1, 0);
            this.Place(grid, new TextBlock { Text = "Substitutes of the engine", Margin = new Thickness(4) }, 1, 2);
            // The left list is bound by path because Init assigns a new collection to
            // CurrentSubstitutes. The right list is set directly because its collection instance
            // never changes.
            this.slotSubstitutesListBox.SetBinding(ItemsControl.ItemsSourceProperty, "CurrentSubstitutes");
            this.Place(grid, this.slotSubstitutesListBox, 2, 0);
            this.engineSubstitutesListBox.ItemsSource = this.engineSubstitutes;
            this.Place(grid, this.engineSubstitutesListBox, 2, 2);

            Button addButton = new Button { Content = "< Add", Margin = new Thickness(4), MinWidth = 75 };
            // The lambdas read this.ViewModel.CurrentSubstitutes at click time, so they use
            // whatever collection Init assigned rather than the one present at construction.
            addButton.Click += (sender, e) => this.Move(this.engineSubstitutesListBox, this.engineSubstitutes, this.ViewModel.CurrentSubstitutes);
            Button removeButton = new Button { Content = "Remove >", Margin = new Thickness(4), MinWidth = 75 };
            removeButton.Click += (sender, e) => this.Move(this.slotSubstitutesListBox, this.ViewModel.CurrentSubstitutes, this.engineSubstitutes);
            StackPanel moveButtons = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
            moveButtons.Children.Add(addButton);
            moveButtons.Children.Add(removeButton);
            this.Place(grid, moveButtons, 2, 1);

            Button okButton = new Button { Content = "OK", Margin = new Thickness(4), MinWidth = 75, IsDefault = true };
            okButton.Click += (sender, e) =>
                {
                    // ToList copies the items into a separate list. Setting DialogResult then
                    // closes the dialog; WPF allows this only on a window opened with ShowDialog.
                    this.ViewModel.CurrentSubstitutesToSave = this.ViewModel.CurrentSubstitutes.ToList();
                    this.DialogResult = true;
                };
            // IsCancel closes the dialog on Esc or click without copying, so
            // CurrentSubstitutesToSave keeps the snapshot Init took.
            Button cancelButton = new Button { Content = "Cancel", Margin = new Thickness(4), MinWidth = 75, IsCancel = true };
            StackPanel dialogButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            dialogButtons.Children.Add(okButton);
            dialogButtons.Children.Add(cancelButton);
            Grid.SetColumnSpan(dialogButtons, 3);
            this.Place(grid, dialogButtons, 3, 0);

            this.Content = grid;
        }

        public GenerateRequirementWindowViewModel ViewModel { get; private set; }

        /// <summary>
        /// Loads the slot's substitutes and term-substitute exceptions; the engine's other substitutes can be added.
        /// False without a data store.
        /// </summary>
        public bool Init(ref DataStore dataStore, List<Substitute> substitutes, List<TermSubstituteExceptionPatternSlot> termSubstitutes, List<Term> termRestriction,
            List<Term_Tag> termTagRestriction, List<SemanticItem> semanticRestriction, Core.Enums.RQSApp app)
        {
            // Returns before touching the view model, so a failed Init leaves the constructor's
            // state in place.
            if (dataStore == null || dataStore.Engine == null)
            {
                return false;
            }

            this.ViewModel.App = app;
            this.Icon = this.ViewModel.Icon;
            // A null list becomes an empty one. ObservableCollection copies the list it is given,
            // so Add and Remove never change the caller's list.
            this.ViewModel.CurrentSubstitutes = new ObservableCollection<Substitute>(substitutes ?? new List<Substitute>());
            // This snapshot is the result a cancelled dialog leaves behind.
            this.ViewModel.CurrentSubstitutesToSave = this.ViewModel.CurrentSubstitutes.ToList();
            this.ViewModel.ListTermSubstituteVisaulRepresentation = new ObservableCollection<TermSubstituteExceptionPatternSlot>(termSubstitutes ?? new List<TermSubstituteExceptionPatternSlot>());
            // Clearing first means a second Init does not add duplicate entries to the right list.
            this.engineSubstitutes.Clear();
            // Removes what the slot already uses, using Contains and so the items' equality. For
            // example, if the engine has A, B and C and the slot has B, the right list shows A and
            // C.
            foreach (Substitute substitute in dataStore.Engine.Substitutes.Values.Where(s => !this.ViewModel.CurrentSubstitutes.Contains(s)))
            {
                this.engineSubstitutes.Add(substitute);
            }

            // Null lists count as empty, and null entries are skipped. The order is terms, then
            // term tags, then semantic items.
            IEnumerable<string> restrictions = (termRestriction ?? new List<Term>()).Where(t => t != null).Select(t => t.NormalizedNameFormat)
                .Concat((termTagRestriction ?? new List<Term_Tag>()).Where(t => t != null).Select(t => t.DescriptionFormat))
                .Concat((semanticRestriction ?? new List<SemanticItem>()).Where(s => s != null).Select(s => s.NameFormat));
            // For example, a term formatted as "x" and a semantic item formatted as "y" give "x,
            // y".
            this.ViewModel.InforForUser = string.Join(", ", restrictions);
            this.ViewModel.UpdateNoSubstitutesAdded();
            return true;
        }

        /// <summary>
        /// Sets the row and column before adding the element to the grid, so it lands in the given
        /// cell.
        /// </summary>
        private void Place(Grid grid, UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }

        private void Move(ListBox source, ObservableCollection<Substitute> from, ObservableCollection<Substitute> to)
        {
            // The selection is copied first because removing an item from the list's own source
            // also drops it from SelectedItems, which would change the collection during
            // enumeration.
            foreach (Substitute substitute in source.SelectedItems.OfType<Substitute>().ToList())
            {
                from.Remove(substitute);
                to.Add(substitute);
            }

            // Runs after every move, just as Init runs it after loading, so the view model's state
            // follows the slot list.
            this.ViewModel.UpdateNoSubstitutesAdded();
        }
    }
}
