namespace Cake.DomainReuser.Subdomains.Thesaurus.Suggestions
{
    partial class SuggestionMessageForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label NumberOfSuggestionLabel;
        private System.Windows.Forms.GroupBox SuggestionMessageGroupBox;
        private System.Windows.Forms.TextBox MsgTextBox;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.TextBox ChangeStatusToTextBox;
        private System.Windows.Forms.TextBox NumberOfSuggestionTextBox;
        private System.Windows.Forms.Label ChangeStatusToLabel;
        private System.Windows.Forms.Button myCancelButton;
        private System.Windows.Forms.Button myAcceptButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionMessageForm));
            this.NumberOfSuggestionLabel = new System.Windows.Forms.Label();
            this.SuggestionMessageGroupBox = new System.Windows.Forms.GroupBox();
            this.MsgTextBox = new System.Windows.Forms.TextBox();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.ChangeStatusToTextBox = new System.Windows.Forms.TextBox();
            this.NumberOfSuggestionTextBox = new System.Windows.Forms.TextBox();
            this.ChangeStatusToLabel = new System.Windows.Forms.Label();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.myAcceptButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuggestionMessageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // NumberOfSuggestionLabel
            // 
            resources.ApplyResources(this.NumberOfSuggestionLabel, "NumberOfSuggestionLabel");
            this.errorProvider1.SetError(this.NumberOfSuggestionLabel, resources.GetString("NumberOfSuggestionLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.NumberOfSuggestionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("NumberOfSuggestionLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.NumberOfSuggestionLabel, ((int)(resources.GetObject("NumberOfSuggestionLabel.IconPadding"))));
            this.NumberOfSuggestionLabel.Name = "NumberOfSuggestionLabel";
            this.toolTip1.SetToolTip(this.NumberOfSuggestionLabel, resources.GetString("NumberOfSuggestionLabel.ToolTip"));
            // 
            // SuggestionMessageGroupBox
            // 
            resources.ApplyResources(this.SuggestionMessageGroupBox, "SuggestionMessageGroupBox");
            this.SuggestionMessageGroupBox.Controls.Add(this.MsgTextBox);
            this.SuggestionMessageGroupBox.Controls.Add(this.MessageLabel);
            this.SuggestionMessageGroupBox.Controls.Add(this.ChangeStatusToTextBox);
            this.SuggestionMessageGroupBox.Controls.Add(this.NumberOfSuggestionTextBox);
            this.SuggestionMessageGroupBox.Controls.Add(this.ChangeStatusToLabel);
            this.SuggestionMessageGroupBox.Controls.Add(this.NumberOfSuggestionLabel);
            this.errorProvider1.SetError(this.SuggestionMessageGroupBox, resources.GetString("SuggestionMessageGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.SuggestionMessageGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("SuggestionMessageGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.SuggestionMessageGroupBox, ((int)(resources.GetObject("SuggestionMessageGroupBox.IconPadding"))));
            this.SuggestionMessageGroupBox.Name = "SuggestionMessageGroupBox";
            this.SuggestionMessageGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.SuggestionMessageGroupBox, resources.GetString("SuggestionMessageGroupBox.ToolTip"));
            // 
            // MsgTextBox
            // 
            this.MsgTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.MsgTextBox, "MsgTextBox");
            this.errorProvider1.SetError(this.MsgTextBox, resources.GetString("MsgTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.MsgTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("MsgTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.MsgTextBox, ((int)(resources.GetObject("MsgTextBox.IconPadding"))));
            this.MsgTextBox.Name = "MsgTextBox";
            this.toolTip1.SetToolTip(this.MsgTextBox, resources.GetString("MsgTextBox.ToolTip"));
            // 
            // MessageLabel
            // 
            resources.ApplyResources(this.MessageLabel, "MessageLabel");
            this.errorProvider1.SetError(this.MessageLabel, resources.GetString("MessageLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.MessageLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("MessageLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.MessageLabel, ((int)(resources.GetObject("MessageLabel.IconPadding"))));
            this.MessageLabel.Name = "MessageLabel";
            this.toolTip1.SetToolTip(this.MessageLabel, resources.GetString("MessageLabel.ToolTip"));
            // 
            // ChangeStatusToTextBox
            // 
            resources.ApplyResources(this.ChangeStatusToTextBox, "ChangeStatusToTextBox");
            this.errorProvider1.SetError(this.ChangeStatusToTextBox, resources.GetString("ChangeStatusToTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.ChangeStatusToTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ChangeStatusToTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ChangeStatusToTextBox, ((int)(resources.GetObject("ChangeStatusToTextBox.IconPadding"))));
            this.ChangeStatusToTextBox.Name = "ChangeStatusToTextBox";
            this.toolTip1.SetToolTip(this.ChangeStatusToTextBox, resources.GetString("ChangeStatusToTextBox.ToolTip"));
            // 
            // NumberOfSuggestionTextBox
            // 
            resources.ApplyResources(this.NumberOfSuggestionTextBox, "NumberOfSuggestionTextBox");
            this.errorProvider1.SetError(this.NumberOfSuggestionTextBox, resources.GetString("NumberOfSuggestionTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.NumberOfSuggestionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("NumberOfSuggestionTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.NumberOfSuggestionTextBox, ((int)(resources.GetObject("NumberOfSuggestionTextBox.IconPadding"))));
            this.NumberOfSuggestionTextBox.Name = "NumberOfSuggestionTextBox";
            this.toolTip1.SetToolTip(this.NumberOfSuggestionTextBox, resources.GetString("NumberOfSuggestionTextBox.ToolTip"));
            // 
            // ChangeStatusToLabel
            // 
            resources.ApplyResources(this.ChangeStatusToLabel, "ChangeStatusToLabel");
            this.errorProvider1.SetError(this.ChangeStatusToLabel, resources.GetString("ChangeStatusToLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.ChangeStatusToLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ChangeStatusToLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ChangeStatusToLabel, ((int)(resources.GetObject("ChangeStatusToLabel.IconPadding"))));
            this.ChangeStatusToLabel.Name = "ChangeStatusToLabel";
            this.toolTip1.SetToolTip(this.ChangeStatusToLabel, resources.GetString("ChangeStatusToLabel.ToolTip"));
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetError(this.myCancelButton, resources.GetString("myCancelButton.Error"));
            this.errorProvider1.SetIconAlignment(this.myCancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("myCancelButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.myCancelButton, ((int)(resources.GetObject("myCancelButton.IconPadding"))));
            this.myCancelButton.Name = "myCancelButton";
            this.toolTip1.SetToolTip(this.myCancelButton, resources.GetString("myCancelButton.ToolTip"));
            this.myCancelButton.UseVisualStyleBackColor = true;
            // 
            // myAcceptButton
            // 
            resources.ApplyResources(this.myAcceptButton, "myAcceptButton");
            this.errorProvider1.SetError(this.myAcceptButton, resources.GetString("myAcceptButton.Error"));
            this.errorProvider1.SetIconAlignment(this.myAcceptButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("myAcceptButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.myAcceptButton, ((int)(resources.GetObject("myAcceptButton.IconPadding"))));
            this.myAcceptButton.Name = "myAcceptButton";
            this.toolTip1.SetToolTip(this.myAcceptButton, resources.GetString("myAcceptButton.ToolTip"));
            this.myAcceptButton.UseVisualStyleBackColor = true;
            this.myAcceptButton.Click += new System.EventHandler(this.AcceptButton_Click);
            // 
            // SuggestionMessageForm
            // 
            this.AcceptButton = this.myAcceptButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.myAcceptButton);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.SuggestionMessageGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SuggestionMessageForm";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.SuggestionMessageGroupBox, 0);
            this.Controls.SetChildIndex(this.myCancelButton, 0);
            this.Controls.SetChildIndex(this.myAcceptButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.SuggestionMessageGroupBox.ResumeLayout(false);
            this.SuggestionMessageGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
