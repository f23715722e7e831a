/*
 * Shows syntax analyses as a WPF tree of SyntaxAnalysisComposite nodes and lets the user edit the
 * pattern or term behind a node. Callers give it a DataStore through Init(DataStore), then one or
 * many SyntaxAnalysis objects, each converted to a composite and bound as tree roots. Expanding a
 * node shows a wait cursor until that node's child containers exist. The view model's edit command
 * and the Edit_Click handler both lead to Edit, which passes the stored DataStore to the editor it
 * opens, so Init(DataStore) must come before any edit. Dispose detaches the expand handler and
 * clears the binding.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Privara.Windows.MVVM.Commands;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Terminology.TermEdition;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    public partial class SemanticAnalysisTreeView : KnowledgeManagerBaseUserControlWPF, IDisposable
    {
        /// <summary>
        /// Kept so Dispose can remove the same delegate instance the constructor registered, since
        /// RemoveHandler needs that identical delegate.
        /// </summary>
        private RoutedEventHandler eventHandler;

        public SemanticAnalysisTreeView()
        {
            InitializeComponent();
            this.eventHandler = new RoutedEventHandler(this.TreeViewItemExpanded);
            // Registered on the tree itself, so Expanded events bubbling up from every nested
            // TreeViewItem arrive here, not just those of root items.
            this.semanticAnalisysTreeView.AddHandler(TreeViewItem.ExpandedEvent, this.eventHandler);
            // The command hands its parameter straight to Edit, the same path the click handler
            // takes with the selected item.
            this.viewModel.EditCommand = new DelegateCommand<object>(delegate(object param)
            {
                this.Edit(param);
            });
        }

        /// <summary>
        /// Stores the DataStore that Edit later hands to the wizard and to the term window.
        /// </summary>
        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        /// <summary>
        /// Wraps one analysis as the tree's only root; on null it returns false and leaves the
        /// current ItemsSource as it was.
        /// </summary>
        public bool Init(SyntaxAnalysis syntaxAnalysis)
        {
            bool flag = false;
            if (syntaxAnalysis != null)
            {
                SyntaxAnalysisComposite item = SyntaxAnalysisComposite.CreateSyntaxAnalysisCompositeFromSyntaxAnalysis(syntaxAnalysis);
                System.Collections.ObjectModel.ObservableCollection<SyntaxAnalysisComposite> observableCollection = new System.Collections.ObjectModel.ObservableCollection<SyntaxAnalysisComposite>();
                observableCollection.Add(item);
                this.semanticAnalisysTreeView.ItemsSource = observableCollection;
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Builds one root per analysis, skipping any composite that comes back null. Any non-empty
        /// list returns true, even if every composite was skipped and the tree ends up empty; a
        /// null or empty list returns false and keeps the previous items.
        /// </summary>
        public bool Init(System.Collections.Generic.List<SyntaxAnalysis> syntaxAnalysiss)
        {
            bool flag = false;
            if (syntaxAnalysiss != null && syntaxAnalysiss.Count > 0)
            {
                System.Collections.ObjectModel.ObservableCollection<SyntaxAnalysisComposite> observableCollection = new System.Collections.ObjectModel.ObservableCollection<SyntaxAnalysisComposite>();
                foreach (SyntaxAnalysis current in syntaxAnalysiss)
                {
                    SyntaxAnalysisComposite syntaxAnalysisComposite = SyntaxAnalysisComposite.CreateSyntaxAnalysisCompositeFromSyntaxAnalysis(current);
                    if (syntaxAnalysisComposite != null)
                    {
                        observableCollection.Add(syntaxAnalysisComposite);
                    }
                }
                this.semanticAnalisysTreeView.ItemsSource = observableCollection;
                flag = true;
            }
            return flag;
        }

        private void TreeViewItemExpanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem treeViewItem = e.OriginalSource as TreeViewItem;
            // When containers are already generated there is nothing to wait for, and only the
            // event is marked handled.
            if (treeViewItem != null && treeViewItem.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                EventHandler itemsGenerated = null;
                // Declared before it is assigned so the delegate can unsubscribe itself once
                // generation is complete, making it fire its work once.
                itemsGenerated = delegate(object o, EventArgs args)
                {
                    if ((o as System.Windows.Controls.ItemContainerGenerator).Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        (o as System.Windows.Controls.ItemContainerGenerator).StatusChanged -= itemsGenerated;
                        // The cursor reset is queued at DataBind priority rather than done at
                        // once, so work of higher priority already on the dispatcher runs first.
                        treeViewItem.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.DataBind, new System.Threading.ThreadStart(delegate
                        {
                            SemanticAnalysisTreeView.SetBusyState(false);
                        }));
                    }
                };
                treeViewItem.ItemContainerGenerator.StatusChanged += itemsGenerated;
                // The wait cursor is only set when the item has children; the status subscription
                // is made either way.
                if (treeViewItem.HasItems)
                {
                    SemanticAnalysisTreeView.SetBusyState(true);
                }
            }
            // Stops the Expanded event from bubbling on past the tree.
            e.Handled = true;
        }

        /// <summary>
        /// A node with an applied pattern opens the standard boilerplate wizard in edition mode;
        /// otherwise a node whose token carries an input term opens the term window; any other
        /// node, or null, does nothing.
        /// </summary>
        private void Edit(object param)
        {
            if (param != null)
            {
                Pattern pattern = (param as SyntaxAnalysisComposite).thePatternApplied?.Pattern;
                if (pattern != null)
                {
                    Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.NewStandardBoilerPlateWizardControllerInForms newStandardBoilerPlateWizardControllerInForms = new Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.NewStandardBoilerPlateWizardControllerInForms(this.dataStore);
                    // The wizard's progress and status events are forwarded to the base control's
                    // handlers, so its progress bar and status text follow the wizard's work.
                    newStandardBoilerPlateWizardControllerInForms.InitProgressNeeded += new Cake.DomainReuser.Domain.InferenceRules.NewBaseBoilerPlateWizardController.InitProgressEventHandler(base.InitProgressNeeded_Internal);
                    newStandardBoilerPlateWizardControllerInForms.NextProgressBarValueNeeded += new Cake.DomainReuser.Domain.InferenceRules.NewBaseBoilerPlateWizardController.NextProgressBarValueEventHandler(base.NextProgressBarValueNeeded_Internal);
                    newStandardBoilerPlateWizardControllerInForms.FinalizeProgressBarValueNeeded += new Cake.DomainReuser.Domain.InferenceRules.NewBaseBoilerPlateWizardController.FinalizeProgressBarValueEventHandler(base.FinalizeProgressBarValueNeeded_Internal);
                    newStandardBoilerPlateWizardControllerInForms.SetStatusNeeded += new Cake.DomainReuser.Domain.InferenceRules.NewBaseBoilerPlateWizardController.SetStatusEventHandler(base.SetStatusNeeded_Internal);
                    System.Windows.Forms.DialogResult dialogResult = newStandardBoilerPlateWizardControllerInForms.ShowWizardForPattern(pattern, WizardOption.EDITION);
                }
                else if ((param as SyntaxAnalysisComposite).theToken?.InputInfo?.InputTerm != null)
                {
                    Term inputTerm = (param as SyntaxAnalysisComposite).theToken?.InputInfo?.InputTerm;
                    GenericTermWindow genericTermWindow = new GenericTermWindow();
                    genericTermWindow.Owner = Window.GetWindow(this);
                    genericTermWindow.Init(this.dataStore, inputTerm, false, false, null, true, false);
                    bool? dialogResult2 = genericTermWindow.ShowDialog();
                    // ShowDialog returns a nullable bool; only an explicit true leads to
                    // ReloadItems.
                    if (dialogResult2.HasValue && dialogResult2.Value)
                    {
                        this.ReloadItems();
                    }
                }
            }
        }

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // Acts on the current selection, which the right-click preview handler below moves to
            // the clicked node.
            this.Edit(this.semanticAnalisysTreeView.SelectedItem);
        }

        /// <summary>
        /// A right-click does not select a TreeViewItem on its own; focusing the item under the
        /// pointer selects it, so the context menu edits the node that was clicked.
        /// </summary>
        private void TextBlock_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem treeViewItem = this.VisualUpwardSearchTreeView(e.OriginalSource as DependencyObject);
            if (treeViewItem != null)
            {
                treeViewItem.Focus();
            }
        }

        /// <summary>
        /// Climbs the visual tree from the clicked element, such as a TextBlock inside an item
        /// template, to the enclosing TreeViewItem, returning null if the root is reached first.
        /// </summary>
        private TreeViewItem VisualUpwardSearchTreeView(DependencyObject source)
        {
            while (source != null && !(source is TreeViewItem))
            {
                source = VisualTreeHelper.GetParent(source);
            }
            return source as TreeViewItem;
        }

        private static void SetBusyState(bool busy)
        {
            // Mouse.OverrideCursor applies to the whole application; setting null restores each
            // element's own cursor.
            Mouse.OverrideCursor = (busy ? Cursors.Wait : null);
        }

        private void ReloadItems()
        {
        }

        /// <summary>
        /// After this the tree reference is null, so the control can no longer be initialised or
        /// edited.
        /// </summary>
        public void Dispose()
        {
            if (this.eventHandler != null)
            {
                this.semanticAnalisysTreeView.RemoveHandler(TreeViewItem.ExpandedEvent, this.eventHandler);
            }
            this.semanticAnalisysTreeView.ItemsSource = null;
            this.semanticAnalisysTreeView = null;
            this.eventHandler = null;
        }
    }
}
