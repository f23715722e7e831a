/*
 * Lets the user build a set of pattern groups and patterns, held in two hash sets, and shows them
 * as rows in the view model's Elements collection, which the grid displays. Each Init overload
 * reduces its inputs to Init_Internal. That method copies the sets, then calls LoadViewModel,
 * which rebuilds the rows and wires any commands not yet created. The add methods open a selection
 * dialog, or use the default groups, and append a row only for items the set accepts.
 * DeleteElements resolves each selected row through the engine by its id and removes it from both
 * the set and the rows. Call an Init overload before using the commands, since the dialogs and
 * delete lookups read dataStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Privara.Windows.MVVM.Commands;
using Cake.Utilities;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using System.Windows.Interactivity;
using System.Drawing;
using Cake.RBS.Compiler;
using Cake.RBS.PL;
using System.Collections;
using System.Windows;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.Patterns.PatternsSelector;

namespace KnowledgeManager.PL.PatternGroups.PatternGroupsAndPatternSelector
{
    public partial class PatternAndGroupPatternSelector : UserControl
    {
        #region fields 

        /// <summary>
        /// Set only by Init_Internal; the selection dialogs receive it, and DeleteElements uses its
        /// Engine to turn a row id back into a pattern or group.
        /// </summary>
        DataStore dataStore;
        Icon icon; 
        /// <summary>
        /// True for the engine-based Init overloads. isRat is kept only when it is true, and
        /// showDeletionsInSelectors is its inverse; all three are passed to the selection dialogs.
        /// </summary>
        bool rqsTool;
        bool isRat;
        bool showDeletionsInSelectors;
        bool includeComplexPatterns;
        PatternsDatagrid_DelegatedActions patternsDelegatedActions;
        #endregion

        #region Events
        public delegate void SelectionHasBeenChanged();
        /// <summary>
        /// Raised by SelectionChanged after the commands have been re-evaluated.
        /// </summary>
        public event SelectionHasBeenChanged SelectionHasBeenChangedNotification;
        #endregion
        #region Public properties

        public object GroupBoxHeaderText
        {
            get
            {
                return selectorGroupBox.Header;
            }
            set
            {
                selectorGroupBox.Header = value;
            }
        }

        /// <summary>
        /// Init_Internal replaces this with a fresh copy. LoadViewModel and the add and delete
        /// methods read whatever set it holds at that moment, including one assigned from outside.
        /// </summary>
        public HashSet<Pattern_Group> PatternGroups { get; set; }

        /// <summary>
        /// Holds a copy of the caller's set, so adds and deletes here leave the set passed to Init
        /// unchanged.
        /// </summary>
        public HashSet<Pattern> Patterns { get; private set; }


        /// <summary>
        /// GroupBoxHeaderText reads and writes through this same field, so after a set it targets
        /// the assigned box.
        /// </summary>
        public GroupBox GroupBoxSelector 
        {
            get
            {
                return selectorGroupBox;
            }
            set
            {
                selectorGroupBox = value;
            }
        }
        #endregion
        #region Constructors


        public PatternAndGroupPatternSelector()
        {
            this.InitializeComponent();
            // A context menu is not part of the control's visual tree, so giving it this control's
            // name scope is what lets names inside gridContextMenu resolve against the control's
            // named elements.
            System.Windows.NameScope.SetNameScope(gridContextMenu, System.Windows.NameScope.GetNameScope(this));
        }

        #region Initialization

        /// <summary>
        /// Passes rqsTool and isRat as false, so the selection dialogs show deletions. Returns
        /// false, changing nothing, when dataStore is null.
        /// </summary>
        public bool Init(DataStore dataStore, bool includeComplexPatterns, HashSet<Pattern_Group> patternGroups,
                         HashSet<Pattern> patterns,
                         PatternsDatagrid_DelegatedActions patternsDelegatedActions,
                         Icon icon = null)
        {
            return Init_Internal(dataStore, includeComplexPatterns, false, false, patternGroups, patterns, 
                                 patternsDelegatedActions, icon);
        }

        public bool Init(CAKEEngine engine, 
                         bool includeComplexPatterns, bool isRat, 
                         HashSet<Pattern_Group> patternGroups, 
                         HashSet<Pattern> patterns, 
                         PatternsDatagrid_DelegatedActions patternsDelegatedActions, 
                         Icon icon = null)
        {
            // The wrapper is always non-null, so this overload always succeeds.
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            
            return Init_Internal(dataStore, includeComplexPatterns, isRat, true, patternGroups, patterns, 
                                 patternsDelegatedActions, icon);
        }

        /// <summary>
        /// Same as the engine overload above, but first stores the default groups and title that
        /// AddDefaultPatternGroups and the view model's AddDefaultPatternGroups flag depend on.
        /// </summary>
        public bool Init(CAKEEngine engine, 
                         bool includeComplexPatterns, bool isRat, 
                         HashSet<Pattern_Group> patternGroups, 
                         HashSet<Pattern> patterns,
                         HashSet<Pattern_Group> defaultPatternGroups, string defaultPatternGroupTitle, 
                         System.Drawing.Icon icon, 
                         PatternsDatagrid_DelegatedActions patternsDelegatedActions)
        {
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            // Se toman ambos valores para poder llamar al Authoring
            this.ViewModel.DefaultPatternGroupTitle = defaultPatternGroupTitle;
            // Assigned after the title because this setter also raises the notification for the
            // computed flag, which reads both values.
            this.ViewModel.DefaultPatternGroups = defaultPatternGroups;

            return Init_Internal(dataStore, includeComplexPatterns, isRat, true, patternGroups, patterns, 
                                 patternsDelegatedActions, icon);
        }
        /// <summary>
        /// The view model calls this with a list copy of Elements when it validates the Elements
        /// field; the returned string becomes that field's validation result.
        /// </summary>
        public void SetValidationFunction(Func<List<Element>, string> ValidateElements)
        {
            this.ViewModel.ValidateElements  = ValidateElements;
        }

        /// <summary>
        /// Hides only the add-pattern button and menu item; AddPatternCommand itself is still
        /// created by InitCommands.
        /// </summary>
        public void SetOnlyPatternGroupMode()
        {
            addPatternButton.Visibility  = System.Windows.Visibility.Collapsed;
            addPatternMenuItem.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Example: rqsTool false with isRat true stores isRat false and showDeletionsInSelectors
        /// true. A null dataStore returns false and leaves every field, set and row as it was.
        /// </summary>
        private bool Init_Internal(DataStore dataStore, bool includeComplexPatterns, bool isRat, 
                                       bool rqsTool,
                                       HashSet<Pattern_Group> patternGroups,
                                       HashSet<Pattern> patterns,
                                       PatternsDatagrid_DelegatedActions patternsDelegatedActions,
                                       Icon icon)
        {
            bool result = dataStore != null;

            if(result)
            {
                this.patternsDelegatedActions = patternsDelegatedActions;
                this.dataStore = dataStore;
                this.icon = icon;
                this.rqsTool = rqsTool;

                if(rqsTool)
                {
                    this.isRat = isRat;
                }
                else
                {
                    this.isRat = false;
                }
                this.includeComplexPatterns = includeComplexPatterns;

                this.showDeletionsInSelectors = !rqsTool;

                // A null input gives an empty set rather than null.
                this.PatternGroups = new HashSet<Pattern_Group>();

                if(patternGroups != null)
                {
                    foreach(Pattern_Group pg in patternGroups)
                    {
                        this.PatternGroups.Add(pg);
                    }
                }

                this.Patterns = new HashSet<Pattern>();

                if(patterns != null)
                {
                    foreach(Pattern p in patterns)
                    {
                        this.Patterns.Add(p);
                    }
                }

                // Runs only after both sets are in place, because the rows are built from them.
                LoadViewModel();
            }
            return result;
        }

        private void LoadViewModel()
        {
            // Builds one row per group and per pattern currently held, so any row added or removed
            // by hand since the last load is replaced.
            var elements = Element.BuildElementsFromPatternGroupsAndPatterns(PatternGroups, Patterns);

            if(ViewModel.Elements == null)
            {
                ViewModel.Elements = new System.Collections.ObjectModel.ObservableCollection<Element>(elements);
            }
            else
            {
                // The existing collection is refilled instead of replaced so the grid's
                // ItemsSource binding keeps the same instance. With no elements it is only
                // emptied, so a refresh after everything was removed shows an empty grid.
                ViewModel.Elements.Clear();

                foreach (Element el in elements)
                {
                    ViewModel.Elements.Add(el);
                }
            }

            // Runs on every load, but InitCommands only fills command slots that are still null,
            // so a refresh keeps the existing command instances and their bindings.
            InitCommands();
        }
        private void InitCommands()
        {
            if(ViewModel != null)
            {
                if(ViewModel.SelectionChangedCommand == null)
                {
                    ViewModel.SelectionChangedCommand = new DelegateCommand<object>(SelectionChanged);
                }

                if(ViewModel.ExportToExcelCommand == null)
                {
                    ViewModel.ExportToExcelCommand = new DelegateCommand<object>(ExportToExcel);
                }

                if(ViewModel.AddPatternGroupCommand == null)
                {
                    ViewModel.AddPatternGroupCommand = new DelegateCommand<object>((param) =>
                    {
                        AddPatternGroups();
                    });
                }

                if (ViewModel.AddPatternCommand == null)
                {
                    ViewModel.AddPatternCommand = new DelegateCommand<object>((param) =>
                    {
                        AddPatterns();
                    });
                }

                // Its can-execute is AreThereSelectedItems; ReEvaluateCommands asks the UI to
                // query it again after selection or deletion.
                if(ViewModel.DeleteCommand == null)
                {
                    ViewModel.DeleteCommand = new DelegateCommand<object>((param) =>
                    {
                        return AreThereSelectedItems();
                    },
                    (param) =>
                    {
                        DeleteElements();
                    });
                }

                if(ViewModel.RefreshCommand == null)
                {
                    // Rebuilds the rows from the two sets, the same as RefreshView.
                    ViewModel.RefreshCommand = new DelegateCommand<object>((param) =>
                    {
                        LoadViewModel();
                    });
                }
                if(ViewModel.AddAuthoringPatternGroupCommand == null)
                {
                    ViewModel.AddAuthoringPatternGroupCommand = new DelegateCommand<object>((param) =>
                    {
                        AddDefaultPatternGroups();
                    });
                }

            }
        }
        #endregion

        #endregion
        #region Service methods
        public void RefreshView()
        {
            LoadViewModel();
        }

        /// <summary>
        /// Empties only the groups set and then reloads, so the grid is left with the pattern rows
        /// only.
        /// </summary>
        public void ClearPatternGroup()
        {
            if (PatternGroups?.Count > 0)
            {
                PatternGroups.Clear();
            }

            LoadViewModel();
        }


        /// <summary>
        /// Clears only the rows and leaves both sets intact, so a later refresh brings every row
        /// back.
        /// </summary>
        public void ClearElementsGroup()
        {
            if (ViewModel.Elements != null)
            {
                ViewModel.Elements.Clear();
            }
        }

        public void AddPatternGroupsFromExternal()
        {
            AddPatternGroups();
        }

        #endregion

        #region Private methods

        #region Commands related methods

        /// <summary>
        /// Does nothing unless the modal dialog returns true. Example: with {A} held and {A, B}
        /// chosen, Add returns false for A, so only a B row is appended. The grid's current item
        /// ends on the last new row.
        /// </summary>
        private void AddPatternGroups()
        {
            SelectInferenceRuleGroupWindow siw = new SelectInferenceRuleGroupWindow();

            siw.Init(dataStore, null, true, rqsTool, patternsDelegatedActions, this.showDeletionsInSelectors, icon);

            bool? hasBeenAccepted = siw.ShowDialog();

            if (hasBeenAccepted != null && hasBeenAccepted.Value)
            {
                if (siw != null)
                {
                    if (siw.InferenceRules?.Count > 0)
                    {
                        if (this.PatternGroups == null)
                        {
                            this.PatternGroups = new HashSet<Pattern_Group>();
                        }

                        // Clears the selection before new rows are appended and made current.
                        patternGroupsAndPatternsGridControl.SelectNone();

                        Element element = null;

                        foreach (var group in siw.InferenceRules)
                        {
                            if (this.PatternGroups.Add(group)) 
                            {
                                // Group rows show the Name and carry false as their last argument;
                                // DeleteElements reads that flag as IsPattern to pick the engine
                                // lookup.
                                element = new Element(group.InternalCode, group.Name, PatternAndGroupPatternSelectorResources.PATTERN_GROUP, false);
                                ViewModel.Elements.Add(element);
                                
                                patternGroupsAndPatternsGridControl.CurrentItem = element;
                            }                            
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Adds the view model's default groups without a dialog, using the same duplicate skipping
        /// as AddPatternGroups. Unlike that method, it leaves the current selection in place.
        /// </summary>
        private void AddDefaultPatternGroups()
        {
            if (ViewModel.DefaultPatternGroups != null && ViewModel.DefaultPatternGroups.Count > 0)
            {
                if(this.PatternGroups == null)
                {
                    this.PatternGroups = new HashSet<Pattern_Group>();
                }

                Element element = null;
                foreach (Pattern_Group pg in ViewModel.DefaultPatternGroups)
                {
                    if (this.PatternGroups.Add(pg))
                    {
                        element = new Element(pg.InternalCode, pg.Name, PatternAndGroupPatternSelectorResources.PATTERN_GROUP, false);
                        ViewModel.Elements.Add(element);

                        patternGroupsAndPatternsGridControl.CurrentItem = element;
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors AddPatternGroups for patterns. Pattern rows show DescriptionFormat and carry
        /// true, which marks them as patterns for DeleteElements.
        /// </summary>
        private void AddPatterns()
        {
            KnowledgeManager.PL.Patterns.PatternsSelector.PatternsSelector psw = new KnowledgeManager.PL.Patterns.PatternsSelector.PatternsSelector(null) { };

            psw.Init(dataStore, null, true, true, true, rqsTool, isRat,
                            showDeletionsInSelectors, includeComplexPatterns,
                            patternsDelegatedActions);

            bool? hasBeenAccepted = psw.ShowDialog();

            if (hasBeenAccepted != null && hasBeenAccepted.Value)
            {
                if (psw != null)
                {
                    if (psw.InferenceRules?.Count > 0)
                    {
                        if (this.Patterns == null)
                        {
                            this.Patterns = new HashSet<Pattern>();
                        }


                        patternGroupsAndPatternsGridControl.SelectNone();


                        Element element = null;

                        foreach (var pattern in psw.InferenceRules)
                        {
                            if (this.Patterns.Add(pattern))
                            {
                                element = new Element(pattern.InternalCode, pattern.DescriptionFormat, PatternAndGroupPatternSelectorResources.PATTERN, true);
                                ViewModel.Elements.Add(element);
                                patternGroupsAndPatternsGridControl.CurrentItem = element;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops at the first row the engine cannot resolve. Example: with three rows selected and
        /// the second unresolvable, only the first is removed, and then the warning is shown. A row
        /// is taken out of the set only if the engine's instance equals the stored one under the
        /// set's comparer.
        /// </summary>
        private void DeleteElements()
        {
            // A null or empty selection compares as false here, which leads to the "select
            // something" warning.
            if(CurrentElements?.Count() > 0)
            {
                Pattern_Group pGroup;
                Pattern pattern;

                bool allDeleted = true;

                foreach (var element in CurrentElements)
                {
                    pGroup = null;
                    pattern = null;

                    if(element.IsPattern)
                    {
                        pattern = dataStore.Engine.PatternFromCode(element.Id);

                        if(pattern != null)
                        {
                            this.Patterns.Remove(pattern);

                            ViewModel.Elements.Remove(element);
                        }
                        else
                        {
                            allDeleted = false;
                        }
                    }
                    else
                    {
                        pGroup = dataStore.Engine.Pattern_GroupFromCode(element.Id);

                        if (pGroup != null)
                        {
                            this.PatternGroups.Remove(pGroup);
                            ViewModel.Elements.Remove(element);
                        }
                        else
                        {
                            allDeleted = false;
                        }
                    }

                    if(!allDeleted)
                    {
                        break;
                    }
                }

                // Removing rows changes the selection, so the Delete and Accept commands are asked
                // to re-check whether they can run.
                ViewModel.ReEvaluateCommands();

                if (!allDeleted)
                {
                    System.Windows.MessageBox.Show(PatternAndGroupPatternSelectorResources.CANNOT_DELETE_ALL_SELECTED_PATTERN_GROUPS_OR_PATTERNS,
                                                   WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }

            }
            else
            {
                System.Windows.MessageBox.Show(PatternAndGroupPatternSelectorResources.AT_LEAST_A_PATTERN_GROUP_OR_A_PATTERN_MUST_BE_SELECTED_TO_BE_DELETED
                                               , WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
        }

        #endregion

        #endregion

        #region Auxiliary private properties

        /// <summary>
        /// Returns null when the grid has no current item or the item is not an Element.
        /// </summary>
        private Element CurrentElement
        {
            get
            {
                return patternGroupsAndPatternsGridControl.CurrentItem as Element;
            }
        }

        /// <summary>
        /// Queries the grid again on every access; both DeleteElements and the Delete command's
        /// can-execute read it.
        /// </summary>
        private IEnumerable<Element> CurrentElements
        {
            get
            {
                return this.patternGroupsAndPatternsGridControl.GetSelectedItemsIncludingCurrenItem<Element>();
            }
        }

        #endregion

        /// <summary>
        /// Returns false for a null selection as well as an empty one.
        /// </summary>
        internal bool AreThereSelectedItems()
        {
            if(CurrentElements == null)
            {
                return false;
            }

            return CurrentElements.Count() > 0;
        }

        /// <summary>
        /// Re-evaluates the commands before raising the event, so handlers see up-to-date enabled
        /// states.
        /// </summary>
        private void SelectionChanged(Object selection)
        {
            ViewModel?.ReEvaluateCommands();

            SelectionHasBeenChangedNotification?.Invoke();
        }

        /// <summary>
        /// Leaves the image column out of the exported sheet.
        /// </summary>
        private void ExportToExcel(Object param)
        {
            List<DevExpress.Xpf.Grid.GridColumn> hidenColumns = null;

            hidenColumns = new List<DevExpress.Xpf.Grid.GridColumn>();
            hidenColumns.Add(this.imageGridColumn);


            this.patternGroupsAndPatternsGridControl.ExportXLS(hidenColumns);
        }

        /// <summary>
        /// Returns false when there is no view model; otherwise returns the base class's IsValid,
        /// which reaches the Elements validator through OnValidateField.
        /// </summary>
        public bool  RaiseValidateFields()
        {
            bool result = false;

            if(ViewModel != null)
            {
                result = ViewModel.IsValid();
            }

            return result;
        }

    }
}
