/*
 * Dialog that hosts the preview control. Init passes the engine and changes model straight through
 * to the control. OK closes the dialog only when the control's validation passes, and the caller
 * can then read IsCorrectiveCommit and ChangesFromUI.
 */
using Cake.Engine;
using Cake.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace KnowledgeManager.PL.Acc
{
    public partial class ChangesPreviewWindow : Window
    {
        #region Public properties
        public bool IsCorrectiveCommit
        {
            get
            {
                return userControl.IsCorrectiveCommit();
            }
        }

        /// <summary>
        /// Returns null when Changes is null or every row is checked; because All is true on an
        /// empty collection, an empty list also gives null. Otherwise it returns the whole
        /// collection, checked and unchecked rows alike.
        /// </summary>
        public IEnumerable<ChangeForPreview> ChangesFromUI
        {
            get
            {
                IEnumerable<ChangeForPreview> ret = null;

                if (userControl.ViewModel.Changes != null)
                {
                    bool allCheckedOrNone = userControl.ViewModel.Changes.All(t => t.IsChecked);

                    if (!allCheckedOrNone)
                    {
                        ret = userControl.ViewModel.Changes;
                    }
                }

                return ret;
            }
        }
        #endregion

        #region Constructors
        public ChangesPreviewWindow()
        {
            InitializeComponent();

            Icon = WindowExtension.GetCurrentExeIconForWPF();
        }
        #endregion

        #region Public methods
        public void Init(CAKEEngine engine, ChangesOnCMElements changesModel)
        {
            userControl.Init(engine, changesModel);
        }
        #endregion

        /// <summary>
        /// Setting DialogResult to true closes a window shown with ShowDialog. If validation fails
        /// or the user declines the prompt, the dialog stays open.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (userControl.IsValid())
            {
                DialogResult = true;
            }
        }
    }
}
