/*
 * Shows a term's thesaurus relationships in a read-only grid, with a bottom row holding a term
 * selector, a type selector, an Add button and a Remove button. The whole layout is built in code
 * in the constructor. All data and rules live in RelationshipUserControlViewModel: each public
 * entry point or button first calls the view model, then calls UpdateControls to re-read
 * Relationships, CanCreate and AllowEdit into the controls. Init must run before the buttons do
 * anything useful, because it hands the view model its store and term. Change events from the view
 * model are passed on through this control's own UpdateRSHP.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;

namespace KnowledgeManager.PL.Thesaurus.RelationshipsWPF
{
    /// <summary>
    /// The term editor's list of a term's thesaurus relationships (the synonyms, or every relationship), with the
    /// adding of one (once enabled) and the removing of the one selected.
    /// </summary>
    public class RelationshipUserControl : UserControl
    {
        /// <summary>
        /// Raised after a relationship of the term was added or removed.
        /// </summary>
        public event RelationshipUserControlViewModel.UpdateRSHPEventHandler UpdateRSHP;

        /// <summary>
        /// AutoGenerateColumns is off, so only the two columns added in the constructor appear.
        /// Single selection matters because RemoveRelationship reads only SelectedItem.
        /// </summary>
        private readonly DataGrid relationshipsDataGrid = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, SelectionMode = DataGridSelectionMode.Single, MinHeight = 80 };
        /// <summary>
        /// Items come from ViewModel.CandidateTerms and are shown by their Name property.
        /// </summary>
        private readonly ComboBox termComboBox = new ComboBox { DisplayMemberPath = "Name", MinWidth = 160, Margin = new Thickness(0, 0, 4, 0) };
        /// <summary>
        /// Items come from ViewModel.RelationshipTypes and are shown by their NameFormat property.
        /// </summary>
        private readonly ComboBox typeComboBox = new ComboBox { DisplayMemberPath = "NameFormat", MinWidth = 120, Margin = new Thickness(0, 0, 4, 0) };
        private readonly Button addButton = new Button { Content = "Add", Width = 70, Margin = new Thickness(0, 0, 4, 0) };
        private readonly Button removeButton = new Button { Content = "Remove", Width = 70 };
        private readonly StackPanel createPanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 4, 0, 0) };

        public RelationshipUserControl()
        {
            ViewModel = new RelationshipUserControlViewModel();
            // Relays all five arguments unchanged. The control's UpdateRSHP is read when the event
            // is raised, so handlers attached after construction are still reached.
            ViewModel.UpdateRSHP += (source, destination, semantic, action, relationships) => UpdateRSHP?.Invoke(source, destination, semantic, action, relationships);
            // The columns bind to the TypeName and Member fields of each row view. Type takes one
            // share of the width and Term takes two, so Term gets two thirds.
            relationshipsDataGrid.Columns.Add(new DataGridTextColumn { Header = "Type", Binding = new System.Windows.Data.Binding("TypeName"), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
            relationshipsDataGrid.Columns.Add(new DataGridTextColumn { Header = "Term", Binding = new System.Windows.Data.Binding("Member"), Width = new DataGridLength(2, DataGridLengthUnitType.Star) });
            createPanel.Children.Add(termComboBox);
            createPanel.Children.Add(typeComboBox);
            createPanel.Children.Add(addButton);
            createPanel.Children.Add(removeButton);
            DockPanel panel = new DockPanel { Margin = new Thickness(4) };
            // The DockPanel fills the remaining space with its last child. The create panel is
            // docked to the bottom first and the grid is added last, so the grid takes all the
            // height left over.
            DockPanel.SetDock(createPanel, Dock.Bottom);
            panel.Children.Add(createPanel);
            panel.Children.Add(relationshipsDataGrid);
            Content = panel;
            // Both handlers ignore the event arguments and finish by refreshing the controls.
            addButton.Click += (sender, e) => AddRelationship();
            removeButton.Click += (sender, e) => RemoveRelationship();
        }

        public RelationshipUserControlViewModel ViewModel { get; private set; }

        /// <summary>
        /// Lists the term's relationships of that type (every type for none); creating stays off until
        /// EnableCreateRshpOption.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool allowEdit, SemanticItem relationshipType = null)
        {
            // The view model must be initialised first, because the item sources below and
            // UpdateControls read its new state.
            ViewModel.Init(dataStore, term, allowEdit, relationshipType);
            // With no term there are no candidate terms, so the term selector is left empty.
            termComboBox.ItemsSource = term != null ? ViewModel.CandidateTerms() : null;
            typeComboBox.ItemsSource = ViewModel.RelationshipTypes();
            // A fixed relationship type is preselected and locked. With none given, the selector
            // starts empty and the user must pick a type before adding.
            typeComboBox.SelectedItem = relationshipType;
            typeComboBox.IsEnabled = relationshipType == null;
            UpdateControls();
            return true;
        }

        public void EnableCreateRshpOption()
        {
            // Creating stays disabled until this call. UpdateControls then enables the term
            // selector and Add according to the new CanCreate.
            ViewModel.EnableCreate();
            UpdateControls();
        }

        /// <summary>
        /// Lists the relationships again (another panel changed them).
        /// </summary>
        public void RefreshCommandFunction(object parameter)
        {
            ViewModel.Refresh();
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Assigning ItemsSource again on every call makes the grid show the current rows of
            // the view model's table. A null table clears the grid.
            relationshipsDataGrid.ItemsSource = ViewModel.Relationships != null ? ViewModel.Relationships.DefaultView : null;
            // The type selector is not touched here; its enabled state is set only in Init, from
            // whether the type was fixed.
            termComboBox.IsEnabled = ViewModel.CanCreate;
            addButton.IsEnabled = ViewModel.CanCreate;
            removeButton.IsEnabled = ViewModel.AllowEdit;
        }

        private void AddRelationship()
        {
            // Either selection may be null when nothing is chosen. It is passed on as is, and the
            // view model decides; a null result means failure, and its ErrorMessage is shown over
            // the owning window.
            if (ViewModel.Add(termComboBox.SelectedItem as Term, typeComboBox.SelectedItem as SemanticItem) == null)
            {
                MessageBox.Show(Window.GetWindow(this), ViewModel.ErrorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // The controls are refreshed on success and on failure alike.
            UpdateControls();
        }

        private void RemoveRelationship()
        {
            // Grid items are DataRowViews of the view model's table, so the underlying row is cast
            // to RSHPRow. With nothing selected this yields null, and the click does nothing.
            RshpDataSet.RSHPRow row = (relationshipsDataGrid.SelectedItem as System.Data.DataRowView)?.Row as RshpDataSet.RSHPRow;
            if (row == null)
            {
                return;
            }
            // A false result means the view model refused or failed, and its ErrorMessage explains
            // why.
            if (!ViewModel.Remove(row.Rshp))
            {
                MessageBox.Show(Window.GetWindow(this), ViewModel.ErrorMessage, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            UpdateControls();
        }
    }
}
