/*
 * A WinForms dialog that hosts a WPF patterns grid inside an ElementHost and lists only the
 * standard sub-patterns of one given pattern. Init runs in a fixed order: the base form's Init
 * with the data store, then the grid's own Init, then the grid's items are replaced with the
 * sub-patterns and its context menu is cut down to a few entries. Any failed step or thrown
 * exception makes Init return false. A private handler passes wizard requests on to the public
 * event.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Patterns;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Cake.DomainReuser.Domain.InferenceRules
{
    public class OnlyInferenceRuleDataGridViewForm : KnowledgeManagerBaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.Windows.Forms.GroupBox patternsGroupBox;
        private KnowledgeManager.PL.Patterns.PatternsDatagrid PatternsDataGrid;

        /// <summary>
        /// Subscribers show a wizard for the given pattern and return the dialog result;
        /// isDuplicate is passed on unchanged.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternEventHandler(Cake.Engine.Pattern inferenceRule,
                                                                      bool isDuplicate);

        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;

        public OnlyInferenceRuleDataGridViewForm()
        {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore,
                         Cake.Engine.Pattern selectedPattern,
                         bool showingComplexPatterns)
        {
            // Each later step runs only if the step before it returned true, so the grid is never
            // set up on a form whose base Init failed.
            bool r_oValue = base.Init(dataStore);

            if (r_oValue == true)
            {
                try
                {
                    // The grid is initialised before its items source is set, so the sub-pattern
                    // list assigned below is what the grid shows.
                    r_oValue = PatternsDataGrid.Init(dataStore,
                                                     showingComplexPatterns,
                                                     false,
                                                     false,
                                                     false,
                                                     PatternsDelegatedActions.CreateNew());

                    // change options to see only the first level sub-patterns of the PARENT
                    // pattern 
                    if(r_oValue == true)
                    {
                        // Only the standard sub-patterns that the data store returns for
                        // selectedPattern are listed, not the whole pattern set.
                        List<Cake.Engine.Pattern> m_aSubPatterns = dataStore.Patterns.GetStandardSubPatternsFromPatternForDataGridView(selectedPattern);
                        PatternsDataGrid.PatternsWPFDataGridProperty.ItemsSource = m_aSubPatterns;

                        // removing unwanted optional operation
                        if ((this.PatternsDataGrid.PatternsWPFDataGridProperty.ContextMenu != null) && 
                            (this.PatternsDataGrid.PatternsWPFDataGridProperty.ContextMenu.Items != null) && 
                            (this.PatternsDataGrid.PatternsWPFDataGridProperty.ContextMenu.Items.Count > 0))
                        {
                            // Every MenuItem and Separator in the context menu is collapsed, and
                            // other item types are left alone; the five entries after this loop
                            // are then made visible again.
                            foreach(object oItem in this.PatternsDataGrid.PatternsWPFDataGridProperty.ContextMenu.Items)
                            {
                                if(oItem is System.Windows.Controls.MenuItem)
                                {
                                    ((System.Windows.Controls.MenuItem)oItem).Visibility = Visibility.Collapsed; 
                                }
                                else if(oItem is Separator)
                                {
                                    ((System.Windows.Controls.Separator)oItem).Visibility = Visibility.Collapsed;
                                }
                            }
                        }

                        // the ones where usefull from context menu
                        PatternsDataGrid.UsedByMenuItemProperty.Visibility = Visibility.Visible;
                        PatternsDataGrid.CommonOptionsSeparatorProperty.Visibility = Visibility.Visible;
                        PatternsDataGrid.SelectAllRowsProperty.Visibility = Visibility.Visible;
                        PatternsDataGrid.UnselectRowsProperty.Visibility = Visibility.Visible;
                        PatternsDataGrid.CopyToClipboardProperty.Visibility = Visibility.Visible;
                    }
                }
                catch (Exception m_oException)
                {
                    // The exception is logged and false returned, so the caller sees failure even
                    // if the grid is already partly set up.
                    LogV15.GetInstance().WriteException(m_oException);
                    r_oValue = false;
                }
            }
            return r_oValue;
        }

        private DialogResult boilerplates1_OnShowWizardForPatternNeeded(Cake.Engine.Pattern pInferenceRule,
                                                                        bool isDuplicate)
        {
            // None is returned when no handler is subscribed.
            DialogResult r_oValue = DialogResult.None;

            if (OnShowWizardForPatternNeeded != null)
            {
                r_oValue = OnShowWizardForPatternNeeded(pInferenceRule, isDuplicate);
            }

            return r_oValue;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, while base.Dispose runs in every
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid sits in an ElementHost inside the group box. errorProvider1 belongs to the base
        /// form. Setting index 0 for closeButton and then for the group box leaves the group box at
        /// the front. With closeButton as CancelButton and DialogResult Cancel, Esc or a click
        /// closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlyInferenceRuleDataGridViewForm));
            this.closeButton = new System.Windows.Forms.Button();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.PatternsDataGrid = new KnowledgeManager.PL.Patterns.PatternsDatagrid();
            this.patternsGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.patternsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.PatternsDataGrid;
            // 
            // patternsGroupBox
            // 
            resources.ApplyResources(this.patternsGroupBox, "patternsGroupBox");
            this.patternsGroupBox.Controls.Add(this.elementHost1);
            this.patternsGroupBox.Name = "patternsGroupBox";
            this.patternsGroupBox.TabStop = false;
            // 
            // OnlyInferenceRuleDataGridViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.patternsGroupBox);
            this.Controls.Add(this.closeButton);
            this.Name = "OnlyInferenceRuleDataGridViewForm";
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.patternsGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.patternsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
