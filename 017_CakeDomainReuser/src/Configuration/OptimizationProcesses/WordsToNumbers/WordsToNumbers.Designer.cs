namespace Cake.DomainReuser.Configuration.OptimizationProcesses.WordsToNumbers
{
    partial class WordsToNumbers
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordsToNumbers));
            this.wordsToNumbersGroupBox = new System.Windows.Forms.GroupBox();
            this.wordsToNumbersTextLabel = new System.Windows.Forms.Label();
            this.wordsToNumbersCreateAbcsButton = new System.Windows.Forms.Button();
            this.wordsToNumbersInformationLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.wordsToNumbersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // wordsToNumbersGroupBox
            // 
            resources.ApplyResources(this.wordsToNumbersGroupBox, "wordsToNumbersGroupBox");
            this.wordsToNumbersGroupBox.Controls.Add(this.wordsToNumbersTextLabel);
            this.errorProvider1.SetError(this.wordsToNumbersGroupBox, resources.GetString("wordsToNumbersGroupBox.Error"));
            this.wordsToNumbersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.wordsToNumbersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wordsToNumbersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.wordsToNumbersGroupBox, ((int)(resources.GetObject("wordsToNumbersGroupBox.IconPadding"))));
            this.wordsToNumbersGroupBox.Name = "wordsToNumbersGroupBox";
            this.wordsToNumbersGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.wordsToNumbersGroupBox, resources.GetString("wordsToNumbersGroupBox.ToolTip"));
            // 
            // wordsToNumbersTextLabel
            // 
            resources.ApplyResources(this.wordsToNumbersTextLabel, "wordsToNumbersTextLabel");
            this.errorProvider1.SetError(this.wordsToNumbersTextLabel, resources.GetString("wordsToNumbersTextLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.wordsToNumbersTextLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wordsToNumbersTextLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.wordsToNumbersTextLabel, ((int)(resources.GetObject("wordsToNumbersTextLabel.IconPadding"))));
            this.wordsToNumbersTextLabel.Name = "wordsToNumbersTextLabel";
            this.toolTip1.SetToolTip(this.wordsToNumbersTextLabel, resources.GetString("wordsToNumbersTextLabel.ToolTip"));
            // 
            // wordsToNumbersCreateAbcsButton
            // 
            resources.ApplyResources(this.wordsToNumbersCreateAbcsButton, "wordsToNumbersCreateAbcsButton");
            this.errorProvider1.SetError(this.wordsToNumbersCreateAbcsButton, resources.GetString("wordsToNumbersCreateAbcsButton.Error"));
            this.errorProvider1.SetIconAlignment(this.wordsToNumbersCreateAbcsButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wordsToNumbersCreateAbcsButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.wordsToNumbersCreateAbcsButton, ((int)(resources.GetObject("wordsToNumbersCreateAbcsButton.IconPadding"))));
            this.wordsToNumbersCreateAbcsButton.Name = "wordsToNumbersCreateAbcsButton";
            this.toolTip1.SetToolTip(this.wordsToNumbersCreateAbcsButton, resources.GetString("wordsToNumbersCreateAbcsButton.ToolTip"));
            this.wordsToNumbersCreateAbcsButton.UseVisualStyleBackColor = true;
            this.wordsToNumbersCreateAbcsButton.Click += new System.EventHandler(wordsToNumbersCreateAbcsButton_Click);
            // 
            // wordsToNumbersInformationLabel
            // 
            resources.ApplyResources(this.wordsToNumbersInformationLabel, "wordsToNumbersInformationLabel");
            this.errorProvider1.SetError(this.wordsToNumbersInformationLabel, resources.GetString("wordsToNumbersInformationLabel.Error"));
            this.wordsToNumbersInformationLabel.ForeColor = System.Drawing.Color.Red;
            this.errorProvider1.SetIconAlignment(this.wordsToNumbersInformationLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wordsToNumbersInformationLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.wordsToNumbersInformationLabel, ((int)(resources.GetObject("wordsToNumbersInformationLabel.IconPadding"))));
            this.wordsToNumbersInformationLabel.Name = "wordsToNumbersInformationLabel";
            this.toolTip1.SetToolTip(this.wordsToNumbersInformationLabel, resources.GetString("wordsToNumbersInformationLabel.ToolTip"));
            // 
            // WordsToNumbers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wordsToNumbersCreateAbcsButton);
            this.Controls.Add(this.wordsToNumbersInformationLabel);
            this.Controls.Add(this.wordsToNumbersGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(733, 167);
            this.Name = "WordsToNumbers";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.wordsToNumbersGroupBox.ResumeLayout(false);
            this.wordsToNumbersGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox wordsToNumbersGroupBox;
        private System.Windows.Forms.Label wordsToNumbersTextLabel;
        private System.Windows.Forms.Button wordsToNumbersCreateAbcsButton;
        private System.Windows.Forms.Label wordsToNumbersInformationLabel;
    }
}
