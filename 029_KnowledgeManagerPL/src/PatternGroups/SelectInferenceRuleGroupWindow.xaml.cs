/*
 * Code-behind of a modal dialog that lets the user pick one or more inference rule groups,
 * optionally limited to groups containing a given pattern. Init must run before the window is
 * shown: it picks the subdomain, sets up both grids, wires grid events and view-model commands,
 * then loads the groups. Selection changes in the groups grid reload the lower grid with that
 * group's patterns. The name box, the search button and the grid menu items re-apply a filter on
 * the groups view. OK, double-click and Enter store the chosen groups and close with DialogResult
 * true, and the caller reads them from InferenceRules.
 */
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.PatternGroups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using DM = Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;
using Cake.Utilities;
using KnowledgeManager.PL.Patterns;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Interop;
using System.Text.RegularExpressions;
using Privara.Windows;


namespace KnowledgeManager.PL.PatternGroups
{
    /// <summary>
    /// Lógica de interacción para SelectInferenceRuleGroupWindow.xaml
    /// </summary>
    public partial class SelectInferenceRuleGroupWindow : Window
    {
        /// <summary>
        /// Collection view over the engine's pattern groups. It stays null until
        /// LoadPatternsGroupsDatagrid succeeds, and filtering does nothing while it is null.
        /// </summary>
        private ICollectionView myPatternsGroupsView;
        private DataStore _datastore;
        private Icon _parentIcon;
        private SubDomain subdomain;
        /// <summary>
        /// Pattern that a group must contain to pass the filter; null means there is no such
        /// restriction.
        /// </summary>
        private Pattern pattern;
        private bool multiSelect;
        /// <summary>
        /// Groups chosen on OK. The field stays null until OK is pressed, so InferenceRules is null
        /// after a cancel.
        /// </summary>
        private List<Pattern_Group> _selectedPatterns;

        public List<Pattern_Group> InferenceRules
        {
            get { return _selectedPatterns; }
        }

        /// <summary>
        /// The constructor only prepares the frame; the grids stay empty until one of the Init
        /// overloads is called.
        /// </summary>
        public SelectInferenceRuleGroupWindow()
        {
            InitializeComponent();
            Title = PatternGroups.SelectInferenceRuleGroupResources.TITLE;
            this.SetFocusOnUIElement(patternGroupNameTextBox);
            Icon = WindowExtension.GetCurrentExeIconForWPF();
        }

        /// <summary>
        /// Builds a fresh DataStore around the engine, stamped with the current time, and hands off
        /// to the other overload; the dummy argument is not read.
        /// </summary>
        public bool Init(CAKEEngine engine, int dummy, Pattern pattern, bool multiSelect, bool RQSTool, PatternsDatagrid_DelegatedActions patternsDelegatedActions, bool showDeletions = false, Icon parentIcon = null)
        {
            _datastore = new DataStore(engine, null, null, null, DateTime.Now);
            return this.Init(_datastore, pattern, multiSelect, RQSTool, patternsDelegatedActions, showDeletions, parentIcon);
        }

