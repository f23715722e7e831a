/*
 * Shows one artifact inside a WPF control. An Init overload fills the bound view model with the
 * artifact's attributes, builds the syntax-analysis, formal-representation, model, image and
 * content views, and hands them to the ribbon that hosts them. While an artifact is shown, the
 * engine's SCM points at it, and it is pointed there again each time focus is gained. When the
 * host window closes, the SCM is pointed back: to the parent artifact or the domain inside an
 * ArtifactViewerWindow, and to the domain in any other window. The dataStore, parentArtifact and
 * currentArtifact fields are shared by those handlers. The closing handlers end in Dispose, which
 * drops that state and detaches them.
 */
using DevExpress.XtraSpellChecker;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.ComponentModel;
using Cake.Engine;
using Cake.Indexer;
using Privara.Windows.MVVM.ViewModels;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Content;
using KnowledgeManager.PL;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// Interaction logic for ArtifactViewerUserControl.xaml
    /// </summary>
    public partial class ArtifactViewerUserControl : UserControl, IDisposable
    {
        /// <summary>
        /// Cache whose Engine every SCM switch goes through. It is null before Init and after
        /// Dispose, and each handler checks it, so late events switch nothing.
        /// </summary>
        private DataStore dataStore;

        /// <summary>
        /// Parent supplied by the caller rather than read from the artifact. The SCM returns to it
        /// when an ArtifactViewerWindow closes, and it is passed on to the formal-representation
        /// view.
        /// </summary>
        private Artifact parentArtifact;

        /// <summary>
        /// Artifact being shown; GotFocus points the SCM back at it and Init fills the view model
        /// from it.
        /// </summary>
        private Artifact currentArtifact;

        /// <summary>
        /// Defaults to true, so the ribbon and attributes appear unless a caller turns them off
        /// first.
        /// </summary>
        private bool showRibbon = true;

        /// <summary>
        /// Builds an Engine Artifact Viewer
        /// </summary>
        public ArtifactViewerUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds an Artifact Viewer
        /// </summary>
        /// <param name="engine">The Engine</param>
        /// <param name="parentArtifact">The parent Artifact</param>
        /// <param name="artifact">The Artifact</param>
        /// <param name="syntaxAnalysiss">The Artifact Syntax Analysis list</param>
        public bool Init(CAKEEngine engine, Artifact parentArtifact, Artifact artifact, List<SyntaxAnalysis> syntaxAnalysiss, bool isReadOnly = false)
        {
            // Wraps a bare engine in a new cache and always lays the viewer out in the QUARINOR
            // arrangement.
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            // This six-argument call binds to the private Init, whose fifth parameter is
            // isQuarinor, because its plain bool parameters match better than the public
            // overload's bool?.
            return Init(dataStore, parentArtifact, artifact, syntaxAnalysiss, true, isReadOnly);
        }

        /// <summary>
        /// Builds an Artifact Viewer
        /// </summary>
        /// <param name="dataStore">The cache for this endeavour</param>
        /// <param name="parentArtifact">The parent Artifact</param>
        /// <param name="artifact">The Artifact</param>
        /// <param name="syntaxAnalysiss">The Artifact Syntax Analysis list</param>
        /// <param name="isQuarinor">If it's QUARINOR</param>
        /// <param name="isReadOnly">Sets this Artifact viewer in read only</param>
        public bool Init(DataStore dataStore, Artifact parentArtifact, Artifact artifact, List<SyntaxAnalysis> syntaxAnalysiss, bool isReadOnly = false, bool? isQuarinor = null)
        {
            // A null isQuarinor means the side-by-side arrangement.
            return Init(dataStore, parentArtifact, artifact, syntaxAnalysiss, isQuarinor ?? false, isReadOnly);
        }

        /// <summary>
        /// Set read only mode on the controls.
        /// </summary>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        public void SetReadOnlyModeOnControls(bool isReadOnly)
        {
            // Only the ribbon's controls are switched; this control's fields and view model stay
            // as they are.
            this.myArtifactViewerRibbon.SetReadOnlyModeOnControls(isReadOnly);
        }

        /// <summary>
        /// QUARINOR stacks the tabs under the attributes with a horizontal 10-pixel separator in row 1;
        /// otherwise they sit in column 2 beside a vertical 10-pixel separator in column 1. NaN
        /// leaves the other separator dimension to the layout.
        /// </summary>
        private void RelocateComponents(bool isQuarinor)
        {
            // Example: with true, the tabs move from row 0 column 2 to row 2 column 0, and rows 0
            // and 2 each take 1* of the leftover height. With false, row 2 sizes to its content
            // and columns 0 and 2 split the width as 1* each.
            if (isQuarinor)
            {
                ViewModel.RowHeight0 = new GridLength(1, GridUnitType.Star);
                ViewModel.RowHeight2 = new GridLength(1, GridUnitType.Star);
                ViewModel.ColumnWidth0 = new GridLength(1, GridUnitType.Star);
                ViewModel.ColumnWidth2 = new GridLength(1, GridUnitType.Auto);
                ViewModel.SeparatorRow = 1;
                ViewModel.SeparatorColumn = 0;
                ViewModel.SeparatorHeight = 10;
                ViewModel.SeparatorWidth = double.NaN;
                ViewModel.SeparatorVerticalAlignment = VerticalAlignment.Center;
                ViewModel.SeparatorVerticalAlignment = VerticalAlignment.Center;
                ViewModel.SeparatorHorizontalAlignment = HorizontalAlignment.Stretch;
                ViewModel.RightHandSideTabRow = 2;
                ViewModel.RightHandSideTabColumn = 0;
            }
            else
            {
                ViewModel.RowHeight0 = new GridLength(1, GridUnitType.Star);
                ViewModel.RowHeight2 = new GridLength(1, GridUnitType.Auto);
                ViewModel.ColumnWidth0 = new GridLength(1, GridUnitType.Star);
                ViewModel.ColumnWidth2 = new GridLength(1, GridUnitType.Star);
                ViewModel.SeparatorRow = 0;
                ViewModel.SeparatorColumn = 1;
                ViewModel.SeparatorHeight = double.NaN;
                ViewModel.SeparatorWidth = 10;
                ViewModel.SeparatorVerticalAlignment = VerticalAlignment.Stretch;
                ViewModel.SeparatorHorizontalAlignment = HorizontalAlignment.Center;
                ViewModel.RightHandSideTabRow = 0;
                ViewModel.RightHandSideTabColumn = 2;
            }
        }

        /// <summary>
        /// Both public overloads end here, and the return value is always true. The fields are
        /// stored first so the focus and closing handlers attached below can read them.
        /// </summary>
        private bool Init(DataStore dataStore, Artifact parentArtifact, Artifact artifact, List<SyntaxAnalysis> syntaxAnalysiss, bool isQuarinor, bool isReadOnly)
        {
            bool result = true;
            this.dataStore = dataStore;
            this.parentArtifact = parentArtifact;
            this.currentArtifact = artifact;

            // Layout values are written before any view is built, so they are in place when
            // DataContext is bound at the end.
            RelocateComponents(isQuarinor);

            // Attributes are hidden in the QUARINOR layout and whenever the ribbon is hidden.
            ViewModel.IsAttributesVisible = !isQuarinor && ShowRibbon;
            ViewModel.IsRibbonVisible = ShowRibbon;
            // Syntax analysis starts hidden and is shown below only when analyses exist. Model and
            // image tabs are forced on, so their branches below run for every non-null artifact.
            ViewModel.IsSyntaxAnalysisVisible = false;
            ViewModel.IsModelTabVisible = true;
            ViewModel.IsImageTabVisible = true;

            SyntaxAnalysisViewer syntaxAnalysisViewer = null;
            FormalRepresentation formalRepresentationViewer = null;
            TermModelContainer modelContainer = null;
            ImageUserControl imageUserControl = null;
            ContentContainer contentContainer = null;

            // With a null artifact none of this runs: the view model keeps its constructor
            // placeholders and the ribbon receives only null views.
            if (this.currentArtifact != null)
            {
                // switch internal SCM to be this artifact

                dataStore.Engine.SCM_SwitchSCMToArtifact(artifact);

                // GetWindow returns null while the control is not inside a window, and then no
                // Closing handler is attached. The exact-type test sends subclasses of
                // ArtifactViewerWindow to the other branch.
                Window ownerWindow = Window.GetWindow(this);
                if (ownerWindow?.GetType() == typeof(ArtifactViewerWindow))
                {
                    // Removing before adding keeps a single subscription when Init is called again
                    // on the same control.
                    ownerWindow.Closing -= ArtifactViewerUserControl_Closing;
                    ownerWindow.Closing += ArtifactViewerUserControl_Closing;
                }
                else if (ownerWindow != null)
                {
                    ownerWindow.Closing -= OwnerWindow_Closing;
                    ownerWindow.Closing += OwnerWindow_Closing;
                }
                // GotFocus is a bubbling routed event, so focus landing on any child element also
                // points the SCM back at this artifact.
                this.GotFocus -= ArtifactViewerUserControl_GotFocus;
                this.GotFocus += ArtifactViewerUserControl_GotFocus;

                ViewModel.Identifier = this.currentArtifact.InternalCode;
                ViewModel.Name = artifact.Name;
                ViewModel.PhysicalName = artifact.Physical_LocationString;

                ViewModel.Type = artifact.ArtifactType.NameFormat;
                ViewModel.Description = artifact.Description;
                ViewModel.SourceUri = artifact.URI_TO_Source;
                ViewModel.Indexed = artifact.Indexed;
                ViewModel.Language = artifact.Language.Name;

                // The parent shown in the attributes is the artifact's own parent, not the
                // parentArtifact argument.
                Artifact parent = artifact.GetParentArtifact();
                ViewModel.HasParentArtifact = parent != null;

                ViewModel.IsDisconnectedFromEngine = this.currentArtifact.IsDisconnectedFromEngine;

                if (ViewModel.HasParentArtifact)
                {
                    ViewModel.IsParentDisconnectedFromEngine = parent.IsDisconnectedFromEngine;
                    ViewModel.ParentArtifactIdentifier = parent.InternalCode;
                    ViewModel.ParentArtifactName = parent.Name;
                    ViewModel.ParentArtifactType = parent.ArtifactType.NameFormat;
                }
                else
                {
                    // Without a parent these fields are reset, so values from an earlier Init on
                    // the same control do not remain.
                    ViewModel.IsParentDisconnectedFromEngine = false;
                    ViewModel.ParentArtifactIdentifier = 0;
                    ViewModel.ParentArtifactName = null;
                    ViewModel.ParentArtifactType = null;
                }

                ObservableCollection<RSHPKEComposite> relationships = null;
                // Returns null if loading throws; the exception is logged, and the
                // formal-representation viewer is then not built.
                relationships = LoadRelationshipsTreeListView(artifact, true);

                // Analyses passed by the caller take precedence; otherwise they are parsed from
                // the XML in the artifact's Comments. A non-null empty list still shows the tab,
                // while a null parse result hides it.
                if (syntaxAnalysiss == null)
                {
                    SyntaxAnalysis[] syntaxAnalysisArray = SyntaxAnalysisExtensions.FromXml(artifact.Comments, dataStore.Engine);
                    if (syntaxAnalysisArray != null)
                    {
                        syntaxAnalysiss = new List<SyntaxAnalysis>(syntaxAnalysisArray);
                    }
                }

                // Set true for every non-null artifact, even when no formal-representation viewer
                // is built below.
                ViewModel.IsFormalRepresentationVisible = true;
                ViewModel.IsSyntaxAnalysisVisible = syntaxAnalysiss != null;

                if (ViewModel.IsSyntaxAnalysisVisible)
                {
                    syntaxAnalysisViewer = new SyntaxAnalysisViewer();
                    syntaxAnalysisViewer.syntaxAnalysisView.Init(syntaxAnalysiss);
                }

                // For a null collection the null-conditional yields null, and the lifted
                // comparison null > 0 is false, so both null and empty skip this viewer. Editing
                // is enabled exactly when the viewer is not read-only.
                if (relationships?.Count > 0)
                {
                    formalRepresentationViewer = new FormalRepresentation();
                    formalRepresentationViewer.formalRepresentationModelView.Init(dataStore, this.parentArtifact, artifact, relationships, !isReadOnly);
                }

                if (ViewModel.IsModelTabVisible)
                {
                    modelContainer = new TermModelContainer();
                    modelContainer.Init(dataStore, null, false, isReadOnly, artifact);
                }

                if (ViewModel.IsImageTabVisible)
                {
                    imageUserControl = new ImageUserControl();
                    imageUserControl.Init(dataStore, null, false, false, artifact, isReadOnly);
                }

                // The content view is built for every non-null artifact, without a visibility
                // flag.
                contentContainer = new ContentContainer();
                contentContainer.Init(this.currentArtifact, isReadOnly);
            }

            // Any view left null above reaches the ribbon as null, and the ribbon also receives
            // the view model itself.
            myArtifactViewerRibbon.Init(dataStore, ViewModel, syntaxAnalysisViewer, formalRepresentationViewer, modelContainer, imageUserControl, contentContainer);

            // Resetting to null first makes bindings re-read the view model even when it is the
            // same instance as before.
            DataContext = null;
            DataContext = ViewModel;

            return result;
        }

        /// <summary>
        /// Used when the host is any window other than ArtifactViewerWindow: the SCM goes back to
        /// the domain, never to the parent artifact.
        /// </summary>
        private void OwnerWindow_Closing(object sender, CancelEventArgs e)
        {
            if (dataStore?.Engine != null)
            {
                dataStore.Engine.SCM_SwitchSCMToDomain();
            }
            Dispose();
        }

        private void ArtifactViewerUserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            if (dataStore?.Engine != null)
            {
                dataStore.Engine.SCM_SwitchSCMToArtifact(this.currentArtifact);
            }
        }

        private void ArtifactViewerUserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            if (dataStore?.Engine != null)
            {
                dataStore.Engine.SCM_SwitchSCMToDomain();
            }
        }

        /// <summary>
        /// Used inside ArtifactViewerWindow. The SCM returns to the parent artifact given to Init,
        /// or to the domain when there was none, before the control tears itself down.
        /// </summary>
        private void ArtifactViewerUserControl_Closing(object sender, CancelEventArgs e)
        {
            if (dataStore?.Engine != null)
            {
                if (parentArtifact == null)
                {
                    dataStore.Engine.SCM_SwitchSCMToDomain();
                }
                else
                {
                    dataStore.Engine.SCM_SwitchSCMToArtifact(this.parentArtifact);
                }
            }
            Dispose();
        }

        /// <summary>
        /// This method is called when [window loaded] event occurs.
        /// </summary>
        internal void Load_Window()
        {
            // Starts with the attributes expander collapsed and the ribbon's root node selected
            // and expanded.
            attributesGridExpander.Collapse();
            this.myArtifactViewerRibbon.SetSelectedRootNodeAndExpand();
        }


        /// <summary>
        /// Loads the relationships tree list view.
        /// </summary>
        /// <param name="artifact">The artifact.</param>
        /// <param name="createRootNodeForArtifact">if set to <c>true</c> [create root node for artifact].</param>
        /// <returns></returns>
        public static ObservableCollection<RSHPKEComposite> LoadRelationshipsTreeListView(Artifact artifact, bool createRootNodeForArtifact)
        {
            // Static, so it needs no viewer instance. It returns null for a null artifact or when
            // loading throws; the exception is logged, not rethrown.
            ObservableCollection<RSHPKEComposite> observableCollection = null;

            if (artifact != null)
            {
                try
                {
                    observableCollection = RSHPKEComposite.LoadCompositesFromArtifact(artifact, createRootNodeForArtifact, false);
                }
                catch (Exception exception)
                {
                    LogV15.GetInstance().WriteException(exception);
                }
            }
            return observableCollection;
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [show ribbon].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show ribbon]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowRibbon
        {
            get
            {
                return showRibbon;
            }

            set
            {
                // Only Init reads this value, so it must be set before Init; changing it later
                // leaves the view model as it is.
                this.showRibbon = value;
            }
        }
        #endregion

        #region IDisposable Support

        #region Custom Methods
        /// <summary>
        /// This method is called when [window loaded] event occurs.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree. Unsubscribing
            // after the first run keeps later loads from collapsing the attributes again.
            Load_Window();
            this.Loaded -= UserControl_Loaded;
        }
        #endregion

        /// <summary>
        /// Runs from both closing handlers and from ArtifactViewerWindow.Dispose, so it can run
        /// twice. On the second pass the ribbon and view model are already null and their Dispose
        /// calls are skipped.
        /// </summary>
        public void Dispose()
        {
            if (this.myArtifactViewerRibbon != null)
                this.myArtifactViewerRibbon.Dispose();
            this.myArtifactViewerRibbon = null;
            this.dataStore = null;
            this.parentArtifact = null;
            this.currentArtifact = null;
            // The same window-type test as in Init picks the handler to remove. A new delegate for
            // the same method on the same instance equals the stored one, so the removal matches.
            Window ownerWindow = Window.GetWindow(this);
            if (ownerWindow?.GetType() == typeof(ArtifactViewerWindow))
            {
                ownerWindow.Closing -= new CancelEventHandler(ArtifactViewerUserControl_Closing);
            }
            else if (ownerWindow != null)
            {
                ownerWindow.Closing -= new CancelEventHandler(OwnerWindow_Closing);
            }
            this.GotFocus -= ArtifactViewerUserControl_GotFocus;
            if (ViewModel != null)
            {
                // Disposed after the ribbon, which received this view model in Init.
                ViewModel.Dispose();
            }
            ViewModel = null;
            DataContext = null;
        }
        #endregion
    }
}
