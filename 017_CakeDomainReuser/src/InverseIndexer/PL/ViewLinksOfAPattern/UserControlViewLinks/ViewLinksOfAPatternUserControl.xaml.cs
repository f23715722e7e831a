/*
 * Shows, for one selected pattern, the transformation links it takes part in: as source in the
 * LinkWith grid and as target in the LinkBy grid. Init stores the data store and pattern on the
 * view model and creates empty collections. It then calls Load and only after that wires the
 * commands. Load reads each transformation artifact of the engine, rebuilds its target-to-source
 * link dictionary and keeps the pairs that touch the selected pattern as (source, target,
 * artifact, link) tuples. Every command takes a bool that picks the LinkBy grid (true) or the
 * LinkWith grid (false), and editing a transformation clears both lists and loads them again.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.AddEditTransformationWindow;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks;
using Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked;
using Cake.Engine;
using Cake.Utilities;
using Core.Enums;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;
using System.Linq;
using Cake.DomainReuser.BLL.InverseIndexer;
using System.Text;

namespace Cake.DomainReuser.InverseIndexer.PL.ViewLinksOfAPattern.UserControlViewLinks
{
    /// <summary>
    /// Lógica de interacción para ViewLinksOfAPatternUserControl.xaml
    /// </summary>
    public partial class ViewLinksOfAPatternUserControl : UserControl
    {
        Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>> LogForAllLink;
        /// <summary>
        /// Maps each listed tuple to the whole target-to-source link dictionary of the artifact it
        /// was found in, so a row can be traced back to all the links of its transformation.
        /// </summary>
        private Dictionary<Tuple<Pattern, Pattern, Artifact, Link>, Dictionary<Pattern, Dictionary<Pattern, Link>>> AllDictionaries;

        /// <summary>
        /// Aplicacion desde la que se lanza la herramienta
        /// </summary>
        private RQSApp _app;

        /// <summary>
        /// Indica el usuario activo
        /// </summary>
        private string _activeUser;
        public ViewLinksOfAPatternUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa este formulario
        /// </summary>
        /// <param name="dataStore">Data Store</param>
        /// <param name="PatternSelected">Sort act. por la cual se enlaza</param>
        public void Init(DataStore dataStore, Pattern PatternSelected, RQSApp app, string activeUser)
        {
            _app = app;
            _activeUser = activeUser;
            // Each call to Init starts both dictionaries empty, so nothing from an earlier pattern
            // is kept.
            LogForAllLink = new Dictionary<string, Tuple<StringBuilder, List<List<Meta>>>>();
            AllDictionaries = new Dictionary<Tuple<Pattern, Pattern, Artifact, Link>, Dictionary<Pattern, Dictionary<Pattern, Link>>>();

            ViewModel.DataStore = dataStore;
            ViewModel.PatternSelected = PatternSelected;

            // The collections must exist before Load, because Load calls Contains and Add on
            // LinkWith and LinkBy.
            ViewModel.DictionaryPatternsLinked = new Dictionary<Pattern, Dictionary<Pattern, Link>>();
            ViewModel.LinkWith = new ObservableCollection<Tuple<Pattern, Pattern, Artifact, Link>>();
            ViewModel.LinkBy = new ObservableCollection<Tuple<Pattern, Pattern, Artifact, Link>>();

            // Without a data store or a pattern the grids stay empty, but the commands below are
            // still wired.
            if (ViewModel.DataStore != null && ViewModel.PatternSelected != null)
                Load();

            // Commands are bound after Load; each receives a bool from the view, true for the
            // LinkBy grid and false for the LinkWith grid.
            ViewModel.Search = new DelegateCommand<bool>((param) => SearchCommandImplementation(param));
            ViewModel.EditTransformationCommand = new DelegateCommand<bool>((param) => EditTransformationCommandImplementation(param));
            ViewModel.EditLinkCommand = new DelegateCommand<bool>((param) => EditLinkCommandImplementation(param));
            ViewModel.CopyToClipboardCommand = new DelegateCommand<bool>((param) => CopyToClipboardCommandImplementation(param));
            ViewModel.ExportToExcelCommand = new DelegateCommand<bool>((param) => ExportToExcelCommandImplementation(param));
            ViewModel.Refresh = new DelegateCommand<bool>((param) => RefreshCommandImplementation(param));
        }

        private void Load()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            List<Artifact> artifacts = null;
            CakeIntegerDictionary<Artifact> artifactInconsistences = null;
            string connectionRepository = string.Empty;
            Artifact artifactPattern = null;
            Link link = null;

            // With no engine nothing is read, and both grids keep the empty collections built in
            // Init.
            if (ViewModel.DataStore.Engine != null)
            {
                ViewModel.DataStore.Engine.LoadArtifacts(ViewModel.DataStore.Engine.SlotsGenerationAndTranslationArtifactType, true, false);

                artifacts = ViewModel.DataStore.Engine.SlotsGenerationAndTranslationArtifactType.Artifacts();

                if (artifacts?.Count > 0)
                {
                    foreach (Artifact artifact in artifacts)
                    {
                        // Comments holds the source connection of a transformation from another
                        // ontology. Only transformations within this ontology (empty Comments) are
                        // read, because both paths are resolved against this engine.
                        if (string.IsNullOrWhiteSpace(artifact.Comments))
                        {
                            // Contents are loaded only when missing, so the metas are there before
                            // LoadStructuresFromMetas reads them.
                            if (!artifact.IsLoaded)
                            {
                                artifact.LoadContents(true, false, ref artifactInconsistences);
                            }

                            Artifact artifactaTM = artifact;
                            connectionRepository = InverseIndexerStaticFunctions.GetConnectionName(artifact.Comments);

                            // A new dictionary per artifact, so each tuple stored in
                            // AllDictionaries points at the links of its own transformation only.
                            Dictionary<Pattern, Dictionary<Pattern, Link>> DictionaryLinks = new Dictionary<Pattern, Dictionary<Pattern, Link>>();

                            // Fills DictionaryLinks as target pattern to source pattern to link,
                            // using the same engine for both sides, and appends to the log shared
                            // by all artifacts.
                            ManagmentPatternsLinksUserControl.LoadStructuresFromMetas(ViewModel.DataStore, ref artifactaTM, artifactaTM.Comments, ViewModel.DataStore.Engine, ViewModel.DataStore.Engine, ref DictionaryLinks, connectionRepository, ref LogForAllLink);

                            if (DictionaryLinks != null && DictionaryLinks.Keys?.Count > 0)
                            {
                                foreach (Pattern patternTarget in DictionaryLinks.Keys)
                                {
                                    if (DictionaryLinks[patternTarget] != null && DictionaryLinks[patternTarget].Keys?.Count > 0)
                                    {
                                        foreach (Pattern patternSource in DictionaryLinks[patternTarget].Keys)
                                        {
                                            // Patterns are matched by InternalCode rather than by
                                            // reference, so Pattern objects built per artifact
                                            // still match the selected one.
                                            if (patternSource.InternalCode == ViewModel.PatternSelected.InternalCode)
                                            {
                                                // The meta's artifact is only tested for presence:
                                                // when the first meta of the first list has one, the
                                                // row carries the loop's transformation artifact and
                                                // the link; otherwise both are null and the row
                                                // cannot be edited by the commands.
                                                artifactPattern = DictionaryLinks[patternTarget][patternSource]?.Metas?.First()?.First()?.Artifact;
                                                if (artifactPattern != null)
                                                {
                                                    artifactPattern = artifact;
                                                    link = DictionaryLinks[patternTarget][patternSource];
                                                }
                                                else
                                                {
                                                    artifactPattern = null;
                                                    link = null;
                                                }

                                                Tuple<Pattern, Pattern, Artifact, Link> itemTuplet = new Tuple<Pattern, Pattern, Artifact, Link>(patternSource, patternTarget, artifactPattern, link);
                                                // Tuple equality compares all four items, so the
                                                // same source, target, artifact and link found again
                                                // is not listed twice.
                                                if (!ViewModel.LinkWith.Contains(itemTuplet))
                                                {
                                                    ViewModel.LinkWith.Add(itemTuplet);
                                                    AllDictionaries.Add(itemTuplet, DictionaryLinks);
                                                }
                                            }

                                            // A pattern linked to itself passes both this check
                                            // and the one above, so it shows in both grids.
                                            if (patternTarget.InternalCode == ViewModel.PatternSelected.InternalCode)
                                            {
                                                artifactPattern = DictionaryLinks[patternTarget][patternSource]?.Metas?.First()?.First()?.Artifact;
                                                if (artifactPattern != null)
                                                {
                                                    artifactPattern = artifact;
                                                    link = DictionaryLinks[patternTarget][patternSource];
                                                }
                                                else
                                                {
                                                    artifactPattern = null;
                                                    link = null;
                                                }
                                                Tuple<Pattern, Pattern, Artifact, Link> itemTuplet = new Tuple<Pattern, Pattern, Artifact, Link>(patternSource, patternTarget, artifactPattern, link);

                                                if (!ViewModel.LinkBy.Contains(itemTuplet))
                                                {
                                                    ViewModel.LinkBy.Add(itemTuplet);
                                                    // The indexer is used rather than Add, so a
                                                    // self-link tuple already stored by the LinkWith
                                                    // branch is overwritten instead of throwing.
                                                    AllDictionaries[itemTuplet] = DictionaryLinks;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The first row of each grid is selected so the commands have a selection right after
            // loading; with an empty list the previous selection is left as it was.
            if (ViewModel.LinkBy?.Count > 0)
            {
                ViewModel.SelectedPatternLinksBy = ViewModel.LinkBy.First<Tuple<Pattern, Pattern, Artifact, Link>>();
            }
            if (ViewModel.LinkWith?.Count > 0)
            {
                ViewModel.SelectedPatternLinksWith = ViewModel.LinkWith.First<Tuple<Pattern, Pattern, Artifact, Link>>(); ;
            }
            // The wait cursor set at the start is cleared only here, after both grids are filled.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens or focuses the grid search box for the grid chosen by the flag.
        /// </summary>
        private void SearchCommandImplementation(bool LinkBy)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            if (LinkBy)
            {
                // An enabled search box already on screen just gets focus; otherwise the search
                // panel is shown.
                if (TableViewLinkBy.SearchControl != null && TableViewLinkBy.SearchControl.IsEnabled)
                {
                    TableViewLinkBy.SearchControl.Focus();
                }
                else
                {
                    TableViewLinkBy.ShowSearchPanel(true);
                }
            }
            else
            {
                if (TableViewLinkWith.SearchControl != null && TableViewLinkWith.SearchControl.IsEnabled)
                {
                    TableViewLinkWith.SearchControl.Focus();
                }
                else
                {
                    TableViewLinkWith.ShowSearchPanel(true);
                }
            }
            

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the transformation editor for the selected row and reloads both grids when it
        /// closes.
        /// </summary>
        private void EditTransformationCommandImplementation(bool LinkBy)
        {
            Artifact artifactPattern = null;

            // Item3 is null for rows whose link had no artifact on its first meta, as set up in
            // Load.
            if (LinkBy)
                artifactPattern = ViewModel.SelectedPatternLinksBy.Item3;
            else
                artifactPattern = ViewModel.SelectedPatternLinksWith.Item3;

            AddEditTransformationWindow formTransformation = new AddEditTransformationWindow();
            formTransformation.Init(ViewModel.DataStore, ref artifactPattern, ViewModel.DataStore.Indexer.IndexerConfiguration.InternalCode, Program.AssemblyTitle, _activeUser, _app, false);
            // Fresh pattern collections preset to exactly the selected pair: Item1 as source and
            // Item2 as target.
            formTransformation.ManagmentUserControl.SelectedTargetPatterns = new ObservableCollection<Pattern>();
            formTransformation.ManagmentUserControl.SelectedSourcePatterns = new ObservableCollection<Pattern>();

            if (LinkBy)
            {
                formTransformation.ManagmentUserControl.SelectedSourcePatterns.Add(ViewModel.SelectedPatternLinksBy.Item1);
                formTransformation.ManagmentUserControl.SelectedTargetPatterns.Add(ViewModel.SelectedPatternLinksBy.Item2);
            }
            else 
            {
                formTransformation.ManagmentUserControl.SelectedSourcePatterns.Add(ViewModel.SelectedPatternLinksWith.Item1);
                formTransformation.ManagmentUserControl.SelectedTargetPatterns.Add(ViewModel.SelectedPatternLinksWith.Item2);
            }
            
            // Modal; the grids are rebuilt after it returns whatever the dialog result.
            formTransformation.ShowDialog();

            // Both lists are cleared first because Load only appends to them.
            if (ViewModel.LinkBy?.Count > 0)
                ViewModel.LinkBy.Clear();

            if (ViewModel.LinkWith?.Count > 0)
                ViewModel.LinkWith.Clear();
            
            Load();
        }

        /// <summary>
        /// Edits the slot links of the selected row's link and, if accepted, rewrites its metas on
        /// the transformation artifact.
        /// </summary>
        private void EditLinkCommandImplementation(bool LinkBy)
        {
            Link link = null;
            Artifact artifactPattern = null;

            if (LinkBy)
            {
                artifactPattern = ViewModel.SelectedPatternLinksBy.Item3;
                link = ViewModel.SelectedPatternLinksBy.Item4;
            }
            else
            {
                artifactPattern = ViewModel.SelectedPatternLinksWith.Item3;
                link = ViewModel.SelectedPatternLinksWith.Item4;
            }
            
            Dictionary<Pattern_SLOT, List<Artifact>> SlotAlreadyLinkedWithArtifacts = new Dictionary<Pattern_SLOT, List<Artifact>>();

            PatternSlotLinkedWindow patternSlotLinkedWindow = new PatternSlotLinkedWindow();
            // The link is passed by ref, so the window may replace the reference used below.
            patternSlotLinkedWindow.Init(ViewModel.DataStore, ref link, Program.AssemblyTitle, _app);
            patternSlotLinkedWindow.ShowDialog();
            // DialogResult is a nullable bool; only an explicit true saves, and cancel or close
            // leaves the link and artifact untouched.
            if (patternSlotLinkedWindow.DialogResult == true)
            {
                if (link != null)
                {
                    link.Save = true;

                    // Old metas are deleted before new ones are built, so the stored metas reflect
                    // only the edited slot links and not old plus new.
                    if (link.Metas != null && link.Metas.Count > 0)
                    {
                        foreach (List<Meta> metas in link.Metas)
                        {
                            if (metas != null && metas.Count > 0)
                            {
                                foreach (Meta meta in metas)
                                {
                                    meta.Delete();
                                }
                            }
                        }
                    }

                    // One complex meta is created on the artifact for each slot link returned by
                    // the window.
                    foreach (SlotLinkedInformation slotLinkedInfo in link.LinksPatternSlot)
                    {
                        ManagmentPatternsLinksUserControl.CreateComplexMetaFromSlotLinkedInformation(ViewModel.DataStore, ref artifactPattern, slotLinkedInfo);
                    }

                    // The link count is increased from the first slot link, only when
                    // LinksPatternSlot has at least one entry.
                    if (link.LinksPatternSlot != null && link.LinksPatternSlot.Any())
                        ManagmentPatternsLinksUserControl.IncreaseNumberOfLinks(ViewModel.DataStore, link.LinksPatternSlot.First<SlotLinkedInformation>());
                    // Persists the artifact after all metas are rebuilt; the grids are not
                    // reloaded here, unlike after editing a transformation.
                    artifactPattern.Save(true, null);
                }
            }
        }

        /// <summary>
        /// Raises the view model's property notifications before the LinkWith context menu opens,
        /// so its items see the current state.
        /// </summary>
        private void PopupMenu_Opening_LinkWith(object sender, CancelEventArgs e)
        {
            ViewModel.UpdateOnPropertyChanged();
        }

        /// <summary>
        /// Same as for LinkWith, for the LinkBy context menu.
        /// </summary>
        private void PopupMenu_Opening_LinkBy(object sender, CancelEventArgs e)
        {
            ViewModel.UpdateOnPropertyChanged();
        }


        /// <summary>
        /// Copies the selected rows of the chosen grid to the clipboard, under a wait cursor.
        /// </summary>
        private void CopyToClipboardCommandImplementation(bool LinkBy)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            if (LinkBy)
            {
                GridControlLinkBy.CopySelectedItemsToClipboard();
            }
            else
            {
                GridControlLinkWith.CopySelectedItemsToClipboard();
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Exports al data from grid to Excel
        /// </summary>
        /// <param name="LinkBy">If true, export data from GridControlLinkBy. If false, export data from GridControlLinkWith</param>
        private void ExportToExcelCommandImplementation(bool LinkBy)
        {
            // Exports the chosen grid under a wait cursor, which is cleared once the export call
            // returns.
            Mouse.OverrideCursor = Cursors.Wait;

            if (LinkBy)
            {
                GridControlLinkBy.ExportXLS(null);
            }
            else
            {
                GridControlLinkWith.ExportXLS(null);
            }

            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Refreshes the chosen grid from the collection it is bound to; Load is not called, so
        /// changes in storage are not read again.
        /// </summary>
        private void RefreshCommandImplementation(bool LinkBy)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            if(LinkBy)
                GridControlLinkBy.RefreshData();
            else
                GridControlLinkWith.RefreshData();
            
            Mouse.OverrideCursor = null;
        }
    }
}