        public bool Init(DataStore dataStore, Pattern pattern, bool multiSelect, bool RQSTool, PatternsDatagrid_DelegatedActions patternsDelegatedActions, bool showDeletions = false, Icon parentIcon = null)
        {
            bool success = true;
            if (success)
            {
                // A supplied icon is kept and converted through a GDI bitmap handle into a WPF
                // image source for the title bar. Otherwise the executable's icon set in the
                // constructor stays.
                if (parentIcon != null)
                {
                    _parentIcon = parentIcon;
                    Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(parentIcon.ToBitmap().GetHbitmap(),
                                                        IntPtr.Zero,
                                                        Int32Rect.Empty,
                                                        System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

                }
                
                if (RQSTool && _parentIcon == null)
                {
                    ViewModel.ShowDeletions = false;
                }

                // With no subdomains on the engine, a new one is built from the default-subdomain
                // setting; otherwise the first one is used. The filter later keeps only groups of
                // this subdomain.
                if (dataStore.Engine.SubDomains.Values.Count() == 0)
                {
                    subdomain = new SubDomain(dataStore.Engine, Properties.Settings.Default.DefaultSubDomain, 1, 0);
                }
                else
                {
                    subdomain = dataStore.Engine.SubDomains.Values.FirstOrDefault();
                }
                this._datastore = dataStore;
                this.pattern = pattern;
                this.multiSelect = multiSelect;
                ViewModel.ShowDeletions = showDeletions;
                
                PatternsGroupsDatagrid.Init(dataStore, subdomain, false, RQSTool, true, false, true);
                

                // Handlers are attached on every Init call, so a second call adds a second
                // subscription to each event.
                PatternsGroupsDatagrid.DoubleClickMenuItem += DoubleClickEvent;
                PatternsGroupsDatagrid.RefreshMenuItemClicked += RefreshPatternsGroupsDatagrid;
                PatternsGroupsDatagrid.SearchMenuItemClicked += SearchPatternsGroupsDatagrid;
                PatternsGroupsDatagrid.AnimatedSplitter.Visibility = Visibility.Collapsed;
                ViewModel.CancelCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => CancelButton_Click());
                ViewModel.OKCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param => OkButton_Click());
                PatternsGroupsDatagrid.EnterItem += EnterEvent;

                // The patterns grid acts as a preview: its context menu is removed, and
                // LoadPatternsBelongingToPatternGroup fills it.
                PatternsDatagrid.InitFromPatternsGroups(_datastore, patternsDelegatedActions);
                PatternsDatagrid.PatternsWPFDataGrid.ContextMenu = null;
                PatternsDatagrid.AnimatedSplitter.Visibility = Visibility.Collapsed;

                PatternsDatagrid.Patterns.Header = PatternGroups.SelectInferenceRuleGroupResources.PATTERNS;
                PatternsGroupsDatagrid.PatternsGroupsWPFDataGrid.SelectionChanged += RefreshBelongingPatterns;
                // Loading runs after all wiring. The data context is set last, so the bindings see
                // the commands already assigned.
                LoadPatternsGroupsDatagrid();
                this.DataContext = ViewModel;
            }
            return success;
        }

