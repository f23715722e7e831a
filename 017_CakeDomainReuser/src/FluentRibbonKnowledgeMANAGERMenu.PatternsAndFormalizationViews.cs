/*
 * Ribbon click handlers for the pattern, cluster and formalization areas of this window all follow
 * one sequence. Each shows the wait cursor and calls SetBusy, then looks up a control stored for
 * the clicked ribbon item with GetUserControlFromStack or GetWpfUserControlFromStack. It builds
 * and initializes a new control against dataStore only when that lookup returns null, otherwise it
 * refreshes or reuses the stored one. It then stores the control again with AddUserControlToStack,
 * passes it to ChangeOption with the item and a group, and finally calls SetIdle and clears the
 * cursor. Pattern views raise wizard requests that are answered by a fresh
 * NewStandardBoilerPlateWizardControllerInForms wired to this window's progress and status
 * methods, and the completed and cancelled handlers dispose that controller.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.DomainReuser.Domain.Clusterization;
using Cake.DomainReuser.Domain.InferenceRules;
using Cake.DomainReuser.Domain.InferenceRules.Complex;
using Cake.DomainReuser.Domain.InferenceRules.Formalizations.Relationships;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.DomainReuser.Domain.InferenceRules.Standard;
using Cake.DomainReuser.Domain.LightOntology.Semantics;
using Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity;
using Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.Subdomains;
using Cake.DomainReuser.Subdomains.InferenceRuleGroups;
using Cake.DomainReuser.Subdomains.InferenceRuleGroups.InferenceRuleGroups;
using Cake.Engine;
using Cake.ThesaurusLibrary;
using Cake.Utilities;
using Fluent;
using Newtonsoft.Json;
using Oslc.Km.Parsers;
using TabControl = System.Windows.Forms.TabControl;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.DomainReuser.Domain.LightOntology.Semantics;
using Cake.DomainReuser.Domain.InferenceRules.Metaproperties;
using Cake.DomainReuser.Domain.Clusterization;
using System.Windows.Forms;
using Cake.Utilities;
using System;
using Cake.Engine.Enums;


namespace Cake.DomainReuser
{
    public partial class FluentRibbonKnowledgeMANAGERMenu : RibbonWindow, INotifyPropertyChanged
    {

        private void PatternsTBIntegrity_Click_WinForms()  //Check integrity under patterns
        {
            // The cursor is set before SetBusy and cleared after SetIdle, so the whole
            // lookup-and-build sequence runs under the wait cursor.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // NeedsUserControlReCreateIndexing(false) gates the view: when it returns false, no
            // control is fetched, built or shown, but the busy state and cursor are still reset at
            // the end.
            bool needsReCreation = NeedsUserControlReCreateIndexing(false);
            if (needsReCreation)
            {
                // A control already stored under PatternsTBIntegrity is reused; null means nothing
                // has been stored for this ribbon item yet.
                CheckIntegrity checkIntegrity = GetUserControlFromStack<CheckIntegrity>(PatternsTBIntegrity);
                if (checkIntegrity == null)
                {
                    // A new control is initialized once, right after construction, with dataStore
                    // and this window.
                    checkIntegrity = new CheckIntegrity();
                    checkIntegrity.Init(dataStore, this);
                }
                else
                {
                    // An existing control is not initialized again; RefreshPatterns reloads its
                    // content so it reflects changes made since it was last shown.
                    checkIntegrity.RefreshPatterns();
                }

                // The control is stored again under the same ribbon item whether it is new or
                // reused, so the next click finds it.
                AddUserControlToStack(PatternsTBIntegrity, checkIntegrity);
                ChangeOption(checkIntegrity, PatternsTBIntegrity, PatternsRTI);
            }
            // SetIdle and the cursor reset run whichever way the gate above went.
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void PatternsTBPatternGroup_Click(object sender, RoutedEventArgs e)
        {
            // The routed-event entry forwards to the parameterless overload, so the view can also
            // be opened from code without sender or event arguments.
            PatternsTBPatternGroup_Click();
        }

        private void PatternsTBPatternGroup_Click()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // Unlike the integrity and NLP test views, this view is not gated by
            // NeedsUserControlReCreateIndexing and is always shown.
            InferenceRuleGroups standardPatterns = GetUserControlFromStack<InferenceRuleGroups>(PatternsTBPatternGroup);
            if (standardPatterns == null)
            {
                standardPatterns = new InferenceRuleGroups();
                Cake.Engine.SubDomain defaultSubdomain = null;
                // The view is initialized with a subdomain. When the engine has no subdomains at
                // all, one is built from the DefaultSubDomain setting with the arguments 1 and 0;
                // otherwise the engine's default subdomain is used.
                if (dataStore.Engine.SubDomains.Values.Count == 0)
                {
                    defaultSubdomain = new Cake.Engine.SubDomain(dataStore.Engine, Properties.Settings.Default.DefaultSubDomain, 1, 0);
                }
                else
                {
                    defaultSubdomain = dataStore.Engine.GetDefaultSubdomain();
                }
                standardPatterns.Init(dataStore, defaultSubdomain);

                // Both wizard events are subscribed only when the control is created, so a reused
                // control keeps its single subscription and a request is not answered twice.
                standardPatterns.OnShowWizardForPatternNeeded += new InferenceRuleGroups.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
                standardPatterns.OnShowWizardForPatternOnlyStepN += new InferenceRuleGroups.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
            }
            else
            {
                // A reused control is refreshed instead of being initialized again, so it keeps
                // the subdomain it was given on first creation.
                standardPatterns.Refresh();
            }

            AddUserControlToStack(PatternsTBPatternGroup, standardPatterns);
            ChangeOption(standardPatterns, PatternsTBPatternGroup, PatternsRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void PatternsTBTest_Click(object sender, RoutedEventArgs e)
        {
            PatternsTBTest_Click();
        }
        private void PatternsTBTest_Click()    //Test of NLP patterns
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // This view uses the same NeedsUserControlReCreateIndexing(false) gate as the
            // integrity view. When it returns false, nothing is shown, but the busy state and
            // cursor are still reset.
            bool needsReCreation = NeedsUserControlReCreateIndexing(false);
            if (needsReCreation)
            {
                NLPTesting testNLP = GetUserControlFromStack<NLPTesting>(PatternsTBTest);
                if (testNLP == null)
                {
                    testNLP = new NLPTesting();
                    // The fourteen Boolean arguments are positional and their meaning is defined
                    // by NLPTesting.Init, so check that signature before changing any of them.
                    testNLP.Init(dataStore, false, false,
                        false, true, false,
                        false, true, true,
                        true, true, false,
                        false, true, false);
                }
                // Unlike most views here, an existing NLPTesting control is neither refreshed nor
                // initialized again; it is shown with whatever state it already held.
                AddUserControlToStack(PatternsTBTest, testNLP);
                ChangeOption(testNLP, PatternsTBTest, PatternsRTI);
            }
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Handles a cancel from any wizard opened by this window. Only a controller whose
        /// runtime type is NewStandardBoilerPlateWizardControllerInForms is processed. Any other
        /// controller is ignored and is not disposed here.
        /// </summary>
        private void patternControllerInForms_PatternCancelled(NewStandardBoilerPlateWizardController controller, System.Type controlType, bool isDuplicate)
        {
            if (controller != null && controller is NewStandardBoilerPlateWizardControllerInForms)
            {
                NewStandardBoilerPlateWizardControllerInForms controllerInForms;
                // A delete is attempted only when the wizard reports a duplicate; a cancel that is
                // not a duplicate goes straight to disposing the controller.
                if (isDuplicate)
                {
                    bool isDeleted = false;
                    try
                    {
                        // The wait cursor covers only the delete attempt, and the finally block
                        // clears it even when DeletePattern throws.
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                        if (controller.EditingInferenceRule != null && controller.EditingInferenceRule.State != Cake.Engine.Enums.CAKEElementState.INVALIDATED)  //Control if it comes from the edit mode and it was not invalidated (for SESE solution when the pattern is refuted): in this case, delete
                        {
                            isDeleted = dataStore.Patterns.DeletePattern(controller.EditingInferenceRule);
                        }
                        else
                        {
                            // When there is no rule being edited, or the edited rule is
                            // INVALIDATED, nothing is removed from dataStore.Patterns and the case
                            // is treated as already deleted.
                            isDeleted = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is logged and reported with a warning box. The exception
                        // is not rethrown, so execution continues and the controller is still
                        // disposed below.
                        LogV15.GetInstance().WriteException(ex);
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.CANNOT_REMOVE_1_INFERENCE_RULE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    finally
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }
                // This cast can only succeed if the runtime object is a
                // NewStandardBoilerPlateWizardControllerInForms, which the check above
                // guarantees.
                controllerInForms = (NewStandardBoilerPlateWizardControllerInForms)controller;
                // Dispose runs for every processed cancel, whether or not it was a duplicate and
                // whether or not the delete succeeded.
                controllerInForms.Dispose();
                controllerInForms = null;
            }
        }

        private void patternControllerInForms_PatternCompleted(NewStandardBoilerPlateWizardController controller, Pattern newPattern, System.Type controlType)
        {
            // The controller that raised PatternCompleted is disposed here; this handler and the
            // cancel handler are the places in this class where wizard controllers are disposed.
            controller.Dispose();
            controller = null;
        }

        private DialogResult standardPatterns_OnShowWizardForPatternNeeded(Pattern pattern, bool showFormalizationRelationships, bool showFormalizationProperties)
        {
            // diagResult starts as None. If anything in the try block throws, the exception
            // propagates after the finally block and no result is returned.
            DialogResult diagResult = System.Windows.Forms.DialogResult.None;
            try
            {
                // A new controller is built for each request and no reference to it is kept here;
                // only its PatternCompleted and PatternCancelled subscriptions lead back to the
                // handlers that dispose it.
                NewStandardBoilerPlateWizardControllerInForms controller = new NewStandardBoilerPlateWizardControllerInForms(dataStore);
                // The wizard's progress and status requests are routed to this window's progress
                // bar and status methods, the same four used by every controller in this class.
                controller.InitProgressNeeded += new NewBaseBoilerPlateWizardController.InitProgressEventHandler(InitializeProgressBar);
                controller.NextProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.NextProgressBarValueEventHandler(NextProgressBarValue);
                controller.FinalizeProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
                controller.SetStatusNeeded += new NewBaseBoilerPlateWizardController.SetStatusEventHandler(SetStatus);
                // Cancel and completion both reach the shared handlers above, which dispose this
                // controller when the wizard ends.
                controller.PatternCancelled += new NewStandardBoilerPlateWizardController.PatternCancelledEventHandler(patternControllerInForms_PatternCancelled);
                controller.PatternCompleted += new NewStandardBoilerPlateWizardController.PatternCompletedEventHandler(patternControllerInForms_PatternCompleted);
                // The pattern and the two formalization flags come from the view that raised the
                // request and are passed on unchanged.
                diagResult = controller.ShowWizardForPattern(pattern, showFormalizationRelationships, showFormalizationProperties);

            }
            finally
            {
                // The cursor and status are reset in finally, so the window returns to
                // Status_Ready even when the wizard throws.
                System.Windows.Input.Mouse.OverrideCursor = null;
                SetStatus(Properties.Resources.Status_Ready);
            }
            return diagResult;
        }

        private DialogResult standardPatterns_OnShowWizardForPatternOnlyStepN(Pattern inferenceRule, int stepNumber, System.Type controlType)
        {
            DialogResult diagResult = System.Windows.Forms.DialogResult.None;
            try
            {
                NewStandardBoilerPlateWizardControllerInForms controller = new NewStandardBoilerPlateWizardControllerInForms(dataStore);
                controller.InitProgressNeeded += new NewBaseBoilerPlateWizardController.InitProgressEventHandler(InitializeProgressBar);
                controller.NextProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.NextProgressBarValueEventHandler(NextProgressBarValue);
                controller.FinalizeProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
                controller.SetStatusNeeded += new NewBaseBoilerPlateWizardController.SetStatusEventHandler(SetStatus);
                controller.PatternCancelled += new NewStandardBoilerPlateWizardController.PatternCancelledEventHandler(patternControllerInForms_PatternCancelled);
                controller.PatternCompleted += new NewStandardBoilerPlateWizardController.PatternCompletedEventHandler(patternControllerInForms_PatternCompleted);
                // Unlike the full-wizard handler, this one sets the wait cursor and the
                // Loading_BoilerPlate status itself before opening the wizard; the finally block
                // undoes both.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                SetStatus(Properties.Resources.Loading_BoilerPlate);
                // The overload that takes stepNumber opens the wizard for the given rule at that
                // step rather than for the whole pattern.
                diagResult = controller.ShowWizardForPattern(inferenceRule, stepNumber);
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                SetStatus(Properties.Resources.Status_Ready);
            }
            return diagResult;
        }

        private bool OnNewInferenceRuleWizardNeeded(object sender, string sentence)
        {
            bool result = false;
            Exception exCatched;
            // The indexer must be recreated before the wizard opens. ReCreateIndexer reports
            // failure by returning false and passes out any exception it caught.
            result = dataStore.ReCreateIndexer(out exCatched);
            if (!result)
            {
                // A false result with no exception shows no message, and the method just returns
                // false.
                if (exCatched != null)
                {
                    // The exception is sorted by its runtime type. DbException itself or any
                    // subclass, such as SqlException, gets the connection-problem message; every
                    // other type gets the generic one.
                    if (exCatched.GetType() == typeof(DbException) || exCatched.GetType().IsSubclassOf(typeof(DbException))) 
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.CANNOT_RECREATE_INDEXER_CONNECTION_PROBLEM_TRY_AGAIN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.CANNOT_RECREATE_INDEXER_UNKNOWN_PROBLEM_TRY_AGAIN, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // The controller is wired the same way as in the pattern handlers, so completion
                // or cancel leads to its disposal.
                NewStandardBoilerPlateWizardControllerInForms controller = new NewStandardBoilerPlateWizardControllerInForms(dataStore);
                controller.InitProgressNeeded += new NewBaseBoilerPlateWizardController.InitProgressEventHandler(InitializeProgressBar);
                controller.SetStatusNeeded += new NewBaseBoilerPlateWizardController.SetStatusEventHandler(SetStatus);
                controller.NextProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.NextProgressBarValueEventHandler(NextProgressBarValue);
                controller.FinalizeProgressBarValueNeeded += new NewBaseBoilerPlateWizardController.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
                controller.PatternCompleted += new NewStandardBoilerPlateWizardController.PatternCompletedEventHandler(patternControllerInForms_PatternCompleted);
                controller.PatternCancelled += new NewStandardBoilerPlateWizardController.PatternCancelledEventHandler(patternControllerInForms_PatternCancelled);
                // ShowWizard receives the sentence from the sender. True is returned once
                // ShowWizard returns, without checking any outcome from it.
                controller.ShowWizard(sentence);
                result = true;
            }

            return result;
        }


        private void ConceptualModelTBSemanticClusters_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // This handler belongs to a ConceptualModel ribbon item, but it stores its control
            // under PatternsTBSemanticClusters and passes ConceptualModelRTI to ChangeOption.
            Semantics semantics = GetUserControlFromStack<Semantics>(PatternsTBSemanticClusters);
            if (semantics == null)
            {
                semantics = new Semantics();
                // The subscription is made before Init, so any needRefreshIntegrity raised during
                // Init already reaches NeedsRefreshingIntegrity.
                semantics.needRefreshIntegrity += new System.EventHandler(NeedsRefreshingIntegrity);
                semantics.Init(dataStore, SemanticType.Cluster);
            }
            else
            {
                // A reused control reloads its data grid instead of being initialized again.
                semantics.LoadDatagrid();
            }

            AddUserControlToStack(PatternsTBSemanticClusters, semantics);
            ChangeOption(semantics, PatternsTBSemanticClusters, ConceptualModelRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void ConceptualModelTBSemanticClustersWPF_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // The WPF variant uses the WPF lookup. It stores a CakeElementWithSuperTypeUserControl
            // that is configured with a SemanticsUserControl.
            CakeElementWithSuperTypeUserControl clusters = GetWpfUserControlFromStack<CakeElementWithSuperTypeUserControl>(PatternsTBSemanticClustersWPF);
            if (clusters == null)
            {
                // The inner SemanticsUserControl is initialized for clusters with all symmetric
                // relationship types, then its status, progress and splash requests are routed to
                // this window.
                SemanticsUserControl semanticsUserControl = new SemanticsUserControl();
                semanticsUserControl.Init(dataStore, Cake.Engine.SemanticType.Cluster, Cake.DomainReuser.Domain.LightOntology.Semantics.SymmetricRelationshipTypeType.AllTypes);
                semanticsUserControl.SetStatusNeeded += new CakeElementWithSuperTypeUserControlBase.SetStatusEventHandler(SetStatus);
                semanticsUserControl.InitProgressNeeded += new CakeElementWithSuperTypeUserControlBase.InitProgressEventHandler(InitializeProgressBar);
                semanticsUserControl.NextProgressBarValueNeeded += new CakeElementWithSuperTypeUserControlBase.NextProgressBarValueEventHandler(NextProgressBarValue);
                semanticsUserControl.FinalizeProgressBarValueNeeded += new CakeElementWithSuperTypeUserControlBase.FinalizeProgressBarValueEventHandler(FinalizeProgressBar);
                semanticsUserControl.SplashNeeded += new CakeElementWithSuperTypeUserControlBase.SplashNeededEventHandler(SplashNeeded);

                // The configuration carries the cluster checkbox and CLUSTERWITHTERMS resource
                // strings, the inner control, and positional Boolean flags whose meaning is
                // defined by the configuration's constructor.
                CakeElementWithSuperTypeUserControlConfiguration conf = new CakeElementWithSuperTypeUserControlConfiguration(Properties.Resources.CheckBox_Cluster, Properties.Resources.CLUSTERWITHTERMS, true, false, false, semanticsUserControl, true, true);
                clusters = new CakeElementWithSuperTypeUserControl();
                // Integrity-refresh notifications are taken from the wrapper, which is subscribed
                // before its Init call.
                clusters.NeedRefreshingIntegrity += new System.EventHandler(NeedsRefreshingIntegrity);
                clusters.Init(conf);
            }

            // A reused wrapper is shown as it is, with no refresh or reload call.
            AddUserControlToStack(PatternsTBSemanticClustersWPF, clusters);
            ChangeOption(clusters, PatternsTBSemanticClustersWPF, ConceptualModelRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void PatternsTBClusters_Click(object sender, RoutedEventArgs e)
        {
            PatternsTBClusters_Click();
        }

        private void PatternsTBClusters_Click()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // Clusters is created and initialized with dataStore only on first use; later clicks
            // show the stored instance without refreshing it.
            Clusters patterns = GetUserControlFromStack<Clusters>(PatternsTBClusters);
            if (patterns == null)
            {
                patterns = new Clusters();
                patterns.Init(dataStore);
            }

            AddUserControlToStack(PatternsTBClusters, patterns);
            ChangeOption(patterns, PatternsTBClusters, PatternsRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void FormalizationTBRelationshipsPatternsViewpoint_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBRelationshipsPatternsViewpoint_Click_Wpf();
        }

        private void FormalizationTBRelationshipsPatternsViewpoint_Click_Wpf()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // Each formalization viewpoint stores its own Patterns_WpfUserControl under its own
            // ribbon item, so the relationships, complex relationships, metaproperties and complex
            // metaproperties views are separate instances of the same type.
            Domain.InferenceRules.v17.Patterns_WpfUserControl standardPatterns = GetWpfUserControlFromStack<Cake.DomainReuser.Domain.InferenceRules.v17.Patterns_WpfUserControl>(FormalizationTBRelationshipsPatternsViewpoint);
            if (standardPatterns == null)
            {
                standardPatterns = new Domain.InferenceRules.v17.Patterns_WpfUserControl();
                // Wizard requests from the WPF list reuse the same handlers as the WinForms views,
                // and RefreshOtherPatternForms is routed to
                // RefreshOtherKnowledgeManagerOwnedForms_Event.
                standardPatterns.OnShowWizardForPatternNeeded += new Cake.DomainReuser.Domain.InferenceRules.v17.Patterns_WpfUserControl.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
                standardPatterns.OnShowWizardForPatternOnlyStepN += new Cake.DomainReuser.Domain.InferenceRules.v17.Patterns_WpfUserControl.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
                standardPatterns.RefreshOtherPatternForms += new System.EventHandler(RefreshOtherKnowledgeManagerOwnedForms_Event);
                // dataStore is passed by ref, so Init can replace this window's field. In the four
                // WPF viewpoints the first trailing flag is true only for complex views, the third
                // only for relationships and the fourth only for metaproperties.
                standardPatterns.Init(ref dataStore, this, null, false, false, true, false);
            }

            AddUserControlToStack(FormalizationTBRelationshipsPatternsViewpoint, standardPatterns);
            ChangeOption(standardPatterns, FormalizationTBRelationshipsPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        private void FormalizationTBRelationshipsPatternsViewpoint_Click_WinForms()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // This variant uses the same ribbon item key as the WPF variant, but looks up a
            // StandardInferencesRules through GetUserControlFromStack.
            StandardInferencesRules standardPatterns = GetUserControlFromStack<StandardInferencesRules>(FormalizationTBRelationshipsPatternsViewpoint);
            if (standardPatterns == null)
            {
                standardPatterns = new StandardInferencesRules();
                standardPatterns.OnShowWizardForPatternNeeded += new InferenceRules.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
                standardPatterns.OnShowWizardForPatternOnlyStepN += new InferenceRules.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
                // The trailing flags here are false, true, false; the metaproperties WinForms
                // variant passes false, false, true to the same Init.
                standardPatterns.Init(dataStore, this, null, false, true, false);
            }

            AddUserControlToStack(FormalizationTBRelationshipsPatternsViewpoint, standardPatterns);
            ChangeOption(standardPatterns, FormalizationTBRelationshipsPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void FormalizationTBRelationshipsComplexPatternsViewpoint_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBRelationshipsComplexPatternsViewpoint_Click_Wpf();
        }

        private void FormalizationTBRelationshipsComplexPatternsViewpoint_Click_Wpf()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            Domain.InferenceRules.v17.Patterns_WpfUserControl complexInferenceRules = GetWpfUserControlFromStack<Domain.InferenceRules.v17.Patterns_WpfUserControl>(FormalizationTBRelationshipsComplexPatternsViewpoint);
            if (complexInferenceRules == null)
            {
                // No wizard or refresh events are subscribed for the complex viewpoint, unlike the
                // relationships viewpoint.
                complexInferenceRules = new Domain.InferenceRules.v17.Patterns_WpfUserControl();
                // The flags true, false, true, false mark this instance as complex and as the
                // relationships view.
                complexInferenceRules.Init(ref dataStore, this, null, true, false, true, false);
            }

            AddUserControlToStack(FormalizationTBRelationshipsComplexPatternsViewpoint, complexInferenceRules);
            ChangeOption(complexInferenceRules, FormalizationTBRelationshipsComplexPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        private void FormalizationTBRelationshipsComplexPatternsViewpoint_Click_WinForms()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            ComplexInferencesRules complexRelationships = GetUserControlFromStack<ComplexInferencesRules>(FormalizationTBRelationshipsComplexPatternsViewpoint);
            if (complexRelationships == null)
            {
                complexRelationships = new ComplexInferencesRules();
                // ComplexInferencesRules.Init is called without a window reference, unlike
                // StandardInferencesRules.Init.
                complexRelationships.Init(dataStore, null, false, true, false);
            }

            AddUserControlToStack(FormalizationTBRelationshipsComplexPatternsViewpoint, complexRelationships);
            ChangeOption(complexRelationships, FormalizationTBRelationshipsComplexPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void FormalizationTBRelationshipsViewpoint_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // PatternRelationships is built with the shared wizard handlers and a null second Init
            // argument.
            PatternRelationships propertiesPatterns = GetUserControlFromStack<PatternRelationships>(FormalizationTBRelationshipsViewpoint);
            if (propertiesPatterns == null)
            {
                propertiesPatterns = new PatternRelationships();
                propertiesPatterns.OnShowWizardForPatternNeeded += new Cake.DomainReuser.Domain.InferenceRules.Formalizations.Relationships.PatternRelationships.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
                propertiesPatterns.OnShowWizardForPatternOnlyStepN += new Cake.DomainReuser.Domain.InferenceRules.Formalizations.Relationships.PatternRelationships.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
                propertiesPatterns.Init(dataStore, null);
            }
            else
            {
                // A reused instance calls RefreshAfterApplyFiltersInView instead of being
                // initialized again.
                propertiesPatterns.RefreshAfterApplyFiltersInView();
            }

            AddUserControlToStack(FormalizationTBRelationshipsViewpoint, propertiesPatterns);
            ChangeOption(propertiesPatterns, FormalizationTBRelationshipsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void FormalizationTBRelationshipsIntegrity_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBRelationshipsIntegrity_Click();
        }

        private void FormalizationTBRelationshipsIntegrity_Click()
        {

        }

        private void FormalizationTBMetapropertiesPatternsViewpoint_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBMetapropertiesPatternsViewpoint_Click_Wpf();
        }

        private void FormalizationTBMetapropertiesPatternsViewpoint_Click_Wpf()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // This is keyed on FormalizationTBMetapropertiesPatternsViewpoint, so it holds an
            // instance separate from the relationships viewpoint even though the type is the same.
            Domain.InferenceRules.v17.Patterns_WpfUserControl standardPatterns = GetWpfUserControlFromStack<Cake.DomainReuser.Domain.InferenceRules.v17.Patterns_WpfUserControl>(FormalizationTBMetapropertiesPatternsViewpoint);
            if (standardPatterns == null)
            {
                standardPatterns = new Domain.InferenceRules.v17.Patterns_WpfUserControl();
                // Only the two wizard events are wired here; unlike the relationships viewpoint,
                // RefreshOtherPatternForms is not subscribed.
                standardPatterns.OnShowWizardForPatternNeeded += new Cake.DomainReuser.Domain.InferenceRules.v17.Patterns_WpfUserControl.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
                standardPatterns.OnShowWizardForPatternOnlyStepN += new Cake.DomainReuser.Domain.InferenceRules.v17.Patterns_WpfUserControl.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
                // The flags false, false, false, true select the metaproperties view without the
                // complex flag.
                standardPatterns.Init(ref dataStore, this, null, false, false, false, true);
            }

            AddUserControlToStack(FormalizationTBMetapropertiesPatternsViewpoint, standardPatterns);
            ChangeOption(standardPatterns, FormalizationTBMetapropertiesPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        private void FormalizationTBMetapropertiesPatternsViewpoint_Click_WinForms()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // This WinForms variant shares the ribbon item key with the WPF variant and stores a
            // StandardInferencesRules under it.
            StandardInferencesRules standardPatterns = GetUserControlFromStack<StandardInferencesRules>(FormalizationTBMetapropertiesPatternsViewpoint);
            if (standardPatterns == null)
            {
                standardPatterns = new StandardInferencesRules();
                standardPatterns.OnShowWizardForPatternNeeded += new InferenceRules.ShowWizardForPatternEventHandler(standardPatterns_OnShowWizardForPatternNeeded);
                standardPatterns.OnShowWizardForPatternOnlyStepN += new InferenceRules.ShowWizardForPatternOnlyStepNEventHandler(standardPatterns_OnShowWizardForPatternOnlyStepN);
                // The trailing flags are false, false, true, where the relationships WinForms
                // variant has false, true, false.
                standardPatterns.Init(dataStore, this, null, false, false, true);
            }

            AddUserControlToStack(FormalizationTBMetapropertiesPatternsViewpoint, standardPatterns);
            ChangeOption(standardPatterns, FormalizationTBMetapropertiesPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void FormalizationTBMetapropertiesComplexPatternsViewpoint_Click(object sender, RoutedEventArgs e)
        {
            FormalizationTBMetapropertiesComplexPatternsViewpoint_Click_Wpf();
        }

        private void FormalizationTBMetapropertiesComplexPatternsViewpoint_Click_Wpf()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetBusy();

            // The complex metaproperties list is stored under its own ribbon item and is created
            // only on the first click.
            Domain.InferenceRules.v17.Patterns_WpfUserControl complexInferenceRules = GetWpfUserControlFromStack<Domain.InferenceRules.v17.Patterns_WpfUserControl>(FormalizationTBMetapropertiesComplexPatternsViewpoint);
            if (complexInferenceRules == null)
            {
                complexInferenceRules = new Domain.InferenceRules.v17.Patterns_WpfUserControl();
                // The flags true, false, false, true mark this instance as complex and as the
                // metaproperties view; no events are subscribed, as in the complex relationships
                // viewpoint.
                complexInferenceRules.Init(ref dataStore, this, null, true, false, false, true);
            }

            AddUserControlToStack(FormalizationTBMetapropertiesComplexPatternsViewpoint, complexInferenceRules);
            ChangeOption(complexInferenceRules, FormalizationTBMetapropertiesComplexPatternsViewpoint, FormalizationRTI);
            SetIdle();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }



    }
}
