namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator
{
    partial class PhraseIdentificatorTesterWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhraseIdentificatorTesterWindow));
            this.phraseIdentificatorTesterUserControl = new Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.PhraseIdentificator.PhraseIdentificatorTesterUserControl();
            this.closeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // phraseIdentificatorTesterUserControl
            // 
            resources.ApplyResources(this.phraseIdentificatorTesterUserControl, "phraseIdentificatorTesterUserControl");
            this.errorProvider1.SetError(this.phraseIdentificatorTesterUserControl, resources.GetString("phraseIdentificatorTesterUserControl.Error"));
            this.errorProvider1.SetIconAlignment(this.phraseIdentificatorTesterUserControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("phraseIdentificatorTesterUserControl.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.phraseIdentificatorTesterUserControl, ((int)(resources.GetObject("phraseIdentificatorTesterUserControl.IconPadding"))));
            this.phraseIdentificatorTesterUserControl.Name = "phraseIdentificatorTesterUserControl";
            this.toolTip1.SetToolTip(this.phraseIdentificatorTesterUserControl, resources.GetString("phraseIdentificatorTesterUserControl.ToolTip"));
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetError(this.closeButton, resources.GetString("closeButton.Error"));
            this.errorProvider1.SetIconAlignment(this.closeButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("closeButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.closeButton, ((int)(resources.GetObject("closeButton.IconPadding"))));
            this.closeButton.Name = "closeButton";
            this.toolTip1.SetToolTip(this.closeButton, resources.GetString("closeButton.ToolTip"));
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // PhraseIdentificatorTesterWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.phraseIdentificatorTesterUserControl);
            this.Name = "PhraseIdentificatorTesterWindow";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.phraseIdentificatorTesterUserControl, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PhraseIdentificatorTesterUserControl phraseIdentificatorTesterUserControl;
        private System.Windows.Forms.Button closeButton;
    }
}
