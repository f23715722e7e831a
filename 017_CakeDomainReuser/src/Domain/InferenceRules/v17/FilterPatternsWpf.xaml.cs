/*
 * Hosts the pattern filter panel. Init builds a fresh FilterPatternsViewModel, points each of its
 * commands at a private helper, and makes it the DataContext. Each Select helper opens a modal
 * chooser fed with the stored DataStore and copies the chosen item into the view model. Each
 * Delete helper sets that item back to null. The search button and the Return key in either text
 * box both go through OnRaiseSearchEvent, which commits pending edits and then notifies
 * SearchClick subscribers. Init must run before any command fires, because it sets both the view
 * model and the data store.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Cake.DomainReuser.BLL;


using Cake.Engine;

using KnowledgeManager.PL.PatternGroups;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Semantics;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.Patterns.PatternsSelector;
using KnowledgeManager.PL.TermTags.TermTagSelection;

namespace Cake.DomainReuser.Domain.InferenceRules.v17
{
    public partial class FilterPatternsWpf : UserControl
    {
        /// <summary>
        /// Null until Init runs; every Select helper passes it to the chooser window it opens.
        /// </summary>
        private DataStore _dataStore;

        /// <summary>
        /// Browsable(true) lets the WinForms designer list this event in its property grid, so a
        /// host can wire a handler there.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event EventHandler SearchClick;

        public FilterPatternsWpf()
            : base()
        {
            InitializeComponent();
        }

        #region Public
        /// <summary>
        /// The ref parameter only copies the reference into the field: if the caller later
        /// reassigns its own variable, this control does not see it. Each call replaces the view
        /// model, so any filter values set before are lost.
        /// </summary>
        public void Init(ref DataStore dataStore, Boolean showingComplexPatterns)
        {
            _dataStore = dataStore;


            ViewModel = new FilterPatternsViewModel();

            ViewModel.ShowingComplexPatterns = showingComplexPatterns;

            #region Commands

            // Every command forwards its parameter to a helper, and none of the helpers read it.
            ViewModel.SelectPatternGroupCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(param =>
            {
                SelectPatternGroup(param);
            }
            );

            ViewModel.DeletePatternGroupCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<Object>(param =>
            {
                DeletePatternGroup(param);
            }
            );

            ViewModel.SelectTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                SelectTerm(param);
            }
            );

            ViewModel.DeleteTermCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                DeleteTerm(param);
            }
            );

            ViewModel.SelectClusterCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                SelectCluster(param);
            }
            );

            ViewModel.DeleteClusterCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                DeleteCluster(param);
            }
            );

            ViewModel.SelectTermTagCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                SelectTermTag(param);
            }
            );

            ViewModel.DeleteTermTagCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                DeleteTermTag(param);
            }
            );

            ViewModel.SelectPatternCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                SelectPattern(param);
            }
            );

            ViewModel.DeletePatternCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                DeletePattern(param);
            }
            );

            ViewModel.SearchCommand = new Privara.Windows.MVVM.Commands.DelegateCommand<object>(param =>
            {
                Search(param);
            }
            );
            #endregion

            #region Data Context
            //Asigno el DataContext

            this.DataContext = ViewModel;

            #endregion
        }
        #endregion Public

        #region Event handlers

        #region Control KeyDownEvents
        /// <summary>
        /// Focusing the name box on load lets the user type a filter and press Return without
        /// clicking first.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            NameTextBox.Focus();
            //Ponemos el foco
        }

        /// <summary>
        /// Return here runs the same path as the search command, including the commit of pending
        /// edits.
        /// </summary>
        private void nameTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                OnRaiseSearchEvent();
            }

        }



        private void termTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                OnRaiseSearchEvent();
            }
        }


        #endregion

        #endregion Event handlers

        #region Commands helpers

        /// <summary>
        /// Raises the search event
        /// </summary>
        /// <param name="obj">Command parameter</param>
        private void Search(Object obj)
        {
            OnRaiseSearchEvent();
        }



        /// <summary>
        /// CommitEdit on the grid's BindingGroup pushes pending bound values into the view model
        /// first. Without it, text still being edited might not reach the view model before
        /// subscribers read it. Handlers receive null event args, so they must not read e.
        /// </summary>
        private void OnRaiseSearchEvent()
        {
            MainGrid.BindingGroup.CommitEdit();

            if (SearchClick != null)
            {
                SearchClick(this, null);
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves the current group unchanged. Confirming with several groups
        /// selected keeps only the first, and confirming with none clears the filter.
        /// </summary>
        private void SelectPatternGroup(Object obj)
        {
            SelectInferenceRuleGroupWindow lSelectInferenceRuleGroup = new SelectInferenceRuleGroupWindow();

            lSelectInferenceRuleGroup.Init(_dataStore, null, false, false, PatternsDelegatedActions.CreateNew(), false);

            if (lSelectInferenceRuleGroup.ShowDialog() == true)
            {
                if (lSelectInferenceRuleGroup.InferenceRules != null && lSelectInferenceRuleGroup.InferenceRules.Count > 0)
                {
                    ViewModel.PatternGroup = lSelectInferenceRuleGroup.InferenceRules.First();
                }
                else
                {
                    ViewModel.PatternGroup = null;
                }
            }
        }

        /// <summary>
        /// Clearing to null is how each Delete helper removes a restriction; the enabled flags stay
        /// as they are.
        /// </summary>
        private void DeletePatternGroup(object obj)
        {
            ViewModel.PatternGroup = null;
        }

        /// <summary>
        /// This chooser is a WinForms dialog, so success is checked against DialogResult.OK rather
        /// than a nullable bool. Any other result leaves TermRestriction unchanged.
        /// </summary>
        private void SelectTerm(Object obj)
        {
            SelectTerm lSelectTerm = new SelectTerm();

            lSelectTerm.Init(_dataStore, null, null);

            if (lSelectTerm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ViewModel.TermRestriction = lSelectTerm.Term;
            }
        }

        private void DeleteTerm(Object obj)
        {

            ViewModel.TermRestriction = null;
        }


        /// <summary>
        /// The chosen Semantic is stored only when the dialog returns true. It is copied without a
        /// null check, so whatever the window exposes is what the filter receives.
        /// </summary>
        private void SelectCluster(Object obj)
        {
            SelectSemanticWindow lSelectSemanticItem = new SelectSemanticWindow();

            lSelectSemanticItem.Init(_dataStore);

            if (lSelectSemanticItem.ShowDialog() == true)
            {
                ViewModel.ClusterRestriction = lSelectSemanticItem.Semantic;
            }
        }

        private void DeleteCluster(Object obj)
        {

            ViewModel.ClusterRestriction = null;
        }


        /// <summary>
        /// Mirrors SelectCluster: the term tag is replaced only when the dialog returns true.
        /// </summary>
        private void SelectTermTag(Object obj)
        {
            TermTagSelectionWindow lSelectTermTag = new TermTagSelectionWindow();

            lSelectTermTag.Init(_dataStore);

            if (lSelectTermTag.ShowDialog() == true)
            {
                ViewModel.TermTagRestriction = lSelectTermTag.Term_Tag;
            }
        }

        private void DeleteTermTag(Object obj)
        {

            ViewModel.TermTagRestriction = null;
        }

        /// <summary>
        /// Uses the same rule as SelectPatternGroup: cancel keeps the current value, the first
        /// selected pattern wins, and an empty selection clears the restriction.
        /// </summary>
        private void SelectPattern(Object obj)
        {
            PatternsSelector lSelectPatternWindow = new PatternsSelector();

            lSelectPatternWindow.Init(_dataStore, null, null, null, false, false, false, false, false, PatternsDelegatedActions.CreateNew());

            if (lSelectPatternWindow.ShowDialog() == true)
            {
                if (lSelectPatternWindow.InferenceRules != null && lSelectPatternWindow.InferenceRules.Count > 0)
                {
                    ViewModel.PatternRestriction = lSelectPatternWindow.InferenceRules.First();
                }
                else
                {
                    ViewModel.PatternRestriction = null;
                }
            }
        }

        private void DeletePattern(Object obj)
        {

            ViewModel.PatternRestriction = null;
        }
        #endregion Commands helpers
    }
}
