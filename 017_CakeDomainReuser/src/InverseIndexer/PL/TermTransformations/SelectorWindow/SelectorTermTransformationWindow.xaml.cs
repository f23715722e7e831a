/*
 * A WPF dialog that lets the user pick one artifact from a grid and hands it back through
 * ArtifactSelected. The grid's rows come from one of two places: the first Init loads them from
 * the data store's engine, and the second takes a caller-supplied sequence. Callers construct the
 * window, call one Init overload, then show it as a dialog. Both overloads wire the ViewModel's
 * commands to the private handlers below. Moving the grid's current row copies that row into
 * ViewModel.SelectedTermsTransformation, and Accept (the command or the Enter key) turns it into
 * the dialog result.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using Core.Enums;

namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.SelectorWindow
{
    /// <summary>
    /// Interaction logic for SelectorTermTransformationWindow.xaml
    /// </summary>
    public partial class SelectorTermTransformationWindow : Window
    {
        private DataStore _DataStore;
        private CAKEEngine _SourceEngine;
        /// <summary>
        /// Stays null until Accept runs with a selection, so callers read it after the dialog
        /// returns and should treat null as "nothing chosen".
        /// </summary>
        public Artifact ArtifactSelected = null;
        /// <summary>
        /// Set only by the second Init, even when the sequence is null or empty;
        /// RefreshCommandImplementation uses its non-null state to choose this sequence over
        /// reloading from the data store.
        /// </summary>
        private IEnumerable<Artifact> CurrentArtifacts;

        #region Constructors and Initialize Methods
        public SelectorTermTransformationWindow()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent so the named table view exists; it either focuses the
            // search box or first makes the search panel visible.
            SearchControlFocus(null);
        }

        /// <summary>
        /// Returns false and changes nothing when dataStore is null, leaving every command
        /// unassigned; otherwise it loads from the engine and always returns true.
        /// </summary>
        public bool Init(DataStore dataStore, CAKEEngine SourceEngine, Core.Enums.RQSApp app = Core.Enums.RQSApp.unknown)
        {
            bool complete = false;

            if (dataStore != null)
            {
                complete = true;
                this._DataStore = dataStore;
                this._SourceEngine = SourceEngine;
                // The ViewModel's App setter also raises the Icon change notification, so bound
                // icons refresh.
                this.ViewModel.App =  app;

                // Load must run before the grid's selection is cleared below, so that no row of
                // the freshly filled list starts out current.
                Load();

                // With no current row, Accept does nothing until the user picks a row.
                TermTransformationDataGridView.CurrentItem = null;
                TermTransformationDataGridView.SelectedItem = null;
                TermTransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTermsTransformation = null;
                this.ViewModel.AcceptCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
                {
                    AcceptCommandImplementation(param);
                });
                this.ViewModel.SearchCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
                {
                    SearchCommandImplementation(param);
                });
                this.ViewModel.CopyToClipboardCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
                {
                    CopyToClipboardCommandImplementation(param);
                });
                this.ViewModel.ExportToExcelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
                {
                    ExportToExcelCommandImplementation(param);
                });
                this.ViewModel.RefreshCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
                {
                    RefreshCommandImplementation(param);
                });
            }

            return complete;
        }

        /// <summary>
        /// Unlike the first overload, this one does not store dataStore, so _DataStore stays null.
        /// The commands are assigned even when it returns false. For example, with an empty list,
        /// complete stays false and the grid's list is left untouched, but CurrentArtifacts is
        /// non-null, so Refresh will later show an empty list.
        /// </summary>
        public bool Init(DataStore dataStore, IEnumerable<Artifact> CurrentArtifacts, Core.Enums.RQSApp app = Core.Enums.RQSApp.unknown)
        {
            bool complete = false;

            this.CurrentArtifacts = CurrentArtifacts;

            if (dataStore != null && CurrentArtifacts != null && CurrentArtifacts.Count() > 0)
            {
                // The ObservableCollection copies the items, so the Clear in Refresh empties only
                // this copy and not the caller's sequence.
                this.ViewModel.TermsTransformation = new ObservableCollection<Artifact>(CurrentArtifacts.ToList());
                complete = true;

                TermTransformationDataGridView.CurrentItem = null;
                TermTransformationDataGridView.SelectedItem = null;
                TermTransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTermsTransformation = null;
            }
            this.ViewModel.AcceptCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
            {
                AcceptCommandImplementation(param);
            });
            this.ViewModel.SearchCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
            {
                SearchCommandImplementation(param);
            });
            this.ViewModel.CopyToClipboardCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
            {
                CopyToClipboardCommandImplementation(param);
            });
            this.ViewModel.ExportToExcelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
            {
                ExportToExcelCommandImplementation(param);
            });
            this.ViewModel.RefreshCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((param) =>
            {
                RefreshCommandImplementation(param);
            });

            return complete;
        }

        #endregion

        #region CRUD

        /// <summary>
        /// Asks the engine to load the artifacts of its terms-generation-and-translation type and
        /// publishes them as a new collection; when that type is null, the grid gets an empty
        /// collection instead.
        /// </summary>
        private void Load()
        {
            var type = this._DataStore.Engine.TermsGenerationAndTranslationArtifactType;

            this._DataStore.Engine.LoadArtifacts(type, false, false);

            if (type != null)
            {
                this.ViewModel.TermsTransformation = new ObservableCollection<Artifact>(type.Artifacts());
            }
            else
            {
                this.ViewModel.TermsTransformation = new ObservableCollection<Artifact>();
            }

        }

        #endregion

        #region Implementations 
        
        /// <summary>
        /// Setting DialogResult closes a window shown with ShowDialog. When nothing is selected
        /// this is a no-op and the dialog stays open.
        /// </summary>
        private void AcceptCommandImplementation(object sender)
        {
            if (this.ViewModel.SelectedTermsTransformation != null)
            {
                this.ArtifactSelected = this.ViewModel.SelectedTermsTransformation;
                this.DialogResult = true;
            }
        }

        private void SearchCommandImplementation(object sender)
        {
            // The wait cursor is shown only while the search control takes focus and is reset to
            // null afterwards; the clipboard and export handlers use the same pattern.
            Mouse.OverrideCursor = Cursors.Wait;
            this.TermTransformationDataGridView.View.SearchControl.Focus();
            Mouse.OverrideCursor = null;
        }

        private void CopyToClipboardCommandImplementation(object sender)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.TermTransformationDataGridView.CopySelectedItemsToClipboard();
            Mouse.OverrideCursor = null;
        }

        private void ExportToExcelCommandImplementation(object sender)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.TermTransformationDataGridView.ExportXLS();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Rebuilds the list from the caller's sequence when one was given, otherwise reloads from
        /// the data store; if neither was set, only the cursor changes.
        /// </summary>
        private void RefreshCommandImplementation(object sender)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            if(CurrentArtifacts != null)
            {
                this.ViewModel.TermsTransformation?.Clear();
                // Going through null raises two change notifications, first for null and then for
                // the new collection, so the grid rebinds instead of keeping its old item source.
                this.ViewModel.TermsTransformation = null;
                this.ViewModel.TermsTransformation = new ObservableCollection<Artifact>(CurrentArtifacts.ToList());
                TermTransformationDataGridView.CurrentItem = null;
                TermTransformationDataGridView.SelectedItem = null;
                TermTransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTermsTransformation = null;
            }
            else if (this._DataStore != null)
            {
                // Clears in place before Load replaces the collection, and the selection reset
                // keeps a stale row from staying current.
                this.ViewModel.TermsTransformation.Clear();
                TermTransformationDataGridView.CurrentItem = null;
                TermTransformationDataGridView.SelectedItem = null;
                TermTransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTermsTransformation = null;
                Load();
            }
            Mouse.OverrideCursor = null;
        }


        #endregion

        #region UserInteractions

        /// <summary>
        /// Closing is never cancelled here: when DialogResult is false it only sets Cancel to
        /// false, and otherwise it leaves the event untouched.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult == false)
                e.Cancel = false;

        }

        private void TermTransformationDataGridView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // A null current item gives a null selection, which makes HasContentSelected false.
            this.ViewModel.SelectedTermsTransformation = (Artifact)this.TermTransformationDataGridView.CurrentItem;
        }


        #endregion

        #region Event Handlers

        private void PopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown fires before the grid's own key handling; marking the key handled
            // keeps Enter from going on to the grid after Accept.
            if (e.Key == Key.Enter)
            {
                AcceptCommandImplementation(null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The search control is null while the search panel is hidden, so in that case the panel
        /// is shown instead of focusing the control.
        /// </summary>
        private void SearchControlFocus(object obj)
        {
            if (TermTransformationTableView.SearchControl != null)
            {
                TermTransformationTableView.SearchControl.Focus();
            }
            else
            { // if SearchControl not visible
                TermTransformationTableView.ShowSearchPanel(true);
            }
        }


        #endregion

    }
}
