#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;

#endregion

namespace Cake.DomainReuser.Domain.Tagging.TaggingRules
{
    /// <summary>
    /// Dialog that either edits the disambiguation rules or, when initialised as a selector, lets
    /// the user tick rules and hands them back through SelectDisambiguationRules once the dialog is
    /// closed with OK.
    /// </summary>
    public class SelectDisambiguationRulesForm : KnowledgeManagerBaseForm
    {
        #region Fields

        bool selector;
        HashSet<ClarifierRule> selectDisambiguationRules;
        bool close;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox selecDisambiguationRulesGroupBox;
        private TaggingRules taggingRules1;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button acceptButton;
        #endregion

        #region Properties
        /// <summary>
        /// The disambiguation rules selected.
        /// </summary>
        public HashSet<ClarifierRule> SelectDisambiguationRules
        {
            get { return this.selectDisambiguationRules; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SelectDisambiguationRulesForm()
        {
            this.InitializeComponent();
        }        
        #endregion

        #region Methods

        #region Init
        /// <summary>
        /// Initial configuration of the GUI.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns></returns>
        public bool Init(DataStore dataStore)
        {
            // Editor mode with nothing preselected.
            return Init(dataStore, false, null);
        }

        /// <summary>
        /// Initial configuration of the GUI.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="selector"> True, activate the Form as a selector; False, activate the Form as a editor.</param>
        /// <param name="selectedDisambiguationRules">All the selected disambiguation rules.</param>
        /// <returns></returns>
        public bool Init(DataStore dataStore, bool selector, HashSet<ClarifierRule> selectedDisambiguationRules)
        {
            // The form's own setup runs first; the buttons and the rules control are only
            // configured if it succeeds, and that control's result becomes the return value.
            bool result = base.Init(dataStore);

            // If the Form is a selector ...
            if (result == true)
            {
                this.selector = selector;
                if (selector == true)
                {
                    // The accept button is only made visible in selector mode, and close turns
                    // into cancel there, since there is a selection to discard.
                    this.acceptButton.Visible = true;
                    this.closeButton.Text = Resources.CancelButtonText;
                }

                // Configure the user controls.
                result = this.taggingRules1.Init(dataStore, selector, selectedDisambiguationRules);
            }

            return result; 
        }
        #endregion

        #region PublicMethods
        /// <summary>
        /// Refreshes the embedded rules control as well, so the grid shows the current rules along
        /// with the form.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            this.taggingRules1.Refresh();
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles the FormClosing event of the form.
        /// To clear checkboxes
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void DisambiguationRulesSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any path other than Accept (title bar, Escape) also clears the ticks, so
            // a cancelled selection leaves nothing behind in the engine.
            if (this.DialogResult != DialogResult.OK)
            {
                CancelButtonForm();
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region InitializeComponent
        /// <summary>
        /// This method initializes all necessary internal objects.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDisambiguationRulesForm));
            this.selecDisambiguationRulesGroupBox = new System.Windows.Forms.GroupBox();
            this.taggingRules1 = new Cake.DomainReuser.Domain.Tagging.TaggingRules.TaggingRules();
            this.closeButton = new System.Windows.Forms.Button();
            this.acceptButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.selecDisambiguationRulesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selecDisambiguationRulesGroupBox
            // 
            resources.ApplyResources(this.selecDisambiguationRulesGroupBox, "selecDisambiguationRulesGroupBox");
            this.selecDisambiguationRulesGroupBox.Controls.Add(this.taggingRules1);
            this.errorProvider1.SetIconAlignment(this.selecDisambiguationRulesGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selecDisambiguationRulesGroupBox.IconAlignment"))));
            this.selecDisambiguationRulesGroupBox.Name = "selecDisambiguationRulesGroupBox";
            this.selecDisambiguationRulesGroupBox.TabStop = false;
            // 
            // taggingRules1
            // 
            resources.ApplyResources(this.taggingRules1, "taggingRules1");
            this.errorProvider1.SetIconAlignment(this.taggingRules1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("taggingRules1.IconAlignment"))));
            this.taggingRules1.Name = "taggingRules1";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetIconAlignment(this.closeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("closeButton.IconAlignment"))));
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.errorProvider1.SetIconAlignment(this.acceptButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("acceptButton.IconAlignment"))));
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // SelectDisambiguationRulesForm
            // 
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.selecDisambiguationRulesGroupBox);
            this.Name = "SelectDisambiguationRulesForm";
            this.FormClosing += DisambiguationRulesSelector_FormClosing;
            this.Controls.SetChildIndex(this.selecDisambiguationRulesGroupBox, 0);
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();          
            this.selecDisambiguationRulesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Buttons Events
        /// <summary>
        /// Handles the Click event of the closeButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // The flag stops the clear-and-close sequence from running more than once on the same
            // form, because Close() raises FormClosing, which calls CancelButtonForm again.
            if (close == false)
            {
                CancelButtonForm();
                close = true;
                Close();
            }
        }

        /// <summary>
        /// Close event handler.
        /// To be sure we clear the datagrid checkboxes
        /// No matter which button is clicked
        /// </summary>
        private void CancelButtonForm()
        {
            ClearPropertiesCheckBoxInEngine();
            // Setting DialogResult on a modal form also closes it.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the acceptButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void acceptButton_Click(object sender, System.EventArgs e)
        {
            // If we open the form as a selector, 
            // returns the disambiguation rules selected.
            if (selector == true)
            {
                // Only a selector dialog fills the result set; in editor mode
                // SelectDisambiguationRules stays null even after OK.
                selectDisambiguationRules = taggingRules1.SelectedDisambiguationRules;
            }

            // The ticks live on the rule objects in the engine, so they are cleared here after the
            // selection has been read, or they would show up again the next time the grid is
            // opened.
            ClearPropertiesCheckBoxInEngine();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// To clear checkBoxes that ara selected in Datagrid and will be causing problems
        /// if the user continues working with them
        /// </summary>
        private void ClearPropertiesCheckBoxInEngine()
        {
            // Ticks are only shown in selector mode, so there is nothing to clear when the form is
            // used as an editor.
            if (selector == true)
            {
                this.taggingRules1.ClearPropertiesCheckbox();             
            }
        }
        #endregion Buttons Events

        #endregion //Methods
    }
}
