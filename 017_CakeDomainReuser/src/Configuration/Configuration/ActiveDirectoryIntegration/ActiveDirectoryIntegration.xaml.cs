/*
 * Lets the user view and change the Active Directory integration settings held in a DataStore.
 * Init keeps the store, then Init_Internal creates the view model, hooks the mode combo box and
 * calls UpdateUI. UpdateUI loads the rules into the view model, the mode combo and the two rule
 * grids. Refresh repeats that load. Save writes the combo's mode into the same rules object and
 * stores it through the DataStore. Init must run before anything else, because UpdateUI writes
 * into the view model that Init_Internal creates.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.Configuration.Configuration.ActiveDirectoryIntegration
{
    /// <summary>
    /// Interaction logic for ActiveDirectoryIntegration.xaml
    /// </summary>
    public partial class ActiveDirectoryIntegration : UserControl
    {
        /// <summary>
        /// The store that Init was given; UpdateUI reads the rules from it and DoSave writes them
        /// back through it.
        /// </summary>
        DataStore dataStore;
        /// <summary>
        /// The rules object on display. UpdateData changes its mode in place and DoSave saves this
        /// same instance, so a refresh before saving replaces it and drops unsaved edits.
        /// </summary>
        ADIntegration integration;

        public ActiveDirectoryIntegration()
        {
            InitializeComponent();
        }

        #region INIT

        /// <summary>
        /// Enable user to configurate the Active Directory Integration.
        /// </summary>
        /// <param name="dataStore"></param>
        public bool Init(DataStore dataStore)
        {
            // Returns false when dataStore is null or when setup throws. In the null case the
            // control is left without setup, and an exception is logged rather than passed on.
            bool result = false;

            try
            {
                result = false;

                if (dataStore != null)
                {
                    this.dataStore = dataStore;

                    result = Init_Internal();
                }
            }
            catch (Exception ex)
            {
                Utilities.LogV15.GetInstance().WriteException(ex);

                result = false;
            }

            return result;
        }

        private bool Init_Internal()
        {
            // The view model has to exist before UpdateUI runs, because UpdateUI assigns the
            // loaded rules into it.
            viewModel = new ActiveDirectoryIntegrationViewModel();

            // events
            validationModeComboBox.SelectionChanged += new SelectionChangedEventHandler(validationModeComboBox_SelectionChanged);

            UpdateUI();

            // The DataContext is set only after the view model already holds the loaded rules.
            this.DataContext = viewModel;

            return true;
        }

        #endregion

        private void DoRefresh()
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            // Read first from Configuration layer
            if (dataStore != null)
            {
                integration = dataStore.SystemConfiguration.GetADRules();
            }
            else
            {
                integration = ADIntegration.Default;
            }
            // Copy tu ViewModel
            viewModel.integration = integration;

            // UI
            validationModeComboBox.SelectedIndex = (int)integration.IntegrationMode;

            // The local validation control is reinitialised on every load, so a refresh also
            // resets it.
            LocalValidationSystem.Init();
            // Both grids get the store plus their own rule list from the same rules object, so
            // edits in the grids are saved with it by DoSave.
            UserRulesDataGridView.Init(dataStore, integration.UserRules);
            AdminRulesDataGridView.Init(dataStore, integration.AdminRules);
        }

        private void DoSave()
        {
            this.Cursor = Cursors.Wait;

            try
            {
                // Validate
                if(ValidateUI())
                {
                    // Save
                    UpdateData();
                    // The rules object saved here is the one loaded by the last UpdateUI, with its
                    // mode taken from the combo box.
                    dataStore.SystemConfiguration.SaveADRules(integration);

                    MessageBox.Show(Properties.Resources.ACTIVE_DIRECTORY_INTEGRATION_SAVED_OK_MSG,
                        System.Windows.Forms.Application.ProductName, 
                        MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception)
            {
				throw;
            }

            this.Cursor = null;
        }

        private void DoUpdateIntegrationModeInfo()
        {
            string message = String.Empty;
            // Index 0 shows the permissive text. Any other index shows the restrictive text,
            // including -1 when nothing is selected.
            if (validationModeComboBox.SelectedIndex == 0)
            {
                message = Properties.Resources.ACTIVE_DIRECTORY_INTEGRATION_PERMISSIVE_INFO_MSG;
            }
            else // must be restrictive
            {
                message = Properties.Resources.ACTIVE_DIRECTORY_INTEGRATION_RESTRICTIVE_INFO_MSG;
            }
            validationModeInfoLabel.Content = message;
        }

        #region UPDATE UI / DATA

        private void UpdateData()
        {
            if (dataStore != null)
            {
                // The combo index becomes the mode by a plain cast, the reverse of UpdateUI; for
                // example, index 1 becomes the mode whose value is 1. The combo items must
                // therefore stay in enum order.
                integration.IntegrationMode = (ADIntegrationMode)validationModeComboBox.SelectedIndex;
            }
        }

        #endregion

        #region VALIDATE UI

        private bool ValidateUI()
        {
            return true;
        }

        #endregion VALIDATE UI

        #region EVENTS

        private void refreshButton_Click(object sender, EventArgs e)
        {
            DoRefresh();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            DoSave();
        }

        private void validationModeComboBox_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Any error while updating the info label is swallowed, so a selection change
                // never throws out of this handler.
                DoUpdateIntegrationModeInfo();
            }
            catch (Exception)
            {
            }
        }

        #endregion EVENTS
    }
}
