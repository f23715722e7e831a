/*
 * A modal Windows Forms dialog that lets the user choose which parts of a term tooltip are shown.
 * Init runs the base form initialisation with the data store and, only if that succeeds,
 * LoadSettings copies each flag from Cake.Engine.TermTooltipSettings into its checkbox. Accept
 * writes every checkbox back through the matching Save wrapper, clears the tooltip settings cache,
 * then sets DialogResult to OK, which closes a dialog shown modally. Cancel only sets DialogResult
 * to Cancel, so nothing is written. Both the load and the save steps catch and log any exception
 * instead of passing it on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus
{
    /// <summary>
    /// TooltipOptions class allows to change option what will be displayed in term tooltip.
    /// </summary>
    public class TooltipOptions : KnowledgeManagerBaseForm
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TooltipOptions" /> class.
        /// </summary>
        public TooltipOptions()
        {
            // Builds all controls. It has to run before Init, because LoadSettings writes straight
            // into these checkboxes.
            InitializeComponent();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Initialize Form
        /// </summary>
        /// <param name="dataStore">dataStore</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool Init(Cake.DomainReuser.BLL.DataStore dataStore)
        {
            // The base result decides whether the stored settings are loaded at all, and it is
            // also what the caller gets back.
            bool returnValue = base.Init(dataStore);

            // When the base initialisation fails, the checkboxes keep their designer defaults and
            // the caller receives false.
            if (returnValue)
            {
                LoadSettings();
            }

            return returnValue;
        }
        #endregion

        #region Events

        /// <summary>
        /// Event handler of the cancelButton Click event.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event arguments</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The cancel button also has DialogResult.Cancel set in InitializeComponent, so the
            // form closes with Cancel and nothing is saved.
            this.Cancel();
        }

        /// <summary>
        /// Event handler of the acceptButton Click event.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event arguments</param>
        private void acceptButton_Click(object sender, EventArgs e)
        {
            // Enter also reaches this handler, because acceptButton is assigned as the form's
            // AcceptButton.
            this.Accept();
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Load settings
        /// </summary>
        private void LoadSettings()
        {
            // The flags load in a fixed order. If one getter throws, the boxes before it keep the
            // loaded values and the boxes after it keep their designer defaults. For example, a
            // failure in GetSynonyms leaves parents and children loaded and the rest untouched.
            try
            {
                this.parentsCheckBox.Checked = this.GetParents();
                this.childCheckBox.Checked = this.GetChildren();
                this.synonymsCheckBox.Checked = this.GetSynonyms();
                this.headerCheckBox.Checked = this.GetHeader();
                this.classifierCheckBox.Checked = this.GetClassifier();
                this.historyNoteCheckBox.Checked = this.GetHistoryNote();
                this.scopeNoteCheckBox.Checked = this.GetScopeNote();
                this.sourceNoteCheckBox.Checked = this.GetSourcesNote();
                this.CompositionChildrenCheckBox.Checked = this.GetCompositionChildren();
                this.CompositionParentsCheckBox.Checked = this.GetCompositionParents();
                this.TranslationsCheckBox.Checked = this.GetShowTranslations();
                
                // The classifier label is replaced only when Program.Ralsaren is set; the stored
                // setting is the same either way.
                if (Program.Ralsaren)
                {
                    classifierCheckBox.Text = Cake.DomainReuser.Properties.Resources.ClassifierRubik;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the dialog still opens with whatever
                // state was reached.
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Each Get wrapper returns the current stored flag from TermTooltipSettings unchanged.
        /// </summary>
        private bool GetParents()
        {
            return Cake.Engine.TermTooltipSettings.ShowParents();
        }
        
        private bool GetChildren()
        {
            return Cake.Engine.TermTooltipSettings.ShowChildTerms();
        }

        private bool GetCompositionParents()
        {
            return Cake.Engine.TermTooltipSettings.ShowCompositionParents();
        }

        private bool GetShowTranslations()
        {
            return Cake.Engine.TermTooltipSettings.ShowTranslations();
        }

        private bool GetCompositionChildren()
        {
            return Cake.Engine.TermTooltipSettings.ShowCompositionChildTerms();
        }

        private bool GetSynonyms()
        {
            return Cake.Engine.TermTooltipSettings.ShowSynonyms();
        }

        private bool GetHeader()
        {
            return Cake.Engine.TermTooltipSettings.ShowHeaderTerm();
        }

        private bool GetClassifier()
        {
            return Cake.Engine.TermTooltipSettings.ShowClassifier();
        }

        private bool GetScopeNote()
        {
            return Cake.Engine.TermTooltipSettings.ShowScopeNote();
        }

        private bool GetHistoryNote()
        {
            return Cake.Engine.TermTooltipSettings.ShowHistoryNote();
        }

        private bool GetSourcesNote()
        {
            return Cake.Engine.TermTooltipSettings.ShowSourcesNote();
        }

        /// <summary>
        /// Save settings
        /// </summary>
        private void SaveSettings()
        {
            // Saves go in a fixed order, and the bool returned by each Save wrapper is not
            // examined. Only an exception stops the sequence, and then the later flags keep their
            // previous stored values.
            try
            {
                this.SaveParents(this.parentsCheckBox.Checked);
                this.SaveChildren(this.childCheckBox.Checked);
                this.SaveSynonyms(this.synonymsCheckBox.Checked);
                this.SaveHeader(this.headerCheckBox.Checked);
                this.SaveClassifier(this.classifierCheckBox.Checked);
                this.SaveScopeNote(this.scopeNoteCheckBox.Checked);
                this.SaveHistoryNote(this.historyNoteCheckBox.Checked);
                this.SaveSourceNote(this.sourceNoteCheckBox.Checked);
                this.SaveCompositionChildren(this.CompositionChildrenCheckBox.Checked);
                this.SaveCompositionParents(this.CompositionParentsCheckBox.Checked);
                this.SaveShowTranslations(this.TranslationsCheckBox.Checked);
                // Clearing the cache after all saves makes later tooltip reads pick up the new
                // flags. Because it sits inside the same try block, an exception in any earlier
                // save skips it.
                Cake.Engine.TermTooltipSettings.ClearTermToolTipSettingCache();

            }
            catch (Exception ex)
            {
                // The failure is only logged. Accept still goes on to set DialogResult to OK
                // afterwards.
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Each Save wrapper forwards one checkbox state to the matching TermTooltipSettings method
        /// and returns its result.
        /// </summary>
        private bool SaveParents(bool parents)
        {
            return Cake.Engine.TermTooltipSettings.SaveParents(parents);
        }
        
        private bool SaveChildren(bool children)
        {
            return Cake.Engine.TermTooltipSettings.SaveChildren(children);
        }

        private bool SaveCompositionParents(bool compositionParents)
        {
            return Cake.Engine.TermTooltipSettings.SaveCompositionParents(compositionParents);
        }

        private bool SaveCompositionChildren(bool compositionChildren)
        {
            return Cake.Engine.TermTooltipSettings.SaveCompositionChildren(compositionChildren);
        }

        private bool SaveSynonyms(bool synonyms)
        {
            return Cake.Engine.TermTooltipSettings.SaveSynonyms(synonyms);
        }

        private bool SaveHeader(bool header)
        {
            return Cake.Engine.TermTooltipSettings.SaveHeaderTerm(header);
        }

        private bool SaveClassifier(bool classifier)
        {
            return Cake.Engine.TermTooltipSettings.SaveClassifier(classifier);
        }

        private bool SaveScopeNote(bool scopeNote)
        {
            return Cake.Engine.TermTooltipSettings.SaveScopeNote(scopeNote);
        }

        private bool SaveHistoryNote(bool historyNote)
        {
            return Cake.Engine.TermTooltipSettings.SaveHistoryNote(historyNote);
        }

        private bool SaveSourceNote(bool sourcesNote)
        {
            return Cake.Engine.TermTooltipSettings.SaveSourcesNote(sourcesNote);
        }

        private bool SaveShowTranslations(bool translations)
        {
            return Cake.Engine.TermTooltipSettings.SaveShowTranslations(translations);
        }

        /// <summary>
        /// Accept and close
        /// </summary>
        private void Accept()
        {
            // Settings are saved before DialogResult is set, because assigning DialogResult closes
            // a modal form. SaveSettings swallows exceptions, so the result is OK even if a save
            // failed.
            this.SaveSettings();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Undo and close
        /// </summary>
        private void Cancel()
        {
            // Only the result is set, so the stored settings and the settings cache stay as they
            // were.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion

        #region Designer controls declarations

        /// <summary>
        /// The container holds designer-created components and is disposed in Dispose when it is
        /// not null.
        /// </summary>
        private IContainer components;
        private GroupBox optionsGroupBox;
        /// <summary>
        /// These two buttons are also wired as the form's AcceptButton and CancelButton, so Enter
        /// and Esc click them.
        /// </summary>
        private Button acceptButton;
        private Button cancelButton;
        /// <summary>
        /// There are eleven checkboxes, and each one maps to one tooltip setting through a matching
        /// Get and Save wrapper pair.
        /// </summary>
        private CheckBox historyNoteCheckBox;
        private CheckBox synonymsCheckBox;
        private CheckBox parentsCheckBox;
        private CheckBox scopeNoteCheckBox;
        private CheckBox classifierCheckBox;
        private CheckBox headerCheckBox;
        private CheckBox childCheckBox;
        private CheckBox CompositionChildrenCheckBox;
        private CheckBox CompositionParentsCheckBox;
        private CheckBox TranslationsCheckBox;
        private CheckBox sourceNoteCheckBox;

        #region Designer Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class still releases its own resources in both cases.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TooltipOptions));
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.sourceNoteCheckBox = new System.Windows.Forms.CheckBox();
            this.TranslationsCheckBox = new System.Windows.Forms.CheckBox();
            this.CompositionChildrenCheckBox = new System.Windows.Forms.CheckBox();
            this.CompositionParentsCheckBox = new System.Windows.Forms.CheckBox();
            this.headerCheckBox = new System.Windows.Forms.CheckBox();
            this.childCheckBox = new System.Windows.Forms.CheckBox();
            this.historyNoteCheckBox = new System.Windows.Forms.CheckBox();
            this.synonymsCheckBox = new System.Windows.Forms.CheckBox();
            this.parentsCheckBox = new System.Windows.Forms.CheckBox();
            this.scopeNoteCheckBox = new System.Windows.Forms.CheckBox();
            this.classifierCheckBox = new System.Windows.Forms.CheckBox();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.optionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // optionsGroupBox
            // 
            resources.ApplyResources(this.optionsGroupBox, "optionsGroupBox");
            this.optionsGroupBox.Controls.Add(this.sourceNoteCheckBox);
            this.optionsGroupBox.Controls.Add(this.TranslationsCheckBox);
            this.optionsGroupBox.Controls.Add(this.CompositionChildrenCheckBox);
            this.optionsGroupBox.Controls.Add(this.CompositionParentsCheckBox);
            this.optionsGroupBox.Controls.Add(this.headerCheckBox);
            this.optionsGroupBox.Controls.Add(this.childCheckBox);
            this.optionsGroupBox.Controls.Add(this.historyNoteCheckBox);
            this.optionsGroupBox.Controls.Add(this.synonymsCheckBox);
            this.optionsGroupBox.Controls.Add(this.parentsCheckBox);
            this.optionsGroupBox.Controls.Add(this.scopeNoteCheckBox);
            this.optionsGroupBox.Controls.Add(this.classifierCheckBox);
            this.errorProvider1.SetError(this.optionsGroupBox, resources.GetString("optionsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.optionsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("optionsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.optionsGroupBox, ((int)(resources.GetObject("optionsGroupBox.IconPadding"))));
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.optionsGroupBox, resources.GetString("optionsGroupBox.ToolTip"));
            // 
            // sourceNoteCheckBox
            // 
            resources.ApplyResources(this.sourceNoteCheckBox, "sourceNoteCheckBox");
            this.errorProvider1.SetError(this.sourceNoteCheckBox, resources.GetString("sourceNoteCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.sourceNoteCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sourceNoteCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.sourceNoteCheckBox, ((int)(resources.GetObject("sourceNoteCheckBox.IconPadding"))));
            this.sourceNoteCheckBox.Name = "sourceNoteCheckBox";
            this.toolTip1.SetToolTip(this.sourceNoteCheckBox, resources.GetString("sourceNoteCheckBox.ToolTip"));
            // 
            // TranslationsCheckBox
            // 
            resources.ApplyResources(this.TranslationsCheckBox, "TranslationsCheckBox");
            this.errorProvider1.SetError(this.TranslationsCheckBox, resources.GetString("TranslationsCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.TranslationsCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TranslationsCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TranslationsCheckBox, ((int)(resources.GetObject("TranslationsCheckBox.IconPadding"))));
            this.TranslationsCheckBox.Name = "TranslationsCheckBox";
            this.toolTip1.SetToolTip(this.TranslationsCheckBox, resources.GetString("TranslationsCheckBox.ToolTip"));
            // 
            // CompositionChildrenCheckBox
            // 
            resources.ApplyResources(this.CompositionChildrenCheckBox, "CompositionChildrenCheckBox");
            this.errorProvider1.SetError(this.CompositionChildrenCheckBox, resources.GetString("CompositionChildrenCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.CompositionChildrenCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("CompositionChildrenCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.CompositionChildrenCheckBox, ((int)(resources.GetObject("CompositionChildrenCheckBox.IconPadding"))));
            this.CompositionChildrenCheckBox.Name = "CompositionChildrenCheckBox";
            this.toolTip1.SetToolTip(this.CompositionChildrenCheckBox, resources.GetString("CompositionChildrenCheckBox.ToolTip"));
            // 
            // CompositionParentsCheckBox
            // 
            resources.ApplyResources(this.CompositionParentsCheckBox, "CompositionParentsCheckBox");
            this.errorProvider1.SetError(this.CompositionParentsCheckBox, resources.GetString("CompositionParentsCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.CompositionParentsCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("CompositionParentsCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.CompositionParentsCheckBox, ((int)(resources.GetObject("CompositionParentsCheckBox.IconPadding"))));
            this.CompositionParentsCheckBox.Name = "CompositionParentsCheckBox";
            this.toolTip1.SetToolTip(this.CompositionParentsCheckBox, resources.GetString("CompositionParentsCheckBox.ToolTip"));
            // 
            // headerCheckBox
            // 
            resources.ApplyResources(this.headerCheckBox, "headerCheckBox");
            this.errorProvider1.SetError(this.headerCheckBox, resources.GetString("headerCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.headerCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("headerCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.headerCheckBox, ((int)(resources.GetObject("headerCheckBox.IconPadding"))));
            this.headerCheckBox.Name = "headerCheckBox";
            this.toolTip1.SetToolTip(this.headerCheckBox, resources.GetString("headerCheckBox.ToolTip"));
            // 
            // childCheckBox
            // 
            resources.ApplyResources(this.childCheckBox, "childCheckBox");
            this.errorProvider1.SetError(this.childCheckBox, resources.GetString("childCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.childCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("childCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.childCheckBox, ((int)(resources.GetObject("childCheckBox.IconPadding"))));
            this.childCheckBox.Name = "childCheckBox";
            this.toolTip1.SetToolTip(this.childCheckBox, resources.GetString("childCheckBox.ToolTip"));
            // 
            // historyNoteCheckBox
            // 
            resources.ApplyResources(this.historyNoteCheckBox, "historyNoteCheckBox");
            this.errorProvider1.SetError(this.historyNoteCheckBox, resources.GetString("historyNoteCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.historyNoteCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("historyNoteCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.historyNoteCheckBox, ((int)(resources.GetObject("historyNoteCheckBox.IconPadding"))));
            this.historyNoteCheckBox.Name = "historyNoteCheckBox";
            this.toolTip1.SetToolTip(this.historyNoteCheckBox, resources.GetString("historyNoteCheckBox.ToolTip"));
            // 
            // synonymsCheckBox
            // 
            resources.ApplyResources(this.synonymsCheckBox, "synonymsCheckBox");
            this.errorProvider1.SetError(this.synonymsCheckBox, resources.GetString("synonymsCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.synonymsCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("synonymsCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.synonymsCheckBox, ((int)(resources.GetObject("synonymsCheckBox.IconPadding"))));
            this.synonymsCheckBox.Name = "synonymsCheckBox";
            this.toolTip1.SetToolTip(this.synonymsCheckBox, resources.GetString("synonymsCheckBox.ToolTip"));
            // 
            // parentsCheckBox
            // 
            resources.ApplyResources(this.parentsCheckBox, "parentsCheckBox");
            this.errorProvider1.SetError(this.parentsCheckBox, resources.GetString("parentsCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.parentsCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("parentsCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.parentsCheckBox, ((int)(resources.GetObject("parentsCheckBox.IconPadding"))));
            this.parentsCheckBox.Name = "parentsCheckBox";
            this.toolTip1.SetToolTip(this.parentsCheckBox, resources.GetString("parentsCheckBox.ToolTip"));
            // 
            // scopeNoteCheckBox
            // 
            resources.ApplyResources(this.scopeNoteCheckBox, "scopeNoteCheckBox");
            this.errorProvider1.SetError(this.scopeNoteCheckBox, resources.GetString("scopeNoteCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.scopeNoteCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("scopeNoteCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.scopeNoteCheckBox, ((int)(resources.GetObject("scopeNoteCheckBox.IconPadding"))));
            this.scopeNoteCheckBox.Name = "scopeNoteCheckBox";
            this.toolTip1.SetToolTip(this.scopeNoteCheckBox, resources.GetString("scopeNoteCheckBox.ToolTip"));
            // 
            // classifierCheckBox
            // 
            resources.ApplyResources(this.classifierCheckBox, "classifierCheckBox");
            this.errorProvider1.SetError(this.classifierCheckBox, resources.GetString("classifierCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.classifierCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("classifierCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.classifierCheckBox, ((int)(resources.GetObject("classifierCheckBox.IconPadding"))));
            this.classifierCheckBox.Name = "classifierCheckBox";
            this.toolTip1.SetToolTip(this.classifierCheckBox, resources.GetString("classifierCheckBox.ToolTip"));
            // 
            // acceptButton
            // 
            resources.ApplyResources(this.acceptButton, "acceptButton");
            this.errorProvider1.SetError(this.acceptButton, resources.GetString("acceptButton.Error"));
            this.errorProvider1.SetIconAlignment(this.acceptButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("acceptButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.acceptButton, ((int)(resources.GetObject("acceptButton.IconPadding"))));
            this.acceptButton.Name = "acceptButton";
            this.toolTip1.SetToolTip(this.acceptButton, resources.GetString("acceptButton.ToolTip"));
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
            this.errorProvider1.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // TooltipOptions
            // 
            this.AcceptButton = this.acceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.acceptButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TooltipOptions";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.optionsGroupBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.optionsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #endregion
    }
}
