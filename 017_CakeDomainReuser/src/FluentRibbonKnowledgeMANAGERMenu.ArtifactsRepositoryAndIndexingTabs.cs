/*
 * Ribbon handlers of the main menu window for the Artifacts, Libraries, Repository and Indexing
 * and Retrieval tabs, plus the Loaded handlers that refresh suggestion button headers. Most
 * opening handlers follow one sequence: show the wait cursor and call SetBusy, look up the control
 * kept on a stack for the clicked button, create and Init it with the shared dataStore only when
 * none is found, register it with AddUserControlToStack, show it with ChangeOption under a ribbon
 * tab item, then call SetIdle and clear the cursor. Other members keep the environment combo box
 * filled, selected and enabled per view, pass copy progress on to the status bar, and build a text
 * list of unsaved engine changes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts;
using Cake.DomainReuser.IndexingAndSearch.Indexing;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.DomainReuser.IndexingAndSearch.SearchEngine;
using Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor;
using Cake.DomainReuser.IndexingAndSearch.SearchEngine.ManagementUnclassifiedTerms;
using Cake.DomainReuser.IMOLAEndPoint;
using Cake.DomainReuser.MailServerConfiguration;
using Cake.DomainReuser.BLL.Other_connections;
using Cake.DomainReuser.Properties;
using Cake.RBS.PL.RBS;
using Cake.RBS.PL.RBS.Groups;
using Cake.SplashScreen;
using Cake.Utilities;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Fluent;
using KnowledgeManager.PL.Base;
using Application = System.Windows.Forms.Application;
using MenuItem = Fluent.MenuItem;
using MessageBox = System.Windows.MessageBox;
using Cursors = System.Windows.Input.Cursors;
using Enums = Cake.Engine.Enums;
using RQSApp = Core.Enums.RQSApp;
using System.Security.Cryptography.X509Certificates;
using Cake.DomainReuser.Configuration.Configuration.Indexer.IndexerConfiguration;

#endregion

namespace Cake.DomainReuser
{
    /// <summary>
    /// Interaction logic for FluentRibbonKnowledgeMANAGERMenu.xaml
    /// </summary>
    public partial class FluentRibbonKnowledgeMANAGERMenu : INotifyPropertyChanged
    {
        #region Artifacts Tab

        /// <summary>
        /// Opens the artifacts panel. A new control is built and initialised once; a control found
        /// on the stack is not initialised again but reloads its artifact information, so returning
        /// to the panel shows current data.
        /// </summary>
        private void ArtifactsTBArtifacts_Click()
        {
            // The wait cursor and busy state are set before any control is built, and are cleared
            // at the end in reverse order.
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            // Returns the control added earlier under this button, or null on the first visit.
            ArtifactsUserControl artifactsUserControl = GetWpfUserControlFromStack<ArtifactsUserControl>(ArtifactsTBArtifacts);
            if (artifactsUserControl == null)
            {
                artifactsUserControl = new ArtifactsUserControl();
                // Init receives the shared dataStore and runs only for a fresh instance.
                artifactsUserControl.Init(dataStore);
            }
            else
            {
                // Only a reused instance reloads here; a fresh one has just received its data
                // through Init.
                artifactsUserControl.LoadArtifactInformation(true);
            }

            AddUserControlToStack(ArtifactsTBArtifacts, artifactsUserControl);
            // The third argument is the ribbon tab item the panel is shown under, here the
            // artifacts tab.
            ChangeOption(artifactsUserControl, ArtifactsTBArtifacts, ArtifactsRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Button handlers forward to parameterless methods so the same actions can be started from
        /// code without event arguments.
        /// </summary>
        private void ArtifactsTBIndexOwlTurtle_Click(object sender, RoutedEventArgs e)
        {
            IndexOntology_OwlTurtle();
        }

        private void ArtifactsTBIndexModel_Click(object sender, RoutedEventArgs e)
        {
            IndexModel();
        }

        private void ArtifactsTBIndexFiles_Click(object sender, RoutedEventArgs e)
        {
            IndexFiles_Click();
        }

        /// <summary>
        /// Opens the corpus indexing panel. Unlike the artifacts panel, a reused control is shown
        /// as it was left, with no reload.
        /// </summary>
        private void IndexFiles_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            // Uses the non-WPF stack lookup, as the other non-WPF panels in this file do.
            IndexCorpus indexCorpusUserControl = GetUserControlFromStack<IndexCorpus>(ArtifactsTBIndexFiles);
            if (indexCorpusUserControl == null)
            {
                indexCorpusUserControl = new IndexCorpus();
                // Every annotation kind is switched on and onlyRelations is false, so the panel is
                // not limited to relations. These options apply only at first creation; a cached
                // instance keeps them.
                indexCorpusUserControl.Init(dataStore, 
                    assetAnnotation: true, 
                    domainConceptsAnnotation: true, 
                    internalAnnotation: true, 
                    nlpParserAnnotation: true, 
                    lifeCicleAnnotation: true, 
                    topologicAnnotation: true,
                    onlyRelations:false);
            }

            // Registering the control under its button is what lets the lookup above find it on
            // the next click.
            AddUserControlToStack(ArtifactsTBIndexFiles, indexCorpusUserControl);
            ChangeOption(indexCorpusUserControl, ArtifactsTBIndexFiles, ArtifactsRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        #endregion

        #region Libraries Tab

        /// <summary>
        /// Event entry point that forwards to the parameterless overload below.
        /// </summary>
        private void LibrariesTBRBSRules_Click(object sender, RoutedEventArgs e)
        {
            LibrariesTBRBSRules_Click();
        }

        /// <summary>
        /// Opens the RBS rules panel. Its lookup goes through a dedicated helper instead of the
        /// generic stack lookup.
        /// </summary>
        private void LibrariesTBRBSRules_Click()
        {
            
                Mouse.OverrideCursor = Cursors.Wait;
                SetBusy();
                
                    // Yields null until a rules control has been created, which triggers creation
                    // below.
                    RBSRulesUserControl_Winforms rbsRulesUserControl = GetRbsRulesControlIfCreated();
                    if (rbsRulesUserControl == null)
                    {
                        rbsRulesUserControl = new RBSRulesUserControl_Winforms();
                        // Initialised with the shared dataStore and the Factory application value.
                        rbsRulesUserControl.Init(dataStore, RQSApp.Factory);
                    }
                    AddUserControlToStack(LibrariesTBRBSRules, rbsRulesUserControl);
                    // The rules panel is shown under InferenceRibbonTabItem, not under a libraries
                    // tab item.
                    ChangeOption(rbsRulesUserControl, LibrariesTBRBSRules, InferenceRibbonTabItem);
               
                SetIdle();
                Mouse.OverrideCursor = null;
            
        }
        private void LibrariesTBRBSGroups_Click(object sender, RoutedEventArgs e)
        {
            LibrariesTBRBSGroups_Click();
        }

        /// <summary>
        /// Same sequence as the rules panel, for rule groups: its own lookup helper, Init with the
        /// Factory value, shown under the inference tab item.
        /// </summary>
        private void LibrariesTBRBSGroups_Click()
        {
            
                Mouse.OverrideCursor = Cursors.Wait;
                SetBusy();
                
                    // Null until a groups control has been created; then the existing one is
                    // reused.
                    RBS_RuleGroupsUserControl_Winforms rbsGroupsUserControl = GetRbsGroupsControlIfCreated();
                    if (rbsGroupsUserControl == null)
                    {
                        rbsGroupsUserControl = new RBS_RuleGroupsUserControl_Winforms();
                        rbsGroupsUserControl.Init(dataStore, RQSApp.Factory);
                    }
                    AddUserControlToStack(LibrariesTBRBSGroups, rbsGroupsUserControl);
                    ChangeOption(rbsGroupsUserControl, LibrariesTBRBSGroups, InferenceRibbonTabItem);
                
                SetIdle();
                Mouse.OverrideCursor = null;
            
            
        }

        #endregion

        #region Repository Tab

        private void RepositoryTBUsers_Click(object sender, RoutedEventArgs e)
        {
            RepositoryTBUsers_ClickWpf();
        }

        /// <summary>
        /// Opens the user management panel only for a permitted user; otherwise it shows the
        /// indexer configuration panel.
        /// </summary>
        private void RepositoryTBUsers_ClickWpf()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            // The cached control is looked up before the permission check, but it is only used
            // when the check passes.
            Configuration.Configuration.Users.WPFUsers.Users userUserControl = GetWpfUserControlFromStack<Configuration.Configuration.Users.WPFUsers.Users>(RepositoryTBUsers);
            // Passes when there is no active user, or when the active user has non-null Privileges
            // with CanManageUsers set. An active user whose Privileges is null fails the check and
            // takes the fallback.
            if (dataStore.Engine.ActiveUser == null || (dataStore.Engine.ActiveUser != null && dataStore.Engine.ActiveUser.Privileges != null  && dataStore.Engine.ActiveUser.Privileges.CanManageUsers))
            {
                if (userUserControl == null)
                {
                    userUserControl = new Configuration.Configuration.Users.WPFUsers.Users();
                    userUserControl.Init(dataStore);
                }
                AddUserControlToStack(RepositoryTBUsers, userUserControl);
                ChangeOption(userUserControl, RepositoryTBUsers, RepositoryRTI);
            
            
            }
            else
            {
                // The user don't have the permissions to open the form
                IndexingAndRetrievalTBIndexerConfiguration_Click();
                // Checking the indexer toggle button makes the ribbon match the panel the fallback
                // just showed, instead of the users button that was clicked.
                IndexingAndRetrievalTBIndexerConfiguration.IsChecked = true;
            }




            // Runs on both paths; the fallback sets and clears busy state and cursor itself before
            // this point.
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Wraps the directory integration panel. Any exception from building or showing it is
        /// reported in a message box with the application title and logged, instead of escaping the
        /// click handler.
        /// </summary>
        private void RepositoryTBValidationRules_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // The inner method sets the busy state but not the cursor; the cursor is owned by
                // this wrapper.
                RepositoryTBValidationRules_ClickWpf();
            }
            catch (Exception exp)
            {
                MessageBox.Show(Properties.Resources.SHOW_ADINTEGRATION_ERROR, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                LogV15.GetInstance().WriteException(exp);
            }

            // Placed after the try/catch, so the cursor is reset whether or not the panel opened.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds or reuses the directory integration control, kept under the validation rules
        /// button, and shows it under the repository tab item.
        /// </summary>
        private void RepositoryTBValidationRules_ClickWpf()
        {
            SetBusy();
            Configuration.Configuration.ActiveDirectoryIntegration.ActiveDirectoryIntegration validationRulesUserControl = GetWpfUserControlFromStack<Configuration.Configuration.ActiveDirectoryIntegration.ActiveDirectoryIntegration>(RepositoryTBValidationRules);
            if (validationRulesUserControl == null)
            {
                validationRulesUserControl = new Configuration.Configuration.ActiveDirectoryIntegration.ActiveDirectoryIntegration();
                validationRulesUserControl.Init(dataStore);
            }
            AddUserControlToStack(RepositoryTBValidationRules, validationRulesUserControl);
            ChangeOption(validationRulesUserControl, RepositoryTBValidationRules, RepositoryRTI);
           
            SetIdle();
        }

        /// <summary>
        /// Same wrapper as the validation rules handler: the error message box and log entry
        /// replace any exception, and the cursor is reset afterwards.
        /// </summary>
        private void EndPointConfiguration_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                EndPointConfiguration_ClickWpf();
            }
            catch (Exception exp)
            {
                MessageBox.Show(Properties.Resources.SHOW_ADINTEGRATION_ERROR, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                LogV15.GetInstance().WriteException(exp);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the endpoint management panel under the repository tab item.
        /// </summary>
        private void EndPointConfiguration_ClickWpf()
        {
            SetBusy();
            EndPointManagementGUI endpointUserControl = GetWpfUserControlFromStack<EndPointManagementGUI>(EndPointConfiguration);
            if (endpointUserControl == null)
            {
                endpointUserControl = new EndPointManagementGUI();
                // Unlike most panels, Init also takes serviceConfigurator and this window.
                endpointUserControl.Init(serviceConfigurator, dataStore, this);
            }
            AddUserControlToStack(RepositoryTBValidationRules, endpointUserControl); // It is intentional
            ChangeOption(endpointUserControl, EndPointConfiguration, RepositoryRTI);

            SetIdle();
        }

        /// <summary>
        /// Wrapper with the same error reporting and cursor handling as the other repository
        /// configuration handlers.
        /// </summary>
        private void EmailsConfiguration_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                EmailsConfiguration_ClickWpf();
            }
            catch (Exception exp)
            {
                MessageBox.Show(Properties.Resources.SHOW_ADINTEGRATION_ERROR, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                LogV15.GetInstance().WriteException(exp);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the mail server configuration panel under the repository tab item.
        /// </summary>
        private void EmailsConfiguration_ClickWpf()
        {
            SetBusy();
            MailServerConfigurationUC emailsUserControl = GetWpfUserControlFromStack<MailServerConfigurationUC>(EmailsConfiguration);
            if (emailsUserControl == null)
            {
                emailsUserControl = new MailServerConfigurationUC();
                // Init takes serviceConfigurator as well as the shared dataStore.
                emailsUserControl.Init(serviceConfigurator, dataStore);
            }
            AddUserControlToStack(RepositoryTBValidationRules, emailsUserControl); // It is intentional
            ChangeOption(emailsUserControl, EmailsConfiguration, RepositoryRTI);

            SetIdle();
        }

        private void RepositoryTBCopyTo_Click(object sender, RoutedEventArgs e)
        {
            RepositoryTBCopyTo_Click();
        }

        #region CopyController

        /// <summary>
        /// Callbacks for the copy operation, each passing its event on to the window's status and
        /// progress bar helpers.
        /// </summary>
        private void CopyController_SetStatus(string status)
        {
            // Null or empty status text is ignored, so the previous status stays visible.
            if (!string.IsNullOrEmpty(status))
                SetStatus(status);
        }

        /// <summary>
        /// Only the element count is passed on; the progress bar is sized to maxElements.
        /// </summary>
        private void CopyController_InitializeProgressBar(int maxElements, bool boolean)
        {
            InitializeProgressBar(maxElements);
        }

        /// <summary>
        /// Advances the progress bar by one step for each copied element.
        /// </summary>
        private void CopyController_NextProgressBarValue()
        {
            NextProgressBarValue();
        }

        private void CopyController_FinalizeProgressBar()
        {
            FinalizeProgressBar();
        }

        #endregion

        /// <summary>
        /// Event entry point; the OnlyTorvario click handler and the users fallback call the same
        /// parameterless method.
        /// </summary>
        private void IndexingAndRetrievalTBIndexerConfiguration_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexerConfiguration_Click();
        }

        /// <summary>
        /// Serves the indexer configuration button and its OnlyTorvario variant, and is also the
        /// fallback when the users panel is refused. The control is cached under this button, apart
        /// from the retrieval instance of the same type.
        /// </summary>
        private void IndexingAndRetrievalTBIndexerConfiguration_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            ToggleButton toggleButton = IndexingAndRetrievalTBIndexerConfiguration;
            // Focus always moves to the main indexer configuration button, also when the call came
            // from the OnlyTorvario button or from the users fallback.
            toggleButton.Focus();

            // This instance is stored under the indexer button, so it is separate from the
            // retrieval configuration instance of the same type.
            IndexerConfigurationsUserControl indexingUserControl = GetWpfUserControlFromStack<IndexerConfigurationsUserControl>(toggleButton);

            // Both active configuration codes are copied from dataStore on every open, so the
            // panel sees the codes of the current indexer and retrieval configurations even when
            // the control is reused.
            StringConstants.IndexerConfigurationActive = dataStore.Configuration.InternalCode;
            StringConstants.RetrievalConfigurationActive = dataStore.Retrieval.RetrievalConfig.InternalCode;

            if (indexingUserControl == null)
            {
                indexingUserControl = new IndexerConfigurationsUserControl();
                // Init receives the Indexer configuration type; the retrieval handler builds the
                // same control type with Retrieval.
                indexingUserControl.Init(dataStore, Enums.ConfigurationType.Indexer);
            }
            else
            {
                // A reused control only reloads its grid.
                indexingUserControl.LoadDatagrid();
            }

            AddUserControlToStack(toggleButton, indexingUserControl);
            ChangeOption(indexingUserControl, toggleButton, RepositoryRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Shared by the index test button and its OnlyTorvario variant.
        /// </summary>
        private void IndexingAndRetrievalTBIndexTest_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexTest_Click();
        }

        /// <summary>
        /// Opens the NLP testing panel, but only when NeedsUserControlReCreateIndexing(false)
        /// returns true; otherwise only the busy state and cursor are set and cleared.
        /// </summary>
        private void IndexingAndRetrievalTBIndexTest_Click()
        {


            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            // When this is false no panel is shown and the ribbon view stays as it was.
            bool needsReCreation = NeedsUserControlReCreateIndexing(false);
            if (needsReCreation == true)
            {
                ToggleButton toggleButton = IndexingAndRetrievalTBIndexTest;

                NLPTesting indexingTesterNLPUserControl = GetUserControlFromStack<NLPTesting>(toggleButton);
                if (indexingTesterNLPUserControl == null)
                {
                    indexingTesterNLPUserControl = new NLPTesting();
                    // All annotation groups except the components and Cake controls are shown, and
                    // debugOnly is false. These flags apply only at first creation.
                    indexingTesterNLPUserControl.Init(dataStore, showAllAnnotationControls: true, showROFActionControls: true, showComponentsControls: false, showAssetAnnotationControls: true, showDomainConceptsAnnotationControls: true, showTopologicAnnotationControls: true, showInternalAnnotationControls: true, showLifeCicleAnnotationControls: true, showUnstructuredAnnotationControls: true, showSoftwareRequirementsAnnotationControls: true, showCakeAnnotationControls: false, debugOnly: false, showAdvancedNLPAnnotatorControls: true);
                }
                AddUserControlToStack(toggleButton, indexingTesterNLPUserControl);
                ChangeOption(indexingTesterNLPUserControl, toggleButton, RepositoryRTI);
            }

            SetIdle();
            Mouse.OverrideCursor = null;

        }





        /// <summary>
        /// Reloads the environment combo box and restores the stored environment selection.
        /// </summary>
        private void RefreshIndexingEnvironments()
        {
            //	Set combobox items        
            IndexingAndRetrievalCBEnvironments.ItemsSource = dataStore.OtherConnectionsRepository.LoadEnvironmentsForComboBox(Program.AssemblyTitle);

            // A stored value of -1 means no environment is stored, and the first entry is selected
            // instead; any other value is looked up as an environment id.
            if (Settings.Default.SelectedIndexingEnvironment != -1)
            {
                SetEnvironmentSelected(Settings.Default.SelectedIndexingEnvironment);
            }
            else
            {
                // With an empty list, index 0 has no item to select.
                IndexingAndRetrievalCBEnvironments.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects the combo box entry whose environment row has the given id. A null id or an
        /// empty list does nothing; if no id matches, the current selection is kept. Exceptions are
        /// logged and not rethrown.
        /// </summary>
        private void SetEnvironmentSelected(int? newEnvironmentId)
        {
            try
            {
                if (newEnvironmentId.HasValue && IndexingAndRetrievalCBEnvironments.Items != null && IndexingAndRetrievalCBEnvironments.Items.Count > 0)
                {
                    // i counts every item, including those that are not environment rows, so it
                    // stays equal to the item's position in the combo box.
                    int i = 0;
                    foreach (object item in IndexingAndRetrievalCBEnvironments.Items)
                    {

                        // Only DataRowView items wrapping an EnvironmentRow can match; other items
                        // are skipped but still counted.
                        if (item is DataRowView)
                        {
                            DataRowView dataRow = (DataRowView)item;
                            if (dataRow.Row is EnvironmentDataSet.EnvironmentRow)
                            {
                                EnvironmentDataSet.EnvironmentRow environmentDataRow = (EnvironmentDataSet.EnvironmentRow)dataRow.Row;
                                // Example: rows with ids 4, 7 and 9 and a requested id of 7 give i
                                // = 1, so the second entry is selected.
                                if (environmentDataRow.Id == newEnvironmentId.Value)
                                {
                                    // SelectedIndex is set after SelectedItem, so position i
                                    // decides the final selection.
                                    IndexingAndRetrievalCBEnvironments.SelectedItem = environmentDataRow;
                                    IndexingAndRetrievalCBEnvironments.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        // The counter advances after each item that does not match; the break
                        // above stops at the first match, so it does not advance past it.
                        i++;
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure here is only logged, leaving the combo box as it was.
                LogV15.GetInstance().WriteException(exc);
            }
        }

        /// <summary>
        /// Handler for a refresh request from the configuration manager; it reloads the list and
        /// reapplies the stored selection.
        /// </summary>
        private void configurationManager_RefreshEnvironmentNeeded(object sender, EventArgs e)
        {
            RefreshIndexingEnvironments();
        }

        private void IndexingAndRetrievalCBEnvironments_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            IndexingAndRetrievalCBEnvironments_SelectionChanged();
        }

        private void IndexingAndRetrievalCBEnvironments_SelectionChanged()
        {
        }

        private void IndexingAndRetrievalTBTopologicOntologyCreation_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        private void IndexingAndRetrievalTBIndexingLauncher_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        private void IndexingAndRetrievalTBTasksMonitor_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        private void IndexingAndRetrievalTBResultsMonitor_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        private void IndexingAndRetrievalTBIndexingEnvironments_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        private void IndexingAndRetrievalTBIndexingConfigurations_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        private void IndexingAndRetrievalTBUnclassifiedTermsManagementProcess_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(true);
        }

        /// <summary>
        /// Retrieval configuration, index test and indexer configuration, with their OnlyTorvario
        /// variants, disable the environment combo box; the other indexing views enable it.
        /// </summary>
        private void IndexingAndRetrievalTBRetrievalConfiguration_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(false);
        }

        private void IndexingAndRetrievalTBRetrievalConfigurationOnlyTorvario_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(false);
        }

        private void IndexingAndRetrievalTBIndexTest_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(false);
        }

        private void IndexingAndRetrievalTBIndexTestOnlyTorvario_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(false);
        }

        private void IndexingAndRetrievalTBIndexerConfiguration_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(false);
        }

        private void IndexingAndRetrievalTBIndexerConfigurationOnlyTorvario_Checked(object sender, RoutedEventArgs e)
        {
            EnvironmentsComboboxEnabled(false);
        }

        /// <summary>
        /// Changes only whether the environment combo box accepts input; its items and selection
        /// stay as they are.
        /// </summary>
        private void EnvironmentsComboboxEnabled(bool enabled)
        {
            IndexingAndRetrievalCBEnvironments.IsEnabled = enabled;
        }

        private void IndexingAndRetrievalTBIndexingEnvironments_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexingEnvironments_Click();
        }

        private void IndexingAndRetrievalTBIndexingEnvironments_Click()
        {

        }

        private void IndexingAndRetrievalTBIndexingConfigurations_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexingConfigurations_Click();
        }

        private void IndexingAndRetrievalTBIndexingConfigurations_Click()
        {

        }

        /// <summary>
        /// The OnlyTorvario variant opens the same panel and uses the same cached control as the
        /// main indexer configuration button.
        /// </summary>
        private void IndexingAndRetrievalTBIndexerConfigurationOnlyTorvario_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexerConfiguration_Click();
        }

        private void IndexingAndRetrievalTBIndexingLauncher_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexingLauncher_Click();
        }

        private void IndexingAndRetrievalTBIndexingLauncher_Click()
        {

        }

        private void IndexingAndRetrievalTBTasksMonitor_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBTasksMonitor_Click();
        }

        /// <summary>
        /// Opens the indexing task monitor under the repository tab item and reloads the
        /// environment list every time.
        /// </summary>
        private void IndexingAndRetrievalTBTasksMonitor_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            // Uses the non-WPF stack lookup; a reused monitor is shown without a reload.
            TasksIndexingMonitor tasksIndexingSchedule = GetUserControlFromStack<TasksIndexingMonitor>(IndexingAndRetrievalTBTasksMonitor);
            if (tasksIndexingSchedule == null)
            {
                tasksIndexingSchedule = new TasksIndexingMonitor();
                tasksIndexingSchedule.Init(dataStore);
            }
            AddUserControlToStack(IndexingAndRetrievalTBTasksMonitor, tasksIndexingSchedule);
            ChangeOption(tasksIndexingSchedule, IndexingAndRetrievalTBTasksMonitor, RepositoryRTI);
            // Runs after the panel is shown, so each visit reloads the environment combo box and
            // reapplies the stored selection.
            RefreshIndexingEnvironments();
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void IndexingAndRetrievalTBResultsMonitor_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBResultsMonitor_Click();
        }

        private void IndexingAndRetrievalTBResultsMonitor_Click()
        {

        }




        private void IndexingAndRetrievalTBUnclassifiedTermsManagementProcess_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBUnclassifiedTermsManagementProcess_Click();
        }

        /// <summary>
        /// Opens the unclassified terms management panel, following the same sequence as the task
        /// monitor, environment refresh included.
        /// </summary>
        private void IndexingAndRetrievalTBUnclassifiedTermsManagementProcess_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();

            ManagementUnclassifiedTermsUserControl managementUnclassifiedTermsUserControl = GetUserControlFromStack<ManagementUnclassifiedTermsUserControl>(IndexingAndRetrievalTBUnclassifiedTermsManagementProcess);
            if (managementUnclassifiedTermsUserControl == null)
            {
                managementUnclassifiedTermsUserControl = new ManagementUnclassifiedTermsUserControl();
                managementUnclassifiedTermsUserControl.Init(dataStore);
            }
            AddUserControlToStack(IndexingAndRetrievalTBUnclassifiedTermsManagementProcess, managementUnclassifiedTermsUserControl);
            ChangeOption(managementUnclassifiedTermsUserControl, IndexingAndRetrievalTBUnclassifiedTermsManagementProcess, RepositoryRTI);
            // Each visit reloads the environment list and reapplies the stored selection.
            RefreshIndexingEnvironments();
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// The OnlyTorvario index test button shares the main index test method, the same
        /// recreation check and the same cached control.
        /// </summary>
        private void IndexingAndRetrievalTBIndexTestOnlyTorvario_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBIndexTest_Click();
        }

        private void IndexingAndRetrievalTBRetrievalConfiguration_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBRetrievalConfiguration_Click();
        }

        /// <summary>
        /// Mirror of the indexer configuration method, using the Retrieval configuration type and
        /// its own button as cache key.
        /// </summary>
        private void IndexingAndRetrievalTBRetrievalConfiguration_Click()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            SetBusy();
            ToggleButton toggleButton = IndexingAndRetrievalTBRetrievalConfiguration;

            // Stored under the retrieval button, so it is separate from the indexer configuration
            // instance even though the type is the same.
            IndexerConfigurationsUserControl retrievalUserControl = GetWpfUserControlFromStack<IndexerConfigurationsUserControl>(toggleButton);

            // Both active codes are refreshed here before Init or LoadDatagrid runs.
            StringConstants.IndexerConfigurationActive = dataStore.Configuration.InternalCode;
            StringConstants.RetrievalConfigurationActive = dataStore.Retrieval.RetrievalConfig.InternalCode;

            if (retrievalUserControl == null)
            {
                retrievalUserControl = new IndexerConfigurationsUserControl();
                // The Retrieval type passed here is what separates this panel from the indexer
                // configuration panel.
                retrievalUserControl.Init(dataStore, Enums.ConfigurationType.Retrieval);
            }
            else
            {
                // A reused control only reloads its grid, using the active codes set just above.
                retrievalUserControl.LoadDatagrid();
            }

            AddUserControlToStack(toggleButton, retrievalUserControl);
            ChangeOption(retrievalUserControl, toggleButton, RepositoryRTI);
            SetIdle();
            Mouse.OverrideCursor = null;
        }

        private void IndexingAndRetrievalTBTopologicOntologyCreation_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBTopologicOntologyCreation_Click();
        }

        private void IndexingAndRetrievalTBTopologicOntologyCreation_Click()
        {

        }

        /// <summary>
        /// The OnlyTorvario variant opens the same retrieval panel and cached control as the main
        /// button.
        /// </summary>
        private void IndexingAndRetrievalTBRetrievalConfigurationOnlyTorvario_Click(object sender, RoutedEventArgs e)
        {
            IndexingAndRetrievalTBRetrievalConfiguration_Click();
        }

        /// <summary>
        /// Returns true when the engine reports changes. In that case textChangesEngine is
        /// overwritten with the changed names joined by LineFeedCharacter, or with an empty string
        /// if no names came back. When there are no changes the caller's text is left untouched.
        /// </summary>
        private bool CreateUnsavedChangesLog(ref string textChangesEngine)
        {
            bool isUnsavedData = false;
            List<string> nameChangesList = null;
            List<Enums.EntityName> entityNameChangesList = null;
            bool hasFoundComponentAtribute;
            bool hasFoundAtribute;
            // Testing artifacts are cleared before the change check; the two out flags are not
            // used afterwards.
            dataStore.ClearTestingArtifacts(out hasFoundComponentAtribute, out hasFoundAtribute);
            // ChangesInEngine fills the entity and name lists through ref parameters.
            if (dataStore.ChangesInEngine(ref entityNameChangesList, ref nameChangesList))
            {
                // The text is cleared first, so an empty or null name list leaves an empty string
                // instead of older text.
                textChangesEngine = string.Empty;
                if (nameChangesList != null && nameChangesList.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // Example: names "A" and "B" give "A", then LineFeedCharacter, then "B".
                    sb.Append(string.Join(LineFeedCharacter, nameChangesList.ToArray()));
                    textChangesEngine = sb.ToString();
                }

                // Set whenever changes were reported, even when no names were listed.
                isUnsavedData = true;
            }

            return isUnsavedData;
        }

        #endregion

        /// <summary>
        /// When the terminology tab loads, both of its header groups are refreshed.
        /// </summary>
        private void TerminologyRTI_Loaded(object sender, RoutedEventArgs e)
        {
            TerminologyRTI_Loaded(true, true);
        }

        /// <summary>
        /// Each flag chooses one header group. Every refresh call gets a suggestion type, the
        /// target control, a FORMAT resource and the plain caption resource.
        /// </summary>
        private void TerminologyRTI_Loaded(bool terminology, bool suggestions)
        {
            if (terminology)
            {
                RefreshToggleButtonHeader(Enums.SuggestionType.Term, TerminologyTBTermSuggestions, RibbonMenuResources.TerminologyTBTermSuggestionsFORMAT, RibbonMenuResources.TerminologyTBTermSuggestions);
            }

            if (suggestions)
            {
                // The menu item header is refreshed whenever suggestions is true; the split button
                // only when its caption matches below.
                RefreshMenuItemButtonHeader(Enums.SuggestionType.SpecialSentence, TerminologyTBSpecialSentencesSuggestions, RibbonMenuResources.TerminologyTBSpecialSentencesSuggestionsFORMAT, RibbonMenuResources.TerminologyTBSpecialSentencesSuggestions);
                // If "special sentences" are selected
                if (String.Compare(TerminologyTBSpecialSentencesButtons.Header.ToString(), RibbonMenuResources.TerminologyTBSpecialSentencesSuggestions, true) == 0)
                {
                    // Reached only when the split button's current header equals the plain special
                    // sentences caption, compared ignoring case. A split button showing any other
                    // caption keeps it.
                    RefreshSplitButtonHeader(Enums.SuggestionType.SpecialSentence, TerminologyTBSpecialSentencesButtons, RibbonMenuResources.TerminologyTBSpecialSentencesSuggestionsFORMAT, RibbonMenuResources.TerminologyTBSpecialSentencesSuggestions);
                }
            }

        }

        /// <summary>
        /// On load of the conceptual model tab, both the relationship and lessons learned headers
        /// are refreshed.
        /// </summary>
        private void ConceptualModelRTI_Loaded(object sender, RoutedEventArgs e)
        {
            ConceptualModelRTI_Loaded(true, true);
        }

        /// <summary>
        /// Each flag refreshes one toggle button header with its suggestion type and caption
        /// resources.
        /// </summary>
        private void ConceptualModelRTI_Loaded(bool relationship, bool lessonsLearned)
        {

            if (relationship)
            {
                RefreshToggleButtonHeader(Enums.SuggestionType.Relationship, ConceptualModelTBRelationshipsSuggestions, RibbonMenuResources.ConceptualModelTBRelationshipsSuggestionsFORMAT, RibbonMenuResources.ConceptualModelTBRelationshipsSuggestions);
            }

            if (lessonsLearned)
            {
                RefreshToggleButtonHeader(Enums.SuggestionType.LessonsLearned, ConceptualModelTBLessonsLearned, RibbonMenuResources.ConceptualModelTBLessonsLearnedFORMAT, RibbonMenuResources.ConceptualModelTBLessonsLearned);
            }

        }

        /// <summary>
        /// The patterns tab has one suggestions button, refreshed with the Pattern suggestion type
        /// whenever the tab loads.
        /// </summary>
        private void PatternsRTI_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshToggleButtonHeader(Enums.SuggestionType.Pattern, PatternsTBSuggestions, RibbonMenuResources.PatternsTBSuggestionsFORMAT, RibbonMenuResources.PatternsTBSuggestions);
        }

    }
}