        public void LoadPatternsGroupsDatagrid()
        {
            // Shows a wait cursor for the load. The finally block restores the arrow even when the
            // load throws, and any exception is only logged.
            this.Cursor = Cursors.Wait;
            try
            {
                // The engine collection must expose its observable form before the view is created
                // from it.
                _datastore.Engine.Pattern_Groups.CheckCollectionIsObservable();
                myPatternsGroupsView = PatternsGroupsDatagrid.PatternsGroupsWPFDataGrid.LoadDatasInDatagrid(_datastore.Engine.Pattern_Groups.ObservableCollection, PatternsGroupsDatagrid.IdentifierColumn.SortMemberPath, ListSortDirection.Ascending);
                FilterPatternsGroupsDatagrid();
                // Filters first, then fills the preview from whatever group the grid now reports
                // as selected.
                LoadPatternsBelongingToPatternGroup(PatternsGroupsDatagrid.SelectedPatternGroup);
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Shows an empty grid when no group is selected or the group has no patterns. Otherwise it
        /// loads the keys of the group's pattern list in that list's key order.
        /// </summary>
        private void LoadPatternsBelongingToPatternGroup(Pattern_Group selectedPatternGroup)
        {
            System.Collections.ObjectModel.ObservableCollection<Pattern> patterns = new System.Collections.ObjectModel.ObservableCollection<Pattern>();
            if (selectedPatternGroup != null)
            {
                if (selectedPatternGroup.AllPatterns()?.Count > 0)
                {
                    patterns = new System.Collections.ObjectModel.ObservableCollection<Pattern>(selectedPatternGroup.AllPatterns().Keys.ToList<Pattern>());
                }
            }
            PatternsDatagrid.WPFDataGrid.LoadDatasInDatagrid<Pattern>(patterns, String.Empty, System.ComponentModel.ListSortDirection.Ascending);
        }

        private void RefreshBelongingPatterns(object sender, SelectionChangedEventArgs e)
        {
            LoadPatternsBelongingToPatternGroup(PatternsGroupsDatagrid.SelectedPatternGroup);
        }

        /// <summary>
        /// At least one group must be selected. With none, an information box appears and the
        /// dialog stays open, and InferenceRules then holds whatever the grid returned.
        /// </summary>
        private void OkButton_Click()
        {
            _selectedPatterns = PatternsGroupsDatagrid.SelectedPatternsGroups;
            if (_selectedPatterns != null && _selectedPatterns.Count > 0)
            {
                this.InferenceRuleGroupSelectorWindow.DialogResult = true;
                this.InferenceRuleGroupSelectorWindow.Close();
            }
            else
            {
                MessageBox.Show(this, PatternGroups.SelectInferenceRuleGroupResources.ANYPATTERNGROUPSELECTED, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void CancelButton_Click()
        {
            this.InferenceRuleGroupSelectorWindow.DialogResult = false;
            this.InferenceRuleGroupSelectorWindow.Close();
        }

        /// <summary>
        /// Double-click and Enter both go through the same OK path, including the empty-selection
        /// message.
        /// </summary>
        private void DoubleClickEvent(object sender, EventArgs e)
        {
            OkButton_Click();
        }
        #region MenuItemClicks
        private void patternGroupNameTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FilterPatternsGroupsDatagrid();
            }
        }

        /// <summary>
        /// Unlike Return in the name box, this button does nothing while the text is empty, so
        /// clearing the box and clicking it does not re-run the filter.
        /// </summary>
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(patternGroupNameTextBox.Text))
            {
                FilterPatternsGroupsDatagrid();
            }
        }

        /// <summary>
        /// The grid's search menu item only moves focus to the name box; filtering happens when
        /// Return is pressed or the button is clicked.
        /// </summary>
        private void SearchPatternsGroupsDatagrid(object sender, EventArgs e)
        {
            patternGroupNameTextBox.Focus();
        }

        private void EnterEvent(object sender, EventArgs e)
        {
            OkButton_Click();
        }

        private void selectInferenceRuleGroupButton_Click(object sender, EventArgs e)
        {
            FilterPatternsGroupsDatagrid();
        }
        #endregion
        /************************************FILTERING PATTERNGROUPS..**********************************************/
        private void FilterPatternsGroupsDatagrid()
        {
            ApplyFiltersInPatternsGroupsView();
        }

        /// <summary>
        /// Assigning Filter makes the view re-evaluate every group. A group passes when it contains
        /// this.pattern (if one is set), belongs to the chosen subdomain, and its name matches the
        /// box text.
        /// </summary>
        private int ApplyFiltersInPatternsGroupsView()
        {
            int count = 0;
            if (myPatternsGroupsView != null)
            {
                bool success;
                System.Collections.Generic.SortedList<Pattern, int> patterns;
                // Captured by the closure and passed by ref to Matches, so whatever Matches stores
                // here carries over to the next group's check.
                Regex myTextRegExp = null;
                myPatternsGroupsView.Filter =
                    (object obj) =>
                    {
                        Pattern_Group pattern_Group = obj as Pattern_Group;
                        if (pattern_Group != null)
                        {
                            if (this.pattern != null)
                            {
                                // When a pattern restriction is set, a group whose pattern list is
                                // null is rejected.
                                patterns = pattern_Group.AllPatterns();
                                if (patterns != null)
                                {
                                    success = patterns.ContainsKey(this.pattern);
                                }
                                else success = false;
                            }
                            else success = true;
                            if (success)
                            {
                                // The fourth Matches argument is true only when the engine has a
                                // working language whose JC equals 0x21; the other flags are
                                // fixed.
                                success = (pattern_Group.SubDomain == this.subdomain) && patternGroupNameTextBox.Text.Matches(pattern_Group.Name, ref myTextRegExp, true, _datastore.Engine != null && (_datastore.Engine?.WorkingLanguage != null && _datastore.Engine?.WorkingLanguage.JC == 0X21), true);
                            }
                            if (success)
                            {
                                count++;
                                return true;
                            }
                        }
                        return false;
                    };
            }
            return count;
        }

        #region UI Events
        private void RefreshPatternsGroupsDatagrid(object sender, EventArgs e)
        {
            FilterPatternsGroupsDatagrid();
        }

        /// <summary>
        /// Re-applies the filter only; it does not reload the groups from the engine.
        /// </summary>
        private void Refresh()
        {
            FilterPatternsGroupsDatagrid();
        }



        #endregion

    }
}
