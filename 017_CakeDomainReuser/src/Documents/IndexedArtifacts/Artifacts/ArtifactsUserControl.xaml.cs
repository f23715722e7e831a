/*
 * Code-behind for a control that pairs an artifacts grid with an artifact viewer and lays them out
 * either side by side or stacked. Init fills the view model, applies the starting layout,
 * initialises both child controls with the same data store, wires the orientation command and sets
 * the DataContext last. RelocateComponents writes grid sizes, separator placement and tab position
 * into the view model. The view then picks these up through property notifications.
 * LoadArtifactInformation can reload the grid and remembers a fallback artifact from the store's
 * engine.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    /// <summary>
    /// Lógica de interacción para ArtifactsUserControl.xaml
    /// </summary>
    public partial class ArtifactsUserControl : UserControl
    {
        /// <summary>
        /// Stays null until LoadArtifactInformation first runs, and after that it is never
        /// replaced.
        /// </summary>
        private Artifact lastArtifactSelected = null;

        #region Init functions

        public ArtifactsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the control is used, because ViewModel.DataStore is read by the other
        /// methods and starts unset.
        /// </summary>
        public void Init(DataStore dataStore)
        {
            this.ViewModel.DataStore = dataStore;
            // Copies the grid's selection as it stands at this moment; later selection changes in
            // the grid are not mirrored by this one assignment.
            this.ViewModel.ArtifactSelected = this.ArtifactsGrid.ViewModel.ArtifactSelected;

            // Starts in the side-by-side layout (true) rather than the stacked one that the view
            // model's field defaults describe.
            ViewModel.RelocateComponents = true;
            RelocateComponents(ViewModel.RelocateComponents);

            this.ArtifactsGrid.Init(dataStore, true);
            this.ArtifactsViewer.Init(dataStore, null, this.ViewModel.ArtifactSelected, null);
            // The lambda ignores its parameter and does not flip RelocateComponents; it re-applies
            // whatever value the flag holds when the command runs.
            ViewModel.ChangeOrientation = new DelegateCommand<object>((param) => { RelocateComponents(ViewModel.RelocateComponents); });
            // Set after all view-model values are filled, so the first binding pass already sees
            // the chosen layout and commands.
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// When true, grid and viewer share row 0 in columns 0 and 2 with a 10-wide separator in
        /// column 1; when false, they sit in rows 0 and 2 with a 10-high separator in row 1.
        /// </summary>
        private void RelocateComponents(bool isVerticalOrientation)
        {
            if (isVerticalOrientation)
            {
                ViewModel.RowHeight0 = new GridLength(1, GridUnitType.Star);
                // For Auto sizing the numeric 1 is ignored; the row takes its content's height.
                ViewModel.RowHeight2 = new GridLength(1, GridUnitType.Auto);
                ViewModel.ColumnWidth0 = new GridLength(1, GridUnitType.Star);
                ViewModel.ColumnWidth2 = new GridLength(1, GridUnitType.Star);

                ViewModel.SeparatorRow = 0;
                ViewModel.SeparatorColumn = 1;
                // NaN lets the separator size itself along the axis it stretches over.
                ViewModel.SeparatorHeight = Double.NaN;
                ViewModel.SeparatorWidth = 10;
                ViewModel.SeparatorVerticalAlignment = VerticalAlignment.Stretch;
                ViewModel.SeparatorHorizontalAlignment = HorizontalAlignment.Center;

                ViewModel.RightHandSideTabRow = 0;
                ViewModel.RightHandSideTabColumn = 2;

                // Modifica el nombre de las pestañas que contienen los subcomponentes 
                ViewModel.OrientationComponentsLabel = String.Format(ArtifactsResources.OrientationComponnetsLabel, ArtifactsResources.VerticalOrientation);
            }
            else
            {
                ViewModel.RowHeight0 = new GridLength(1, GridUnitType.Star);
                ViewModel.RowHeight2 = new GridLength(1, GridUnitType.Star);
                ViewModel.ColumnWidth0 = new GridLength(1, GridUnitType.Star);
                ViewModel.ColumnWidth2 = new GridLength(1, GridUnitType.Auto);

                ViewModel.SeparatorRow = 1;
                ViewModel.SeparatorColumn = 0;
                ViewModel.SeparatorHeight = 10;
                ViewModel.SeparatorWidth = Double.NaN;
                ViewModel.SeparatorVerticalAlignment = VerticalAlignment.Center;
                ViewModel.SeparatorHorizontalAlignment = HorizontalAlignment.Stretch;

                ViewModel.RightHandSideTabRow = 2;
                ViewModel.RightHandSideTabColumn = 0;

                // Modifica el nombre de las pestañas que contienen los subcomponentes 
                ViewModel.OrientationComponentsLabel = String.Format(ArtifactsResources.OrientationComponnetsLabel, ArtifactsResources.HorizontalOrientation);
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Re-initialises the viewer with the given artifact and returns the bool that the viewer's
        /// Init reports.
        /// </summary>
        private bool ArtifactViewer_LoadNewArtifact(Artifact artifact)
        {
            bool cargada = false;
            cargada = ArtifactsViewer.Init(this.ViewModel.DataStore, null, artifact, null);
            return cargada;
        }

        /// <summary>
        /// With refreshArtifacts false, the grid is left as it is and only the fallback artifact is
        /// checked.
        /// </summary>
        public void LoadArtifactInformation(bool refreshArtifacts)
        {
            if (refreshArtifacts)
            {
                this.ArtifactsGrid.LoadArtifactsDataGridView();
            }

            // Only fills the field the first time; later calls keep the first domain artifact even
            // if the engine's value changes.
            if (lastArtifactSelected == null)
            {
                lastArtifactSelected = this.ViewModel.DataStore.Engine.DomainArtifact;
            }
        }
        #endregion
    }
}
