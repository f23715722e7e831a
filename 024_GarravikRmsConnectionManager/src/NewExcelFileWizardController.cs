/*
 * Runs a modal, multi-page configuration wizard for a requirement source, either an Excel workbook
 * or a Quarinor.Face.Reqif.Project, by opening one dialog per page inside a loop and moving a step
 * counter forward or back according to each dialog's result. One WorkBookConfigurationTester,
 * built in the constructor, is handed to the Excel-path pages and is also tested by the loop after
 * pages 2, 3 and 4 before the user may advance. For OslcKm the path is shorter: page 2 collects
 * block configurations and step 3 saves them to the project without showing a window. The loop
 * runs until a result of OK or Cancel is set, and then the tester's cached test data is cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Cake.SplashScreen;
using Cake.Utilities;
using Quarinor.Authoring.Controls;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Configs;
using Quarinor.Face.Excel;
using Garravik.RmsConnectionManager.My.Resources;
using Privara.Windows;
using Window = System.Windows.Window;
using MessageBox = System.Windows.MessageBox;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

#pragma warning disable 1591

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Callers use the public constructor, which also records the owner window; the private
    /// constructor alone leaves myOwnerWindow null, so the pages would open without an owner.
    /// </summary>
    public class NewExcelFileWizardController
    {
        private IProject myProject;
        private RequirementManagementSystem myRms;
        /// <summary>
        /// Both constructor branches assign this, so it is never null once construction completes,
        /// and the same instance is shared by every page for the whole run.
        /// </summary>
        private WorkBookConfigurationTester myTester;
        private Window myOwnerWindow;
        private System.Drawing.Image backGroundImage;
        private System.Drawing.Image bannerImage;
        private System.Drawing.Icon icon;

        /// <summary>
        /// Filled only when the OslcKm block overview page returns true, and read by step 3 to
        /// build the saved configuration.
        /// </summary>
        private List<BlockConfiguration> _lastBlockConfigurations;

        private NewExcelFileWizardController(RequirementManagementSystem rms, IProject project, System.Drawing.Image backGroundImage
            , System.Drawing.Image bannerImage, System.Drawing.Icon icon)
        {
            myRms = rms;
            myProject = project;

            // An Excel workbook gets a tester bound to that workbook. Every other case, including
            // Excel with a project that is not a WorkBook, requires project to be a
            // Quarinor.Face.Reqif.Project, because the else branch casts it and reads its
            // AvailableColumns.
            if (myRms == RequirementManagementSystem.Excel && (project != null) && project is WorkBook)
            {
                myTester = new WorkBookConfigurationTester((WorkBook) project);
            }
            else
            {
                myTester = new WorkBookConfigurationTester();
                myTester.SetAvailableColumns(((Quarinor.Face.Reqif.Project) project).AvailableColumns);
            }

            this.backGroundImage = backGroundImage;
            this.bannerImage = bannerImage;
            this.icon = icon;
        }

        public NewExcelFileWizardController(RequirementManagementSystem rms, IProject workbook, Window owner, System.Drawing.Image backGroundImage
        , System.Drawing.Image bannerImage, System.Drawing.Icon icon) : this(rms, workbook, backGroundImage, bannerImage, icon)
        {
            this.myOwnerWindow = owner;
        }

        /// <summary>
        /// Blocks until the wizard closes and returns only OK or Cancel, since the loop exits only
        /// once one of those has been set.
        /// </summary>
        public DialogResult ShowWizard()
        {
            return ShowWindowWizard();
        }

        private DialogResult ShowWindowWizard()
        {
            if (this.myTester == null && myRms == RequirementManagementSystem.Excel)
            {
                throw new System.ApplicationException("Workbook not set");
            }

            // dlgRes stays None while the user moves between pages; any branch that sets OK or
            // Cancel ends the do-while after the current pass.
            var dlgRes = DialogResult.None;
            // Pages are numbered 1 to 6; the Excel path reaches OK at step 6, while OslcKm
            // finishes at step 3.
            var step = 1;

            do
            {
                bool? myWindowResult;

                switch (step)
                {
                    case 1:
                        var wiz1 = new ExcelWizardStep1Window();
                        wiz1.Init(this.myRms, this.backGroundImage, this.bannerImage, this.icon);
                        wiz1.Owner = this.myOwnerWindow;
                        myWindowResult = wiz1.ShowDialog();

                        // Step 1 has no previous page, so a false result cancels the whole wizard
                        // instead of going back.
                        if (!myWindowResult ?? false)
                        {
                            dlgRes = DialogResult.Cancel;
                        }
                        else
                        {
                            step += 1;
                        }
                        break;

                    case 2:

                        // OslcKm projects skip the column pages and show the block overview for
                        // the project instead.
                        if (myRms == RequirementManagementSystem.OslcKm)
                        {
                            var wiz = new BlocksOverviewWindow();

                            wiz.Init(this.myRms, myProject, this.backGroundImage, this.bannerImage, this.icon, false);
                            wiz.Owner = this.myOwnerWindow;
                            myWindowResult = wiz.ShowDialog();

                            // ShowDialog returns a nullable bool: false makes !result true and
                            // lands here, where IsCancelledToGoBack tells going back to step 1
                            // apart from cancelling. A null result gives null ?? false, fails the
                            // inner true test as well, and leaves step at 2, so the same page is
                            // shown again on the next pass.
                            if (!myWindowResult ?? false)
                            {
                                if (wiz.IsCancelledToGoBack)
                                {
                                    step -= 1;
                                }
                                else
                                {
                                    dlgRes = DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                if (myWindowResult ?? false)
                                {
                                    step += 1;
                                    // The configurations are captured only when the page is
                                    // accepted, so going back or cancelling leaves the previous
                                    // value untouched.
                                    _lastBlockConfigurations = wiz.ViewModel.BlockConfigurations;
                                }
                            }
                        }
                        else
                        {
                            var wiz = new ExcelWizardStep2Window();
                            wiz.Init(this.myTester, this.backGroundImage, this.bannerImage, this.icon);
                            wiz.Owner = this.myOwnerWindow;
                            myWindowResult = wiz.ShowDialog();

                            // Same three-way handling as the OslcKm branch: false goes back or
                            // cancels, true runs the test below.
                            if (!myWindowResult ?? false)
                            {
                                if (wiz.IsCancelledToGoBack)
                                {
                                    step -= 1;
                                }
                                else
                                {
                                    dlgRes = DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                if (myWindowResult ?? false)
                                {
                                    // Only compulsory columns are checked here. On failure the
                                    // errors are shown and step stays 2, so the loop opens a new
                                    // Step 2 window with the same tester, keeping the user on this
                                    // page until the test passes or they go back or cancel.
                                    TestResult res = this.myTester.TestConfigurationCompulsoryColumns();
                                    if (res.Passed)
                                    {
                                        step += 1;
                                    }
                                    else
                                    {
                                        ExcelWizardTestResultWindow
                                        .ShowErrorResults(res, this.myOwnerWindow, backGroundImage, bannerImage, icon);
                                    }
                                }
                            }
                        }

                        break;

                    case 3:
                        // For OslcKm no window is shown at step 3: the collected blocks are saved
                        // and the wizard ends in this same pass, so there is no going back from
                        // here.
                        if (myRms == RequirementManagementSystem.OslcKm)
                        {
                            if (_lastBlockConfigurations != null)
                            {
                                var config = new ProjectConfiguration();
                                config.BlockConfigurations.AddRange(_lastBlockConfigurations);
                                // A false return from SaveConfiguration produces only a warning;
                                // the wizard still finishes with OK below.
                                if (!((Quarinor.Face.Reqif.Project) myProject).SaveConfiguration(config))
                                {
                                    MessageBox.Show(
                                        myOwnerWindow,
                                        Resources.REQIF_COULD_NOT_GENERATE_EQA_ERROR_SERIALIZING,
                                        WindowExtension.GetCurrentExeTitle(),
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Warning);
                                }
                            }
                            else
                            {
                                // Reached when page 2 was accepted but its view model's
                                // BlockConfigurations was null, so there is nothing to save.
                                MessageBox.Show(
                                    myOwnerWindow,
                                    Resources.REQIF_COULD_NOT_GENERATE_EQA_EMPTY_BLOCKCONFIGS,
                                    WindowExtension.GetCurrentExeTitle(),
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);
                            }

                            // Set whether or not saving succeeded, so the caller receives OK even
                            // after either warning above.
                            dlgRes = DialogResult.OK;
                        }
                        else
                        {
                            var wiz = new ExcelWizardStep3Window();
                            wiz.Init(this.myRms, this.myTester, this.backGroundImage, this.bannerImage, this.icon);
                            wiz.Owner = this.myOwnerWindow;
                            myWindowResult = wiz.ShowDialog();

                            if (!myWindowResult ?? false)
                            {
                                if (wiz.IsCancelledToGoBack)
                                {
                                    step -= 1;
                                }
                                else
                                {
                                    dlgRes = DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                if (myWindowResult ?? false)
                                {
                                    // Optional columns are tested only after the compulsory ones
                                    // passed at step 2; a failure shows the errors and reopens
                                    // page 3 the same way.
                                    var res = this.myTester.TestConfigurationOptionalColumns();
                                    var allOk = res.Passed;

                                    if (allOk)
                                    {
                                        step += 1;
                                    }
                                    else
                                    {
                                        ExcelWizardTestResultWindow.ShowErrorResults(res, this.myOwnerWindow, backGroundImage, bannerImage, icon);
                                    }
                                }
                            }
                        }

                        break;

                    case 4:
                        var wiz4 = new ExcelWizardStep4Window();
                        wiz4.Init(this.myTester, this.backGroundImage, this.bannerImage, this.icon);
                        wiz4.Owner = this.myOwnerWindow;
                        myWindowResult = wiz4.ShowDialog();

                        if (!myWindowResult ?? false)
                        {
                            if (wiz4.IsCancelledToGoBack)
                            {
                                step -= 1;
                            }
                            else
                            {
                                dlgRes = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            if (myWindowResult ?? false)
                            {
                                // The complete-configuration test gates step 5; a failure shows
                                // the errors and keeps the user on page 4.
                                TestResult res = this.myTester.TestConfigurationComplete();
                                if (res.Passed)
                                {
                                    step += 1;
                                }
                                else
                                {
                                    ExcelWizardTestResultWindow
                                    .ShowErrorResults(res, this.myOwnerWindow, backGroundImage, bannerImage, icon);
                                }
                            }
                        }

                        break;

                    case 5:
                        var wiz5 = new ExcelWizardStep5AdditionalColumnsWindow();
                        // Unlike the other pages, this window receives the owner through Init
                        // rather than through its Owner property.
                        wiz5.Init(this.myTester, this.backGroundImage, this.bannerImage, this.icon, this.myOwnerWindow);
                        myWindowResult = wiz5.ShowDialog();

                        if (!myWindowResult ?? false)
                        {
                            if (wiz5.IsCancelledToGoBack)
                            {
                                step -= 1;
                            }
                            else
                            {
                                dlgRes = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            if (myWindowResult ?? false)
                            {
                                // No test runs after this page, so acceptance moves straight on to
                                // the final page.
                                step += 1;
                            }
                        }

                        break;

                    case 6:
                        var wiz6 = new ExcelWizardStep6Window();
                        wiz6.Init(this.myTester, this.backGroundImage, this.bannerImage, this.icon);
                        wiz6.Owner = this.myOwnerWindow;
                        myWindowResult = wiz6.ShowDialog();

                        // Going back from here returns to the additional-columns page, which runs
                        // no test of its own.
                        if (!myWindowResult ?? false)
                        {
                            if (wiz6.IsCancelledToGoBack)
                            {
                                step -= 1;
                            }
                            else
                            {
                                dlgRes = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            if (myWindowResult ?? false)
                            {
                                // The only place the Excel path sets OK, which ends the loop.
                                dlgRes = DialogResult.OK;
                            }
                        }

                        break;
                }
            } while (dlgRes == DialogResult.None);

            // Reached on both OK and Cancel, so cached test data is cleared however the wizard
            // ends normally.
            if (this.myTester != null)
            {
                this.myTester.RemoveTestCachedData();
            }

            return dlgRes;
        }
    }
}
