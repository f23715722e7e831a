/*
 * Runs a modal WinForms dialog that hosts a bigram grid control and lets the caller pick bigrams
 * from it. The caller must call Init after construction. Init shows the Accept button, relabels
 * Close as Cancel, and passes the selector flag and the preselected bigrams to the hosted control.
 * On Accept in selector mode, the control's selected set is copied into SelectBigrams. Every way
 * of leaving the form then clears the engine's checkbox state when the form is a selector, and
 * closing by any route other than Accept runs the cancel path.
 */
using KnowledgeManager.PL.Base;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using System.Collections.Generic;
using Cake.Utilities;
using System.Windows.Forms;
using System;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams
{
    public class SelectBigramsForm : KnowledgeManagerBaseForm
    {
        #region Fields

        /// <summary>
        /// The selector.
        /// </summary>
        private bool selector;

        /// <summary>
        /// The select bigram.
        /// </summary>
        private HashSet<BigramStatistics> selectBigrams = null;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the select bigram.
        /// </summary>
        /// <value>
        /// The select bigram.
        /// </value>
        public HashSet<BigramStatistics> SelectBigrams => selectBigrams;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectBigramsForm"/> class.
        /// </summary>
        public SelectBigramsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method called to load the <c>Bigram</c>.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="selector">Represents if the datagrid is used as selector.</param>
        /// <param name="selectedBigrams">Represents the selected bigrams to be showed.</param>
        /// <returns><c>true</c> if the initializate is correct, else <c>false</c></returns>
        public bool Init(
            DataStore dataStore, 
            bool selector, 
            HashSet<BigramStatistics> selectedBigrams)
        {
            // The grid is only initialized when the base form accepts the data store; otherwise
            // false is returned and the Accept button keeps the hidden state set in the designer.
            bool bFlag = base.Init(dataStore);
            if (bFlag)
            {
                this.selector = selector;
                // The designer hides Accept, so it only appears after a successful base Init.
                this.acceptButton.Visible = true;
                this.closeButton.Text = Resources.CancelButtonText;

                //Display bigrams to be selected by the user.
                bFlag = disambiguationBigrams1.Init(dataStore, selector, selectedBigrams);
            }

            return bFlag;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Refreshes the form and all its components.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            //Refresh the bigrams datagrid.
            disambiguationBigrams1.Refresh();
        }
        
        /// <summary>
        /// This method is called when user clicks close button.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, so the form then closes and
            // FormClosing, seeing a non-OK result, runs this cancel path a second time.
            CancelButtonForm();          
        }

        /// <summary>
        /// This method execute Cancel.
        /// </summary>
        private void CancelButtonForm()
        {
            ClearPropertiesCheckBoxInEngine();
            // Setting DialogResult on a modally shown form closes it, which raises FormClosing.
            this.DialogResult = DialogResult.Cancel;
        }
        
        /// <summary>
        /// This method is called when user clicks accept button.
        /// </summary>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            // SelectBigrams is only filled here, so after Cancel, or when the form is not a
            // selector, it stays null.
            if (selector)
            {
                this.selectBigrams = disambiguationBigrams1.SelectedBigrams;
            }

            // This runs after the selection has been read from the control, so the selection is
            // taken before the checkbox state is cleared.
            ClearPropertiesCheckBoxInEngine();
            // OK is the only result for which FormClosing skips the cancel path.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clears the checkbox properties in the engine when the form is used as selector.
        /// </summary>
        private void ClearPropertiesCheckBoxInEngine()
        {
            if (selector)
            {
                disambiguationBigrams1.ClearPropertiesCheckbox();
            }
        }

        /// <summary>
        /// Close form that is running this method.
        /// </summary>
        private void BigramSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This covers closes from the title bar or any other route than Accept, so the
            // engine's checkbox state is still cleared in selector mode.
            if (this.DialogResult != DialogResult.OK)
            {
                CancelButtonForm();
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; 
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        private global::System.Windows.Forms.GroupBox selectBigramsGroupBox;
        /// <summary>
        /// This is the hosted grid control: Init passes it the selector flag and the preselected
        /// bigrams, and Accept reads the user's selection back from it.
        /// </summary>
        private global::Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams.DisambiguationBigrams disambiguationBigrams1;
        private global::System.Windows.Forms.Button closeButton;
        private global::System.Windows.Forms.Button acceptButton;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SelectBigramsForm));
            this.selectBigramsGroupBox = new global::System.Windows.Forms.GroupBox();
            this.disambiguationBigrams1 = new global::Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams.DisambiguationBigrams();
            this.closeButton = new global::System.Windows.Forms.Button();
            this.acceptButton = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.selectBigramsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectBigramsGroupBox
            // 
            this.selectBigramsGroupBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.selectBigramsGroupBox.Controls.Add(this.disambiguationBigrams1);
            this.selectBigramsGroupBox.Location = new global::System.Drawing.Point(12, 12);
            this.selectBigramsGroupBox.Name = "selectBigramsGroupBox";
            this.selectBigramsGroupBox.Size = new global::System.Drawing.Size(760, 411);
            this.selectBigramsGroupBox.TabIndex = 0;
            this.selectBigramsGroupBox.TabStop = false;
            this.selectBigramsGroupBox.Text = "Bigrams:";
            // 
            // disambiguationBigrams1
            // 
            this.disambiguationBigrams1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.disambiguationBigrams1.Location = new global::System.Drawing.Point(3, 16);
            this.disambiguationBigrams1.MinimumSize = new global::System.Drawing.Size(700, 330);
            this.disambiguationBigrams1.Name = "disambiguationBigrams1";
            this.disambiguationBigrams1.Size = new global::System.Drawing.Size(754, 392);
            this.disambiguationBigrams1.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.closeButton.Location = new global::System.Drawing.Point(694, 426);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new global::System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 12;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new global::System.EventHandler(this.closeButton_Click);
            // 
            // acceptButton
            // 
            this.acceptButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.acceptButton.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
            this.acceptButton.Location = new global::System.Drawing.Point(617, 426);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new global::System.Drawing.Size(75, 23);
            this.acceptButton.TabIndex = 11;
            this.acceptButton.Text = "Accept";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Visible = false;
            this.acceptButton.Click += new global::System.EventHandler(this.acceptButton_Click);
            // 
            // SelectBigramsForm
            // 
            this.AcceptButton = this.acceptButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new global::System.Drawing.Size(784, 461);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.selectBigramsGroupBox);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new global::System.Drawing.Size(800, 500);
            this.Name = "SelectBigramsForm";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bigrams";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.BigramSelector_FormClosing);
            this.Controls.SetChildIndex(this.selectBigramsGroupBox, 0);
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.selectBigramsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code

        #endregion Methods
    }
}
