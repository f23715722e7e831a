using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using Program = Cake.DomainReuser.Program;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics
{
    /// <summary>
    /// Filter that selects a semantic element (cluster or relationship type).
    /// </summary>
    public class SemanticFilter : KnowledgeManagerBaseFilterUserControl
    {
        private string simpleResource;
        private SemanticItem selectedSemantic;
        private IContainer components;

        /// <summary>
        /// Gets and sets the selected search element.
        /// </summary>
        public SemanticItem SelectedSemantic
        {
            // A null value clears the text box, and IsSelectedElementValid then reports the filter
            // as invalid.
            get { return selectedSemantic;}
            set { selectedSemantic = value;
                if (selectedSemantic != null)
                {
                    // Assumes a non-null semantic always has a non-null Name, since
                    // GetFormattedSemantic is called on it.
                    elementTextBox.Text = selectedSemantic.Name.GetFormattedSemantic();
                }
                else
                {
                    elementTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public SemanticFilter()
        {

            InitializeComponent();
        }
        
        /// <summary>
        /// Initializes the instance variables for a semantic filter.
        /// </summary>
        /// <param name="dataStore">The data store to use.</param>
        /// <param name="isSemanticCluster">Specifies if the semantic cluster is being handled.</param>
        /// <param name="selectedSemantic">The semantic that is selected (if some).</param>
        /// <returns>Whether the instance variables were successfully loaded.</returns>
        public bool Init(DataStore dataStore, bool isSemanticCluster, SemanticItem selectedSemantic = null)
        {
            // The base Init must succeed first; on failure neither the semantic nor the resource
            // text is set and false is returned, leaving simpleResource null for any later error
            // message.
            bool success = Init(dataStore);

            if (success)
            {
                // Assigns through SelectedSemantic so elementTextBox shows the initial
                // semantic (or is cleared when none is given).
                SelectedSemantic = selectedSemantic;
                if (isSemanticCluster)
                {
                    // simpleResource names the concept kind inside the CANNOT_SELECT_SEMANTIC
                    // warning, so it must match the kind this filter handles.
                    simpleResource = Resources.Cluster;
                }
                else
                {
                    simpleResource = Resources.RelationshipTypeText;
                }
            }
            return success;
        }

        /// <summary>
        /// Checks if the selected element is valid.
        /// For knowledge reusers a new element may have been provided (e.g. sentence, activity type, example type...).
        /// </summary>
        /// <returns>The flag indicating if the selected element is valid.</returns>
        protected override bool IsSelectedElementValid()
        {
            // semantic must be specified
            return selectedSemantic != null;
        }

        /// <summary>
        /// Runs the specific logic for select or clear potential elements.
        /// </summary>
        /// <param name="select">If it needs to select.</param>
        protected override void SelectElement(bool select)
        {
            // Any failure while opening the dialog or applying the choice is logged and shown as a
            // warning instead of propagating to the caller.
            try
            {
                if (select)
                {
                    // select a new semantic concept

                    SelectSemanticWindow selectWindow = new SelectSemanticWindow();
                    selectWindow.Init(
                        dataStore,
                        false,
                        true,
                        false,
                        true,
                        true,
                        false,
                        false,
                        true,
                        false,
                        null,
                        false,
                        false,
                        false,
                        null,
                        null,
                        false);
                    
                    // ShowDialog returns a nullable bool; only an explicit true replaces the
                    // selection, so cancelling or closing the dialog keeps the previous semantic.
                    if (selectWindow.ShowDialog() == true)
                    {
                        // Goes through the property so the text box shows the formatted name of
                        // the new semantic.
                        SelectedSemantic = selectWindow.Semantic;
                    }
                    selectWindow = null;
                }
                else
                {
                    // clear semantic
                    SelectedSemantic = null;
                }
            }
            catch (Exception e)
            {
                LogV15.GetInstance().WriteException(e);
                // Reset before the message box so the user is not left with a busy cursor while
                // the warning is open; finally resets it again on every path.
                Cursor = Cursors.Default;
                MessageBox.Show(this,
                    string.Format(StringFormatter.GetInstance(), Resources.CANNOT_SELECT_SEMANTIC, simpleResource),
                    Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose(), never from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SemanticFilter));
            ((ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // selectButton
            // 
            selectButton.Image = Resources.search;
            resources.ApplyResources(selectButton, "selectButton");
            // 
            // cancelButton
            // 
            cancelButton.Image = Resources.delete_16;
            // 
            // elementTextBox
            // 
            errorProvider1.SetIconPadding(elementTextBox, (int)resources.GetObject("elementTextBox.IconPadding"));
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, "titleLabel");
            // 
            // SemanticFilter
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            LabelText = "Cluster:";
            Name = "SemanticFilter";
            ((ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
