/*
 * Builds a list of ChangeForPreview rows from a ChangesOnCMElements and lets the user tick or
 * untick them before a commit. Init must run first. It stores the engine, creates the four
 * view-model commands and resets Changes and SelectedRows. It then turns each list or dictionary
 * of the changes model into rows carrying an action label and a semantic name format. The commands
 * flip IsChecked on every row, or on the selected rows plus the grid's current row.
 * IsCorrectiveCommit and IsValid read that check state, and ChangesPreviewWindow calls them when
 * OK is pressed.
 */
using Cake.Engine;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Privara.Windows.MVVM.Commands;
using System.Collections.ObjectModel;
using Cake.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace KnowledgeManager.PL.Acc
{
    /// <summary>
    /// Interaction logic for ChangesPreviewUserControl.xaml
    /// </summary>
    public partial class ChangesPreviewUserControl : UserControl
    {
        #region Private attributes
        /// <summary>
        /// CAKE Engine
        /// </summary>
        CAKEEngine _engine;
        #endregion

        #region Constructors
        public ChangesPreviewUserControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Data manipulation
        /// <summary>
        /// Adds one row per KE in list order, each with the same action and semantic labels. A null
        /// or empty list adds nothing.
        /// </summary>
        private void AppendToChanges(List<KE> input, string actionLabel, string semanticLabel)
        {
            if (input?.Count > 0)
            {
                foreach (var item in input)
                {
                    ViewModel.Changes.Add(new ChangeForPreview(item, actionLabel, semanticLabel));
                }
            }
        }

        /// <summary>
        /// Each dictionary entry becomes one row built from its Term key and its ModifiedCMElement
        /// value, in the dictionary's enumeration order. A null or empty dictionary adds nothing.
        /// </summary>
        private void AppendToChanges(Dictionary<Term, ModifiedCMElement> input, string actionLabel, string semanticLabel)
        {
            if (input?.Count > 0)
            {
                foreach (KeyValuePair<Term, ModifiedCMElement> item in input)
                {
                    ViewModel.Changes.Add(new ChangeForPreview(item.Key, item.Value, actionLabel, semanticLabel));
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// True only when there is at least one row and none of them is checked. A null view model,
        /// a null collection or an empty collection all give false, so an empty preview never
        /// counts as corrective.
        /// </summary>
        internal bool IsCorrectiveCommit()
        {
            if (ViewModel != null)
            {
                if (ViewModel.Changes?.Count > 0)
                {
                    return ViewModel.Changes.All(t => !t.IsChecked);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true unless the commit is corrective and the user answers No. The prompt is a
        /// Windows Forms Yes/No box titled with the running executable's title.
        /// </summary>
        internal bool IsValid()
        {
            bool isValid = true;

            if (IsCorrectiveCommit())
            {
                isValid = System.Windows.Forms.MessageBox.Show(
                    "Commit correctivo sin elementos. ¿Desea continuar?"
                    , WindowExtension.GetCurrentExeTitle()
                    , System.Windows.Forms.MessageBoxButtons.YesNo
                    , System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
            }

            return isValid;
        }

        public void Init(CAKEEngine engine, ChangesOnCMElements changesFromCM)
        {
            _engine = engine;

            // The commands are created here, so they stay null until Init runs.
            ViewModel.SelectAllCommand = new DelegateCommand<object>(param =>
            {
                SelectOrUnselectAll(true);
            });

            ViewModel.SelectNoneCommand = new DelegateCommand<object>(param =>
            {
                SelectOrUnselectAll(false);
            });

            ViewModel.MarkSelectedCommand = new DelegateCommand<object>(param =>
            {
                MarkOrUnmarkSelected(true);
            });

            ViewModel.UnmarkSelectedCommand = new DelegateCommand<object>(param =>
            {
                MarkOrUnmarkSelected(false);
            });

            // Initialice collections
            ViewModel.Changes = new ObservableCollection<ChangeForPreview>();
            // Replacing both collections on every Init drops rows from an earlier call. Assigning
            // through the properties raises notifications, so bindings pick up the new instances.
            ViewModel.SelectedRows = new List<ChangeForPreview>();

            // With a null changes model no rows are added, so IsCorrectiveCommit returns false.
            if (changesFromCM != null)
            {
                // View1
                AppendToChanges(changesFromCM.ACC_View1_NewTermsAddedInRshp, Cake.Utilities.ExcelExportUtilities.NEW_TERM_IN_TAXONOMY, _engine.Semantics_Acc_MetadataCatalog.NameFormat);
                // Rows are appended in call order: View1 before View2, and within each view
                // additions, then updates, then deletions. For example, two new View1 terms and
                // one deleted View2 term give three rows in exactly that order.
                AppendToChanges(changesFromCM.ACC_View1_ExistingTermsAddedInRshp, Cake.Utilities.ExcelExportUtilities.NEW_TERM_IN_TAXONOMY, _engine.Semantics_Acc_MetadataCatalog.NameFormat);
                AppendToChanges(changesFromCM.ACC_View1_ModifiedTerms, Cake.Utilities.ExcelExportUtilities.UPDATED_TERM, _engine.Semantics_Acc_MetadataCatalog.NameFormat);
                // A term removed from a relationship gets the updated label, not the deleted one.
                // Only the DeletedTerms entries get the deleted label.
                AppendToChanges(changesFromCM.ACC_View1_ExistingTermsDeletedFromRshp, Cake.Utilities.ExcelExportUtilities.UPDATED_TERM, _engine.Semantics_Acc_MetadataCatalog.NameFormat);

                AppendToChanges(changesFromCM.ACC_View1_DeletedTerms, Cake.Utilities.ExcelExportUtilities.DELETED_TERM_IN_TAXONOMY, _engine.Semantics_Acc_MetadataCatalog.NameFormat);

                // View2
                AppendToChanges(changesFromCM.ACC_View2_NewTermsAddedInRshp, Cake.Utilities.ExcelExportUtilities.NEW_TERM_IN_TAXONOMY, _engine.Semantics_Acc_MetadataInstances.NameFormat);
                // View2 repeats the View1 sequence but uses the MetadataInstances name format
                // instead of MetadataCatalog.
                AppendToChanges(changesFromCM.ACC_View2_ExistingTermsAddedInRshp, Cake.Utilities.ExcelExportUtilities.NEW_TERM_IN_TAXONOMY, _engine.Semantics_Acc_MetadataInstances.NameFormat);
                AppendToChanges(changesFromCM.ACC_View2_ModifiedTerms, Cake.Utilities.ExcelExportUtilities.UPDATED_TERM, _engine.Semantics_Acc_MetadataInstances.NameFormat);
                AppendToChanges(changesFromCM.ACC_View2_ExistingTermsDeletedFromRshp, Cake.Utilities.ExcelExportUtilities.UPDATED_TERM, _engine.Semantics_Acc_MetadataInstances.NameFormat);

                AppendToChanges(changesFromCM.ACC_View2_DeletedTerms, Cake.Utilities.ExcelExportUtilities.DELETED_TERM_IN_TAXONOMY, _engine.Semantics_Acc_MetadataInstances.NameFormat);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Applies to every row whatever the grid selection. Rows already in the target state are
        /// left unwritten.
        /// </summary>
        private void SelectOrUnselectAll(bool select)
        {
            if (ViewModel.Changes?.Count > 0)
            {
                foreach (var item in ViewModel.Changes)
                {
                    if (item.IsChecked != select)
                        item.IsChecked = select;
                }
            }
        }

        /// <summary>
        /// The grid's current row is changed afterwards as well. So the focused row is marked even
        /// when SelectedRows is empty or does not contain it.
        /// </summary>
        private void MarkOrUnmarkSelected(bool select)
        {
            if (ViewModel.SelectedRows?.Count > 0)
            {
                foreach (ChangeForPreview item in ViewModel.SelectedRows)
                {
                    if (item.IsChecked != select)
                        item.IsChecked = select;
                }
            }

            MarkOrUnmarkCurrentItem(select);
        }

        /// <summary>
        /// Does nothing when the current item is null or is not a ChangeForPreview.
        /// </summary>
        private void MarkOrUnmarkCurrentItem(bool mark)
        {
            if ((ChangesPreviewGridControl.CurrentItem != null) && (ChangesPreviewGridControl.CurrentItem is ChangeForPreview))
            {
                ChangeForPreview newState = ChangesPreviewGridControl.CurrentItem as ChangeForPreview;

                if ((newState != null) && (newState.IsChecked != mark)) newState.IsChecked = mark;
            }
        }
        #endregion
    }
}
