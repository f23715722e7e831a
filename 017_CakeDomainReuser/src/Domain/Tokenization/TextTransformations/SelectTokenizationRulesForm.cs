using Cake.Engine;
using Cake.DomainReuser.BLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Tokenization.TextTransformations
{
    /// <summary>
    /// Represents the selector of tokenization rules.
    /// </summary>
    public class SelectTokenizationRulesForm : KnowledgeManagerBaseForm
    {
        #region members

        /// <summary>
        /// Flag that represents if the form is in selector mode or not.
        /// </summary>
        private bool selector = false;

        /// <summary>
        /// Tokenization rules that are selected by the user using this form.
        /// </summary>
        private HashSet<Abc> selectTokenizationRules;

        /// <summary>
        /// Flag that represents if the form has already been closed or not.
        /// </summary>
        private bool close = false;

        #endregion

        #region properties

        /// <summary>
        /// Gets the <see cref="selectTokenizationRules"/>.
        /// </summary>
        public HashSet<Abc> SelectedTokenizationRules
        {
            get
            {
                // Null until the user accepts in selector mode; cancelling or closing leaves the
                // last captured value untouched.
                return this.selectTokenizationRules;
            }
        }

        #endregion

        #region constructors and destructors

        /// <summary>
        /// Constructor of the class <see cref="SelectTokenizationRulesForm"/>.
        /// It just calls the UI template's initialization.
        /// </summary>
        public SelectTokenizationRulesForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// Calls the <see cref="Init(DataStore,bool,HashSet{Abc})"/> method indicating that
        /// there are no tokenization rules selected.
        /// </summary>
        /// <param name="dataStore"><see cref="DataStore"/> where the tokenization rules are stored.</param>
        /// <returns>True if the operation has ended successfully.False otherwise.</returns>
        public bool Init(DataStore dataStore)
        {
            return this.Init(dataStore, false, null);
        }

        /// <summary>
        /// Initializes the form. <paramref name="selectedTokenizationRules"/> can be null.
        /// If <paramref name="selector"/> flag is set to true, it indicates that the form is
        /// in selector mode, with what it calls the initialization for the selector.
        /// </summary>
        /// <param name="dataStore"><see cref="DataStore"/> where the tokenization rules are stored.</param>
        /// <param name="selector">Flag that indicates if the form is in selector mode or not.</param>
        /// <param name="selectedTokenizationRules">Tokenization rules that are already selected.Can be null.</param>
        /// <returns>True if the operation has ended successfully.False otherwise.</returns>
        public bool Init(DataStore dataStore, bool selector, HashSet<Abc> selectedTokenizationRules)
        {
            // The form and its control are set up only when the base initialization succeeds; on
            // failure nothing below runs and false is returned.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.selector = selector;

                if (selector)
                {
                    // The accept button is shown only in selector mode; outside it the close
                    // button keeps its designer text.
                    this.acceptButton.Visible = true;
                    this.closeButton.Text = Cake.DomainReuser.Properties.Resources.CancelButtonText;
                }

                // The selector flag and initial rules are forwarded so the control can show
                // checkboxes and pre-check the given rules; a null set means none is pre-selected.
                result = this.textTransformations1.Init(dataStore, selector, selectedTokenizationRules);
            }

            return result;
        }

        /// <summary>
        /// Refreshes the form and the <see cref="TextTransformations"/> user control it contains.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // The embedded control is refreshed explicitly after the form itself.
            this.textTransformations1.Refresh();
        }

        #region events

        #region closeButton events

        /// <summary>
        /// Cancels the form and closes it, only once.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Guards against running the cancel twice: Close raises FormClosing, which cancels
            // again while DialogResult is not OK.
            if (!this.close)
            {
                CancelButtonForm();
                this.close = true;
                this.Close();
            }
        }

        /// <summary>
        /// Cleans response and it sets the dialog result as cancel.
        /// </summary>
        private void CancelButtonForm()
        {
            // Runs before DialogResult is set, because on a modal dialog assigning DialogResult
            // closes the form and fires FormClosing.
            ClearPropertiesCheckBoxInEngine();
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region acceptButton events

        /// <summary>
        /// Stores the selected tokenization rules in selector mode and sets the dialog result as OK.
        /// </summary>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            if (this.selector)
            {
                // Outside selector mode the selection is never captured, so
                // SelectedTokenizationRules stays null after OK.
                this.selectTokenizationRules = this.textTransformations1.SelectedTokenizationRules;
            }

            // The selected rules are read before the checkboxes are cleared; clearing first would
            // lose the user's choice.
            ClearPropertiesCheckBoxInEngine();
            // A modal dialog closes here; the accept button has no DialogResult of its own in the
            // designer.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// If the form was opened in selector mode, calls to the <see cref="TextTransformations.ClearPropertiesCheckbox"/>
        /// method.
        /// </summary>
        private void ClearPropertiesCheckBoxInEngine()
        {
            // Outside selector mode there are no checkboxes to clear.
            if (this.selector)
            {
                this.textTransformations1.ClearPropertiesCheckbox();
            }
        }

        #endregion

        /// <summary>
        /// Cancels the form if the dialog result is not OK.
        /// </summary>
        private void BigramSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close button's DialogResult is Cancel, so closing by it, the Escape key or the
            // window box all arrive here with a non-OK result; only the accept button leaves OK,
            // so this clears the choice on every path except accept.
            if (this.DialogResult != DialogResult.OK)
            {
                CancelButtonForm();
            }
        }

        #endregion

        #endregion

        #region Auto-generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTokenizationRulesForm));
            this.tokenizationRulesGroupBox = new System.Windows.Forms.GroupBox();
            this.textTransformations1 = new Cake.DomainReuser.Domain.Tokenization.TextTransformations.TextTransformations();
            this.closeButton = new System.Windows.Forms.Button();
            this.acceptButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tokenizationRulesGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // tokenizationRulesGroupBox
            //
            resources.ApplyResources(this.tokenizationRulesGroupBox, "tokenizationRulesGroupBox");
            this.tokenizationRulesGroupBox.Controls.Add(this.textTransformations1);
            this.tokenizationRulesGroupBox.Name = "tokenizationRulesGroupBox";
            this.tokenizationRulesGroupBox.TabStop = false;
            //
            // textTransformations1
            //
            resources.ApplyResources(this.textTransformations1, "textTransformations1");
            this.textTransformations1.Name = "textTransformations1";
            //
            // closeButton
            //
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            //
            // acceptButton
            //
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            //
            // SelectTokenizationRulesForm
            //
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.tokenizationRulesGroupBox);
            this.Name = "SelectTokenizationRulesForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BigramSelector_FormClosing);
            this.Controls.SetChildIndex(this.tokenizationRulesGroupBox, 0);
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tokenizationRulesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox tokenizationRulesGroupBox;
        private TextTransformations textTransformations1;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button acceptButton;

        #endregion

    }
}
