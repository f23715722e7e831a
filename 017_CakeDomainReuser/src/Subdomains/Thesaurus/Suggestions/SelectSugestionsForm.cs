/*
 * SelectSugestionsForm is a dialog around the Suggestions control that either just shows
 * suggestions or, when selector is true, lets the user choose some. Init stores the mode, shows
 * the accept button, relabels the close button as cancel and passes everything to the control. On
 * OK in selector mode, the control's current selection is exposed through SelectedSuggestions.
 * Every close other than OK goes through CancelButtonForm.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL.Base;
using Cake.Engine.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    public partial class SelectSugestionsForm : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// When true, accepting reads the control's selection, and every close clears the control's
        /// properties checkbox.
        /// </summary>
        private bool selector;
        private HashSet<Cake.Engine.Suggestion> selectedSuggestions;

        /// <summary>
        /// The set passed to Init goes only to the control, so this stays null until OK is clicked
        /// with selector true.
        /// </summary>
        public HashSet<Cake.Engine.Suggestion> SelectedSuggestions
        {
            get
            {
                return selectedSuggestions;
            }
        }

        #region Constructor
        public SelectSugestionsForm()
        {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore, SuggestionType type, bool selector, 
            HashSet<Cake.Engine.Suggestion> selectedSuggestions, 
            bool editingInReadOnlyMode)                         
        {
            // The control is initialized only after the base Init succeeds.
            bool success = base.Init(dataStore);
            if (success)
            {
                this.selector = selector;
                acceptButton.Visible = true;
                closeButton.Text = Resources.CancelButtonText;
                success = suggestions1.Init(dataStore, 
                                            type, 
                                            selector,        
                                            selectedSuggestions, 
                                            editingInReadOnlyMode);
            }
            return success;
        }
        #endregion

        #region Public methods
        public override void Refresh()
        {
            base.Refresh();
            suggestions1.Refresh();
        }
        #endregion

        #region PRIVATE

        #region Private Methods

        private void CancelButtonForm()
        {
            ClearPropertiesCheckBoxInEngine();
            // On a modal dialog, setting DialogResult closes the form, which then raises
            // FormClosing.
            DialogResult = DialogResult.Cancel;            
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Close Suggestion Selector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, EventArgs e)
        {

            CancelButtonForm();
        }

        /// <summary>
        /// Select clicked suggestions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            if (selector)
            {
                // Reads the control's selection at the moment OK is clicked.
                selectedSuggestions = suggestions1.SelectedSuggestions;
            }            

            ClearPropertiesCheckBoxInEngine();
            // With OK set, the FormClosing check below skips the cancel path.
            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// clear SELECT PROPERTIES checkbox in Suggestions
        /// </summary>
        private void ClearPropertiesCheckBoxInEngine()
        {
            if (selector)
            {
                suggestions1.ClearPropertiesCheckbox();
            }
        }

        private void SuggestionSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without OK reaches this point, including Escape, the title bar and the
            // close button. For the close button, CancelButtonForm runs once in its click handler
            // and once here.
            if (DialogResult != DialogResult.OK)
            {
                CancelButtonForm();                
            }
        }
        #endregion
        #endregion
    }
}
