/*
 * Lets a user build a list of semantic items of one kind, held in the view model's Semantics
 * collection and shown in a grid. An Init overload records either a data store or an engine, then
 * Init_Internal sets the kind, reloads the collection with only matching items and creates the add
 * and remove commands, so Init or InitReadOnly must run before the commands exist. Adding opens
 * SelectSemanticWindow over whichever source was recorded and appends new items of the right kind;
 * removing drops the grid's selected items. Both actions show a wait cursor during the change and
 * log any exception instead of throwing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using System.Collections.Generic;
using Cake.Utilities;
using System.Linq;
using Cake.Engine.Enums;
using System.Collections.ObjectModel;

namespace KnowledgeManager.PL.Semantics.SemanticSelection
{
	/// <summary>
	/// Lógica de interacción para SemanticsSelectorUserControl.xaml
	/// </summary>
	public partial class SemanticsSelectorUserControl : UserControl
	{
        /// <summary>
        /// Builds a new set from the view model's collection on every read, so callers get their
        /// own instance rather than the bound collection.
        /// </summary>
        public LinkedHashSet<SemanticItem> SemanticItems
        {
            get
            {
                return new LinkedHashSet<SemanticItem>(ViewModel.Semantics);
            }
        }

        /// <summary>
        /// The grid's selected items together with its current one; the callers here treat a null
        /// result as nothing selected.
        /// </summary>
        public IEnumerable<SemanticItem> CurrentSemantics
        {
            get
            {
                return this.semanticsGridControl.GetSelectedItemsIncludingCurrenItem<SemanticItem>();
            }
        }

        public SemanticItem CurrentSemantic
        {
            get
            {
                return this.semanticsGridControl.CurrentItem as SemanticItem;
            }
        }

        public SemanticsSelectorUserControl()
		{
			this.InitializeComponent();

			// A ContextMenu is not part of the control's visual tree, so sharing the control's
			// name scope lets ElementName references inside the menu find this control's named
			// elements.
			NameScope.SetNameScope(this.semanticsGridControlContextMenu, NameScope.GetNameScope(this));
		}

        private DataStore _dataStore = null;
        /// <summary>
        /// Only the source the add dialog will use is stored; if both overloads have been called,
        /// DoAddSemantics prefers the data store.
        /// </summary>
        public void Init(DataStore dataStore, SemanticType type, IEnumerable<SemanticItem> alreadySelected)
        {
            this._dataStore = dataStore;
            this.Init_Internal(type, alreadySelected);
        }

        private CAKEEngine _engine = null;
        public void Init(CAKEEngine engine, SemanticType type, IEnumerable<SemanticItem> alreadySelected)
        {
            this._engine = engine;
            this.Init_Internal(type, alreadySelected);
        }

        private void Init_Internal(SemanticType type, IEnumerable<SemanticItem> alreadySelected)
        {
            // The kind is set first because its setter fills DisplayFormat and AddString, and the
            // filter below compares against it.
            this.ViewModel.SemanticsKind = type;

            if (this.ViewModel.Semantics == null)
            {
                this.ViewModel.Semantics = new ObservableCollection<SemanticItem>();
            }
            else
            {
                // Clearing keeps the same collection instance, so bindings on it stay attached; a
                // new collection is created only on first use.
                this.ViewModel.Semantics.Clear();
            }

            if (alreadySelected != null)
            {
                foreach (SemanticItem semantic in alreadySelected)
                {
                    // Items of another kind are dropped silently: with type Cluster, a list
                    // holding one Cluster and one RelationshipType keeps only the Cluster.
                    if (semantic.Type == this.ViewModel.SemanticsKind)
                    {
                        this.ViewModel.Semantics.Add(semantic);
                    }
                }
            }

            // Commands are rebuilt on every call, replacing any created by an earlier Init.
            this.InitCommands();
            // The summary format is copied once here, after the kind has set it; changing the kind
            // later does not update the summary.
            this.itemsSummary.DisplayFormat = this.ViewModel.DisplayFormat;
        }
        
        private void InitCommands()
        {
            this.ViewModel.AddCommand = new DelegateCommand<object>(
                param =>
                {
                    this.DoAddSemantics();
                });

            this.ViewModel.RemoveSelectedCommand = new DelegateCommand<object>(
                param =>
                {
                    IEnumerable<SemanticItem> selectedClusters = this.CurrentSemantics;

                    // Remove is enabled only when at least one item is selected; the add command
                    // has no such check.
                    return selectedClusters == null ? false : selectedClusters.Count() > 0;
                },
                param =>
                {
                    this.DoRemoveSelectedSemantics();
                });
        }

        public void InitReadOnly(SemanticType type, IEnumerable<SemanticItem> content)
        {
            // IsReadOnly is only ever set to true here, and a later Init call doesn't reset it.
            this.ViewModel.IsReadOnly = true;
            this.Init_Internal(type, content);
        }

        private void DoRemoveSelectedSemantics()
        {
            // The cursor is saved first so the finally block can restore it whether removal
            // succeeds or throws.
            Cursor storedCursor = this.Cursor;

            try
            {
                IEnumerable<SemanticItem> semanticsToRemove = this.CurrentSemantics;

                if (semanticsToRemove != null && semanticsToRemove.Count() > 0)
                {
                    this.Cursor = Cursors.Wait;

                    foreach (SemanticItem semanticToRemove in semanticsToRemove)
                    {
                        this.ViewModel.Semantics.Remove(semanticToRemove);
                    }
                }
            }
            catch (Exception ex)
            {
                GenericLog.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = storedCursor;
            }
        }

        private void DoAddSemantics()
        {
            Cursor storedCursor = this.Cursor;

            try
            {
                SelectSemanticWindow dialog = new SelectSemanticWindow();
                // The data store takes precedence over the engine; the two dialog.Init overloads
                // take different argument lists, and both receive the button text from AddString.
                if (this._dataStore != null)
                {
                    dialog.Init(this._dataStore, false, false, false, false, false, false, true, false, true, this.ViewModel.AddString, false, false, false, null, null, false);
                }
                else if (this._engine != null)
                {
                    dialog.Init(this._engine, string.Empty, true, true, false, false, false, false, false, false, false, false, true, false, true, this.ViewModel.AddString, false);
                }
                dialog.Title = this.ViewModel.AddString;
                dialog.Icon = WindowExtension.GetCurrentExeIconForWPF();

                // With an owner window the dialog centers on it; otherwise it centers on the
                // screen.
                Window parentWindow = this.FindParentWindow();
                if (parentWindow != null)
                {
                    dialog.Owner = parentWindow;
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                else
                {
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }

                bool? result = dialog.ShowDialog();
                // ShowDialog yields null or false when the dialog is closed without confirming,
                // and nothing is added in that case.
                if (result.HasValue == true && result.Value == true)
                {
                    this.Cursor = Cursors.Wait;

                    HashSet<SemanticItem> newSemantics = dialog.GetSelectedSemantics();
                    if (newSemantics != null && newSemantics.Count > 0)
                    {
                        // The query is deferred and runs once for Count() and again in the loop.
                        // It skips items already in the list and items of another kind: a list {A}
                        // and a dialog result {A, B} of the same kind add only B.
                        IEnumerable<SemanticItem> toAdd = from s in newSemantics where !this.ViewModel.Semantics.Contains(s) &&
                                                                                       s.Type == this.ViewModel.SemanticsKind select s;
                        if (toAdd != null && toAdd.Count() > 0)
                        {
                            // The selection is cleared and each added item is made current in
                            // turn, so the last item added ends as the grid's current item.
                            this.semanticsGridControl.SelectNone();

                            foreach (SemanticItem newSemantic in toAdd)
                            {
                                this.ViewModel.Semantics.Add(newSemantic);

                                this.semanticsGridControl.CurrentItem = newSemantic;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown, and items added before the failure stay in
                // the list.
                GenericLog.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = storedCursor;
            }
        }
    }
}
