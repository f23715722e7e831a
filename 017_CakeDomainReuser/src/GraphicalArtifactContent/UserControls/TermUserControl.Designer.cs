namespace Cake.DomainReuser.GraphicalArtifactContent.UserControls
{
    partial class TermUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermUserControl));
            this.nameLabel = new System.Windows.Forms.Label();
            this.identifierTextBox = new System.Windows.Forms.TextBox();
            this.identifierLabel = new System.Windows.Forms.Label();
            this.grammaticalLabel = new System.Windows.Forms.Label();
            this.termTagLabel = new System.Windows.Forms.Label();
            this.termLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.clearTextButton = new System.Windows.Forms.Button();
            this.termCancelButton = new System.Windows.Forms.Button();
            this.termSelectButton = new System.Windows.Forms.Button();
            this.termTextBox = new System.Windows.Forms.TextBox();
            this.termTagCancelButton = new System.Windows.Forms.Button();
            this.termTagSelectButton = new System.Windows.Forms.Button();
            this.termTagTextBox = new System.Windows.Forms.TextBox();
            this.semanticCancelButton = new System.Windows.Forms.Button();
            this.semanticSelectButton = new System.Windows.Forms.Button();
            this.semanticTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // identifierTextBox
            // 
            resources.ApplyResources(this.identifierTextBox, "identifierTextBox");
            this.identifierTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.identifierTextBox.Name = "identifierTextBox";
            this.identifierTextBox.ReadOnly = true;
            // 
            // identifierLabel
            // 
            resources.ApplyResources(this.identifierLabel, "identifierLabel");
            this.identifierLabel.Name = "identifierLabel";
            // 
            // grammaticalLabel
            // 
            resources.ApplyResources(this.grammaticalLabel, "grammaticalLabel");
            this.grammaticalLabel.Name = "grammaticalLabel";
            // 
            // termTagLabel
            // 
            resources.ApplyResources(this.termTagLabel, "termTagLabel");
            this.termTagLabel.Name = "termTagLabel";
            // 
            // termLabel
            // 
            resources.ApplyResources(this.termLabel, "termLabel");
            this.termLabel.Name = "termLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // clearTextButton
            // 
            resources.ApplyResources(this.clearTextButton, "clearTextButton");
            this.clearTextButton.Image = Cake.DomainReuser.Properties.Resources.delete_16;
            this.clearTextButton.Name = "clearTextButton";
            this.clearTextButton.UseVisualStyleBackColor = true;
            this.clearTextButton.Click += new System.EventHandler(this.clearTextButton_Click);
            // 
            // termCancelButton
            // 
            resources.ApplyResources(this.termCancelButton, "termCancelButton");
            this.termCancelButton.Name = "termCancelButton";
            this.termCancelButton.UseVisualStyleBackColor = true;
            this.termCancelButton.Click += new System.EventHandler(this.cancelTermButton_Click);
            // 
            // termSelectButton
            // 
            resources.ApplyResources(this.termSelectButton, "termSelectButton");
            this.termSelectButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.termSelectButton.Name = "termSelectButton";
            this.termSelectButton.UseVisualStyleBackColor = true;
            this.termSelectButton.Click += new System.EventHandler(this.selectTermButton_Click);
            // 
            // termTextBox
            // 
            resources.ApplyResources(this.termTextBox, "termTextBox");
            this.termTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.termTextBox.Name = "termTextBox";
            this.termTextBox.ReadOnly = true;
            this.termTextBox.Click += new System.EventHandler(this.termTermTextBox_Click);
            this.termTextBox.Enter += new System.EventHandler(this.termTermTextBox_Click);
            // 
            // termTagCancelButton
            // 
            resources.ApplyResources(this.termTagCancelButton, "termTagCancelButton");
            this.termTagCancelButton.Name = "termTagCancelButton";
            this.termTagCancelButton.UseVisualStyleBackColor = true;
            this.termTagCancelButton.Click += new System.EventHandler(this.termTagCancelTermTagButton_Click);
            // 
            // termTagSelectButton
            // 
            resources.ApplyResources(this.termTagSelectButton, "termTagSelectButton");
            this.termTagSelectButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.termTagSelectButton.Name = "termTagSelectButton";
            this.termTagSelectButton.UseVisualStyleBackColor = true;
            this.termTagSelectButton.Click += new System.EventHandler(this.termTagSelectTermTagButton_Click);
            // 
            // termTagTextBox
            // 
            resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
            this.termTagTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.termTagTextBox.Name = "termTagTextBox";
            this.termTagTextBox.ReadOnly = true;
            this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
            this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Click);
            // 
            // semanticCancelButton
            // 
            resources.ApplyResources(this.semanticCancelButton, "semanticCancelButton");
            this.semanticCancelButton.Name = "semanticCancelButton";
            this.semanticCancelButton.UseVisualStyleBackColor = true;
            this.semanticCancelButton.Click += new System.EventHandler(this.semanticCancelButton_Click);
            // 
            // semanticSelectButton
            // 
            resources.ApplyResources(this.semanticSelectButton, "semanticSelectButton");
            this.semanticSelectButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.semanticSelectButton.Name = "semanticSelectButton";
            this.semanticSelectButton.UseVisualStyleBackColor = true;
            this.semanticSelectButton.Click += new System.EventHandler(this.semanticSelectButton_Click);
            // 
            // semanticTextBox
            // 
            resources.ApplyResources(this.semanticTextBox, "semanticTextBox");
            this.semanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.semanticTextBox.Name = "semanticTextBox";
            this.semanticTextBox.ReadOnly = true;
            this.semanticTextBox.Click += new System.EventHandler(this.semanticTextBox_Click);
            this.semanticTextBox.Enter += new System.EventHandler(this.semanticTextBox_Click);
            // 
            // TermUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.semanticCancelButton);
            this.Controls.Add(this.semanticSelectButton);
            this.Controls.Add(this.semanticTextBox);
            this.Controls.Add(this.termTagCancelButton);
            this.Controls.Add(this.termTagSelectButton);
            this.Controls.Add(this.termTagTextBox);
            this.Controls.Add(this.termCancelButton);
            this.Controls.Add(this.termSelectButton);
            this.Controls.Add(this.termTextBox);
            this.Controls.Add(this.clearTextButton);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.termLabel);
            this.Controls.Add(this.grammaticalLabel);
            this.Controls.Add(this.termTagLabel);
            this.Controls.Add(this.identifierTextBox);
            this.Controls.Add(this.identifierLabel);
            this.Controls.Add(this.nameLabel);
            this.Name = "TermUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox identifierTextBox;
        private System.Windows.Forms.Label identifierLabel;
        private System.Windows.Forms.Label grammaticalLabel;
        private System.Windows.Forms.Label termTagLabel;
        private System.Windows.Forms.Label termLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Button clearTextButton;
        private System.Windows.Forms.Button termCancelButton;
        private System.Windows.Forms.Button termSelectButton;
        private System.Windows.Forms.TextBox termTextBox;
        private System.Windows.Forms.Button termTagCancelButton;
        private System.Windows.Forms.Button termTagSelectButton;
        private System.Windows.Forms.TextBox termTagTextBox;
        private System.Windows.Forms.Button semanticCancelButton;
        private System.Windows.Forms.Button semanticSelectButton;
        private System.Windows.Forms.TextBox semanticTextBox;
    }
}
