namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    partial class SelectSugestionsForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSugestionsForm));
            this.suggestions1 = new Cake.DomainReuser.Subdomains.Thesaurus.Suggestions.Suggestions();
            this.closeButton = new System.Windows.Forms.Button();
            this.acceptButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // suggestions1
            // 
            resources.ApplyResources(this.suggestions1, "suggestions1");
            this.suggestions1.Name = "suggestions1";
            this.suggestions1.SelectedRelationshipType = null;
            this.suggestions1.SelectedTerm1 = null;
            this.suggestions1.SelectedTerm2 = null;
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
            // SelectSugestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.acceptButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.suggestions1);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.acceptButton);
            this.MaximizeBox = false;
            this.Name = "SelectSugestionsForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SuggestionSelector_FormClosing);
            this.Controls.SetChildIndex(this.acceptButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.suggestions1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private Suggestions suggestions1;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button acceptButton;
    }
}
