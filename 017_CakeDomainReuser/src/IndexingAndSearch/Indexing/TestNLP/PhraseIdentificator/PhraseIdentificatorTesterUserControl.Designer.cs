namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator
{
    partial class PhraseIdentificatorTesterUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhraseIdentificatorTesterUserControl));
            this.filterGroupBox = new System.Windows.Forms.GroupBox();
            this.checkButton = new System.Windows.Forms.Button();
            this.textTextBox = new System.Windows.Forms.TextBox();
            this.textLabel = new System.Windows.Forms.Label();
            this.termCancelButton = new System.Windows.Forms.Button();
            this.termSelectButton = new System.Windows.Forms.Button();
            this.termTextBox = new System.Windows.Forms.TextBox();
            this.termLabel = new System.Windows.Forms.Label();
            this.resultsGroupBox = new System.Windows.Forms.GroupBox();
            this.resultsTextBox = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.termResultsGroupBox = new System.Windows.Forms.GroupBox();
            this.termResultsTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.filterGroupBox.SuspendLayout();
            this.resultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.termResultsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // filterGroupBox
            // 
            resources.ApplyResources(this.filterGroupBox, "filterGroupBox");
            this.filterGroupBox.Controls.Add(this.checkButton);
            this.filterGroupBox.Controls.Add(this.textTextBox);
            this.filterGroupBox.Controls.Add(this.textLabel);
            this.filterGroupBox.Controls.Add(this.termCancelButton);
            this.filterGroupBox.Controls.Add(this.termSelectButton);
            this.filterGroupBox.Controls.Add(this.termTextBox);
            this.filterGroupBox.Controls.Add(this.termLabel);
            this.errorProvider1.SetError(this.filterGroupBox, resources.GetString("filterGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.filterGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("filterGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.filterGroupBox, ((int)(resources.GetObject("filterGroupBox.IconPadding"))));
            this.filterGroupBox.Name = "filterGroupBox";
            this.filterGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.filterGroupBox, resources.GetString("filterGroupBox.ToolTip"));
            // 
            // checkButton
            // 
            resources.ApplyResources(this.checkButton, "checkButton");
            this.errorProvider1.SetError(this.checkButton, resources.GetString("checkButton.Error"));
            this.errorProvider1.SetIconAlignment(this.checkButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkButton, ((int)(resources.GetObject("checkButton.IconPadding"))));
            this.checkButton.Name = "checkButton";
            this.toolTip1.SetToolTip(this.checkButton, resources.GetString("checkButton.ToolTip"));
            this.checkButton.UseVisualStyleBackColor = true;
            this.checkButton.Click += new System.EventHandler(this.checkButton_Click);
            // 
            // textTextBox
            // 
            resources.ApplyResources(this.textTextBox, "textTextBox");
            this.errorProvider1.SetError(this.textTextBox, resources.GetString("textTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.textTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textTextBox, ((int)(resources.GetObject("textTextBox.IconPadding"))));
            this.textTextBox.Name = "textTextBox";
            this.toolTip1.SetToolTip(this.textTextBox, resources.GetString("textTextBox.ToolTip"));
            // 
            // textLabel
            // 
            resources.ApplyResources(this.textLabel, "textLabel");
            this.errorProvider1.SetError(this.textLabel, resources.GetString("textLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.textLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textLabel, ((int)(resources.GetObject("textLabel.IconPadding"))));
            this.textLabel.Name = "textLabel";
            this.toolTip1.SetToolTip(this.textLabel, resources.GetString("textLabel.ToolTip"));
            // 
            // termCancelButton
            // 
            resources.ApplyResources(this.termCancelButton, "termCancelButton");
            this.errorProvider1.SetError(this.termCancelButton, resources.GetString("termCancelButton.Error"));
            this.errorProvider1.SetIconAlignment(this.termCancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termCancelButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termCancelButton, ((int)(resources.GetObject("termCancelButton.IconPadding"))));
            this.termCancelButton.Image = global::Cake.DomainReuser.Properties.Resources.delete_16;
            this.termCancelButton.Name = "termCancelButton";
            this.toolTip1.SetToolTip(this.termCancelButton, resources.GetString("termCancelButton.ToolTip"));
            this.termCancelButton.UseVisualStyleBackColor = true;
            this.termCancelButton.Click += new System.EventHandler(this.termCancelButton_Click);
            // 
            // termSelectButton
            // 
            resources.ApplyResources(this.termSelectButton, "termSelectButton");
            this.errorProvider1.SetError(this.termSelectButton, resources.GetString("termSelectButton.Error"));
            this.errorProvider1.SetIconAlignment(this.termSelectButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termSelectButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termSelectButton, ((int)(resources.GetObject("termSelectButton.IconPadding"))));
            this.termSelectButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.termSelectButton.Name = "termSelectButton";
            this.toolTip1.SetToolTip(this.termSelectButton, resources.GetString("termSelectButton.ToolTip"));
            this.termSelectButton.UseVisualStyleBackColor = true;
            this.termSelectButton.Click += new System.EventHandler(this.termSelectButton_Click);
            // 
            // termTextBox
            // 
            resources.ApplyResources(this.termTextBox, "termTextBox");
            this.termTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetError(this.termTextBox, resources.GetString("termTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTextBox, ((int)(resources.GetObject("termTextBox.IconPadding"))));
            this.termTextBox.Name = "termTextBox";
            this.termTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.termTextBox, resources.GetString("termTextBox.ToolTip"));
            this.termTextBox.Click += new System.EventHandler(this.termTextBox_Click);
            // 
            // termLabel
            // 
            resources.ApplyResources(this.termLabel, "termLabel");
            this.errorProvider1.SetError(this.termLabel, resources.GetString("termLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.termLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termLabel, ((int)(resources.GetObject("termLabel.IconPadding"))));
            this.termLabel.Name = "termLabel";
            this.toolTip1.SetToolTip(this.termLabel, resources.GetString("termLabel.ToolTip"));
            // 
            // resultsGroupBox
            // 
            resources.ApplyResources(this.resultsGroupBox, "resultsGroupBox");
            this.resultsGroupBox.Controls.Add(this.resultsTextBox);
            this.errorProvider1.SetError(this.resultsGroupBox, resources.GetString("resultsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.resultsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("resultsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.resultsGroupBox, ((int)(resources.GetObject("resultsGroupBox.IconPadding"))));
            this.resultsGroupBox.Name = "resultsGroupBox";
            this.resultsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.resultsGroupBox, resources.GetString("resultsGroupBox.ToolTip"));
            // 
            // resultsTextBox
            // 
            resources.ApplyResources(this.resultsTextBox, "resultsTextBox");
            this.errorProvider1.SetError(this.resultsTextBox, resources.GetString("resultsTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.resultsTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("resultsTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.resultsTextBox, ((int)(resources.GetObject("resultsTextBox.IconPadding"))));
            this.resultsTextBox.Name = "resultsTextBox";
            this.toolTip1.SetToolTip(this.resultsTextBox, resources.GetString("resultsTextBox.ToolTip"));
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.errorProvider1.SetError(this.splitContainer1, resources.GetString("splitContainer1.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1, ((int)(resources.GetObject("splitContainer1.IconPadding"))));
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.termResultsGroupBox);
            this.errorProvider1.SetError(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1.Panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1.Panel1, ((int)(resources.GetObject("splitContainer1.Panel1.IconPadding"))));
            this.toolTip1.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.resultsGroupBox);
            this.errorProvider1.SetError(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1.Panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1.Panel2, ((int)(resources.GetObject("splitContainer1.Panel2.IconPadding"))));
            this.toolTip1.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            // 
            // termResultsGroupBox
            // 
            resources.ApplyResources(this.termResultsGroupBox, "termResultsGroupBox");
            this.termResultsGroupBox.Controls.Add(this.termResultsTextBox);
            this.errorProvider1.SetError(this.termResultsGroupBox, resources.GetString("termResultsGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termResultsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termResultsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termResultsGroupBox, ((int)(resources.GetObject("termResultsGroupBox.IconPadding"))));
            this.termResultsGroupBox.Name = "termResultsGroupBox";
            this.termResultsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.termResultsGroupBox, resources.GetString("termResultsGroupBox.ToolTip"));
            // 
            // termResultsTextBox
            // 
            resources.ApplyResources(this.termResultsTextBox, "termResultsTextBox");
            this.errorProvider1.SetError(this.termResultsTextBox, resources.GetString("termResultsTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.termResultsTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termResultsTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termResultsTextBox, ((int)(resources.GetObject("termResultsTextBox.IconPadding"))));
            this.termResultsTextBox.Name = "termResultsTextBox";
            this.toolTip1.SetToolTip(this.termResultsTextBox, resources.GetString("termResultsTextBox.ToolTip"));
            // 
            // PhraseIdentificatorTesterUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.filterGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "PhraseIdentificatorTesterUserControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.filterGroupBox.ResumeLayout(false);
            this.filterGroupBox.PerformLayout();
            this.resultsGroupBox.ResumeLayout(false);
            this.resultsGroupBox.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.termResultsGroupBox.ResumeLayout(false);
            this.termResultsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox filterGroupBox;
        private System.Windows.Forms.GroupBox resultsGroupBox;
        private System.Windows.Forms.Label termLabel;
        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.Button termCancelButton;
        private System.Windows.Forms.Button termSelectButton;
        private System.Windows.Forms.TextBox termTextBox;
        private System.Windows.Forms.TextBox textTextBox;
        private System.Windows.Forms.TextBox resultsTextBox;
        private System.Windows.Forms.Button checkButton;
        private System.Windows.Forms.GroupBox termResultsGroupBox;
        private System.Windows.Forms.TextBox termResultsTextBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
