/*
 * Shows a selectable grid of transformation artifacts and hands back the one the user accepts.
 * Callers construct the window and then call one of the Init overloads. One overload gathers
 * artifacts from the engine's artifact types chosen by a FilterTransformations value, and the
 * other shows a list the caller supplies. Both reset the selection and wire the view model
 * commands through InitCommands. The grid's current row is mirrored into
 * ViewModel.SelectedTransformation, and Accept (by command or by the Enter key) copies it into
 * ArtifactSelected and sets DialogResult to true. Refresh rebuilds the rows from whichever source
 * Init stored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Cake.Engine;
using Cake.DomainReuser.BLL;

using Cake.Utilities;
using Privara.Windows.MVVM.Commands;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Bars;

namespace Cake.DomainReuser.InverseIndexer.PL.TransformationTab.SelectorWindow
{
    /// <summary>
    /// Interaction logic for SelectorTransformationWindow.xaml
    /// </summary>
    public partial class SelectorTransformationWindow
    {
        /// <summary>
        /// Set only by the data-store overload of Init. Refresh falls back to reloading from it
        /// when no artifact list was stored.
        /// </summary>
        private DataStore _DataStore = null;
        private CAKEEngine _SourceEngine = null;
        /// <summary>
        /// Result for the caller: it holds the accepted artifact once DialogResult is true and
        /// stays null otherwise.
        /// </summary>
        public Artifact ArtifactSelected = null;

        /// <summary>
        /// Chooses which of three artifact types LoadAllArtifacts reads. Whatever the combination,
        /// rows are added in the fixed order text generator, custom transformation, model
        /// generation.
        /// </summary>
        public enum FilterTransformations
        {
            OnlyTextGenerator,
            OnlyCustomTransformation,
            OnlyModelGeneration,
            TextGeneratorAndCustomTransformation,
            TextGeneratorAndModelGeneration,
            CustomTransformationAndModelGeneration,
            AllTransformations
        }

        /// <summary>
        /// Kept from Init so Refresh can reload the same artifact types.
        /// </summary>
        private FilterTransformations filterTransformations;
        /// <summary>
        /// Non-null only after the list overload of Init succeeds. Refresh checks it first, so a
        /// stored list takes precedence over the data store.
        /// </summary>
        IEnumerable<Artifact> CurrentArtifacts;

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectorTransformationWindow()
        {

            InitializeComponent();

            // Runs after InitializeComponent has created the grid. It focuses the search box, or
            // opens the search panel when there is no search control yet.
            SearchControlFocus(null);
        }

        /// <summary>
        /// Initializes the main parameters of the window.
        /// </summary>
        /// <param name="dataStore">The DataStore.</param>
        /// <param name="SourceEngine">The source engine.</param>
        /// <param name="filterTransformations">The filter of transformations </param>
        /// <returns>
        /// </returns>
        public bool Init(DataStore dataStore, CAKEEngine SourceEngine, FilterTransformations filterTransformations, Core.Enums.RQSApp app = Core.Enums.RQSApp.KM)
        {
            bool result = false;

            // With a null data store nothing is loaded, the commands stay unwired and false is
            // returned.
            if (dataStore != null)
            {
                result = true;

                _DataStore = dataStore;
                _SourceEngine = SourceEngine;

                ViewModel.App = app;

                this.filterTransformations = filterTransformations;
                LoadAllArtifacts(filterTransformations);

                // Clears both the grid selection and the view model selection, so Accept cannot
                // return an item chosen before this Init.
                this.TransformationDataGridView.CurrentItem = null;
                this.TransformationDataGridView.SelectedItem = null;
                this.TransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTransformation = null;

                this.InitCommands();
            }

            return result;
        }


        /// <summary>
        /// Initializes the main parameters of the window.
        /// </summary>
        /// <param name="dataStore">The DataStore.</param>
        /// <param name="CurrentArtifacts">The list of artifacts.</param>
        /// <param name="filterTransformations">The filter of transformations </param>
        /// <returns>
        /// </returns>
        public bool Init(DataStore dataStore, IEnumerable<Artifact> CurrentArtifacts, FilterTransformations filterTransformations, Core.Enums.RQSApp app = Core.Enums.RQSApp.KM)
        {
            // This overload returns true only when the given list was loaded.
            bool result = false;

            // Count() walks the whole sequence once, and ToList below walks it again.
            if ((dataStore != null) && (CurrentArtifacts != null) && (CurrentArtifacts.Count() > 0))
            {
                this.CurrentArtifacts = CurrentArtifacts;
                // The rows are a copy of the caller's sequence, so later changes to it only show
                // after Refresh copies it again.
                ViewModel.Transformation = new ObservableCollection<Artifact>(CurrentArtifacts.ToList());
                result = true;
                this.TransformationDataGridView.CurrentItem = null;
                this.TransformationDataGridView.SelectedItem = null;
                this.TransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTransformation = null;
            }

            // Runs even when result is false, so the commands exist on every path through this
            // overload.
            this.InitCommands();

            return result;
        }

        /// <summary>
        /// Wires the window's commands (accept, search, copy, export and refresh) to their implementations.
        /// </summary>
        private void InitCommands()
        {
            // Each command only forwards to a private implementation; none of the implementations
            // reads the parameter.
            ViewModel.AcceptCommand = new DelegateCommand<object>(param =>
            {
                this.AcceptCommandImplementation(param);
            }
                );

            ViewModel.SearchCommand = new DelegateCommand<object>(param =>
            {
                this.SearchCommandImplementation(param);
            }
                );

            ViewModel.CopyToClipboardCommand = new DelegateCommand<object>(param =>
            {
                this.CopyToClipboardCommandImplementation(param);
            }
                );

            ViewModel.ExportToExcelCommand = new DelegateCommand<object>(param =>
            {
                this.ExportToExcelCommandImplementation(param);
            }
                );

            ViewModel.RefreshCommand = new DelegateCommand<object>(param =>
            {
                this.RefreshCommandImplementation(param);
            }
                );
        }

        /// <summary>
        /// Appends to ViewModel.Transformation instead of replacing it, so any reload must clear
        /// the collection first, as Refresh does. A value not matched by a case leaves every list
        /// null and adds nothing.
        /// </summary>
        private void LoadAllArtifacts(FilterTransformations filterTransformations)
        {
            if (ViewModel.Transformation == null)
            {
                ViewModel.Transformation = new ObservableCollection<Artifact>();
            }

            ArtifactType textGeneratorType = null;
            ArtifactType customTransformationType = null;
            ArtifactType modelTransformationType = null;

            ObservableCollection<Artifact> textGeneratorArtifacts = null;
            ObservableCollection<Artifact> customTransformationArtifacts = null;
            ObservableCollection<Artifact> modelTransformationArtifacts = null;

            switch (filterTransformations)
            {
                case FilterTransformations.OnlyTextGenerator:
                    textGeneratorType = _DataStore.Engine.SlotsGenerationAndTranslationArtifactType;
                    textGeneratorArtifacts = getArtifactsFromType(textGeneratorType);
                    break;

                case FilterTransformations.OnlyCustomTransformation:
                    customTransformationType = _DataStore.Engine.CustomTransformationArtifactType;
                    customTransformationArtifacts = getArtifactsFromType(customTransformationType);
                    break;

                case FilterTransformations.OnlyModelGeneration:
                    modelTransformationType = _DataStore.Engine.ModelGenerationArtifactType;
                    modelTransformationArtifacts = getArtifactsFromType(modelTransformationType);
                    break;

                case FilterTransformations.TextGeneratorAndCustomTransformation:
                    textGeneratorType = _DataStore.Engine.SlotsGenerationAndTranslationArtifactType;
                    customTransformationType = _DataStore.Engine.CustomTransformationArtifactType;

                    textGeneratorArtifacts = getArtifactsFromType(textGeneratorType);
                    customTransformationArtifacts = getArtifactsFromType(customTransformationType);
                    break;

                case FilterTransformations.TextGeneratorAndModelGeneration:
                    textGeneratorType = _DataStore.Engine.SlotsGenerationAndTranslationArtifactType;
                    modelTransformationType = _DataStore.Engine.ModelGenerationArtifactType;

                    textGeneratorArtifacts = getArtifactsFromType(textGeneratorType);
                    modelTransformationArtifacts = getArtifactsFromType(modelTransformationType);
                    break;

                case FilterTransformations.CustomTransformationAndModelGeneration:
                    customTransformationType = _DataStore.Engine.CustomTransformationArtifactType;
                    modelTransformationType = _DataStore.Engine.ModelGenerationArtifactType;

                    customTransformationArtifacts = getArtifactsFromType(customTransformationType);
                    modelTransformationArtifacts = getArtifactsFromType(modelTransformationType);
                    break;

                case FilterTransformations.AllTransformations:
                    textGeneratorType = _DataStore.Engine.SlotsGenerationAndTranslationArtifactType;
                    customTransformationType = _DataStore.Engine.CustomTransformationArtifactType;
                    modelTransformationType = _DataStore.Engine.ModelGenerationArtifactType;

                    textGeneratorArtifacts = getArtifactsFromType(textGeneratorType);
                    customTransformationArtifacts = getArtifactsFromType(customTransformationType);
                    modelTransformationArtifacts = getArtifactsFromType(modelTransformationType);
                    break;
            }

            // The call order fixes the row order. With AllTransformations and, say, 2 text
            // generator, 3 custom and 1 model artifacts, rows 1–2 are text generators, rows 3–5
            // are custom transformations and row 6 is the model artifact. Lists left null by the
            // switch are skipped.
            AddToTransformation(textGeneratorArtifacts);
            AddToTransformation(customTransformationArtifacts);
            AddToTransformation(modelTransformationArtifacts);

        }

        /// <summary>
        /// A null type yields an empty collection rather than an exception, so the switch needs no
        /// null checks.
        /// </summary>
        private ObservableCollection<Artifact> getArtifactsFromType(ArtifactType type)
        {
            if (type != null)
            {
                return new ObservableCollection<Artifact>(type.Artifacts());
            }

            return new ObservableCollection<Artifact>();
        }

        /// <summary>
        /// Null or empty input adds nothing. Each item is added only while the view model and its
        /// collection exist.
        /// </summary>
        private void AddToTransformation(ObservableCollection<Artifact> artifacts)
        {
            if (artifacts?.Count > 0)
            {
                foreach (var art in artifacts)
                {
                    if (ViewModel?.Transformation != null)
                    {
                        ViewModel.Transformation.Add(art);
                    }
                }
            }
        }

        /// <summary>
        /// Implementation of the command Accept command.
        /// </summary>
        /// <param name="sender"></param>
        private void AcceptCommandImplementation(object sender)
        {
            // With no selection, Accept does nothing and the window stays open.
            if (ViewModel.SelectedTransformation != null)
            {
                this.ArtifactSelected = ViewModel.SelectedTransformation;
                // Setting DialogResult on a window shown with ShowDialog closes it and makes
                // ShowDialog return true.
                this.DialogResult = true;
            }
        }

        private void PopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void SearchCommandImplementation(object sender)
        {
            // The override applies to the whole application, so it has to be reset to null
            // afterwards, as the last line does.
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

            this.TransformationDataGridView.View.SearchControl.Focus();

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void CopyToClipboardCommandImplementation(object sender)
        {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

            // Copies the grid's selected rows, not the whole of ViewModel.Transformation.
            this.TransformationDataGridView.CopySelectedItemsToClipboard();

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void ExportToExcelCommandImplementation(object sender)
        {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

            TransformationDataGridView.ExportXLS(null);

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void RefreshCommandImplementation(object sender)
        {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

            if (CurrentArtifacts != null)
            {
                // The old collection is emptied and discarded, and the view model then gets a
                // fresh copy of CurrentArtifacts.
                ViewModel.Transformation.Clear();
                ViewModel.Transformation = null;
                ViewModel.Transformation = new ObservableCollection<Artifact>(CurrentArtifacts.ToList());
                // Same selection reset as Init, because the previously current artifact belongs to
                // the discarded collection.
                this.TransformationDataGridView.CurrentItem = null;
                this.TransformationDataGridView.SelectedItem = null;
                this.TransformationDataGridView.SelectedItems = null;
                this.ViewModel.SelectedTransformation = null;
            }
            else if (_DataStore != null)
            {
                // Clearing is needed because LoadAllArtifacts only appends. Without it, each
                // refresh would duplicate the rows. A list given empty to the list overload
                // leaves no data store, and Refresh then does nothing.
                ViewModel.Transformation.Clear();
                LoadAllArtifacts(this.filterTransformations);
            }

            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only a DialogResult of false clears the cancel flag. Other values leave e.Cancel as
            // it arrived.
            if (this.DialogResult == false)
                e.Cancel = false;
        }
        private void TransformationDataGridView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // Keeps the view model selection in step with the grid's current row. Accept reads
            // only the view model side.
            ViewModel.SelectedTransformation = (Artifact)this.TransformationDataGridView.CurrentItem;
        }

        private void TransformationTableView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // A preview handler runs before the view processes the key. Marking Enter as handled
            // keeps it from the view even when nothing is selected and the window stays open.
            if (e.Key == Key.Return)
            {
                this.AcceptCommandImplementation(null);
                e.Handled = true;
            }
        }

        private void SearchControlFocus(object obj)
        {
            // When no search control is available, the panel is shown instead, and nothing is
            // focused in that call.
            if (this.TransformationTableView.SearchControl != null)
            {
                this.TransformationTableView.SearchControl.Focus();
            }
            else
            {
                this.TransformationTableView.ShowSearchPanel(true);
            }
        }

    }
}
