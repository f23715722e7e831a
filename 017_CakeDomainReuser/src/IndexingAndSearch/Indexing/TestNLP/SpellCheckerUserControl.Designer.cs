namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP {
    partial class SpellCheckerUserControl {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpellCheckerUserControl));
            this.spellCheckerGroupBox = new System.Windows.Forms.GroupBox();
            this.indexActiveConfigurationButton = new System.Windows.Forms.Button();
            this.spellCheckerTextBox = new System.Windows.Forms.TextBox();
            this.spellCheckerButton = new System.Windows.Forms.Button();
            this.spellCheckerResultsGroupBox = new System.Windows.Forms.GroupBox();
            this.resultsByDistanceGroupBox = new System.Windows.Forms.GroupBox();
            this.resultsByDistanceTextBox = new System.Windows.Forms.TextBox();
            this.RelatedTermLabel = new System.Windows.Forms.Label();
            this.relatedTermTextBox = new System.Windows.Forms.TextBox();
            this.OutputTextLabel = new System.Windows.Forms.Label();
            this.outPutTextBox = new System.Windows.Forms.TextBox();
            this.inputTextLabel = new System.Windows.Forms.Label();
            this.inputTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.spellCheckerGroupBox.SuspendLayout();
            this.spellCheckerResultsGroupBox.SuspendLayout();
            this.resultsByDistanceGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // spellCheckerGroupBox
            // 
            resources.ApplyResources(this.spellCheckerGroupBox, "spellCheckerGroupBox");
            this.spellCheckerGroupBox.Controls.Add(this.indexActiveConfigurationButton);
            this.spellCheckerGroupBox.Controls.Add(this.spellCheckerTextBox);
            this.spellCheckerGroupBox.Controls.Add(this.spellCheckerButton);
            this.errorProvider1.SetIconAlignment(this.spellCheckerGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("spellCheckerGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.spellCheckerGroupBox, ((int)(resources.GetObject("spellCheckerGroupBox.IconPadding"))));
            this.spellCheckerGroupBox.Name = "spellCheckerGroupBox";
            this.spellCheckerGroupBox.TabStop = false;
            // 
            // indexActiveConfigurationButton
            // 
            resources.ApplyResources(this.indexActiveConfigurationButton, "indexActiveConfigurationButton");
            this.errorProvider1.SetIconAlignment(this.indexActiveConfigurationButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("indexActiveConfigurationButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.indexActiveConfigurationButton, ((int)(resources.GetObject("indexActiveConfigurationButton.IconPadding"))));
            this.indexActiveConfigurationButton.Name = "indexActiveConfigurationButton";
            this.indexActiveConfigurationButton.UseVisualStyleBackColor = true;
            this.indexActiveConfigurationButton.Click += new System.EventHandler(this.indexActiveConfigurationButton_Click);
            // 
            // spellCheckerTextBox
            // 
            this.spellCheckerTextBox.AcceptsReturn = true;
            this.spellCheckerTextBox.AcceptsTab = true;
            resources.ApplyResources(this.spellCheckerTextBox, "spellCheckerTextBox");
            this.errorProvider1.SetError(this.spellCheckerTextBox, resources.GetString("spellCheckerTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.spellCheckerTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("spellCheckerTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.spellCheckerTextBox, ((int)(resources.GetObject("spellCheckerTextBox.IconPadding"))));
            this.spellCheckerTextBox.Name = "spellCheckerTextBox";
            this.spellCheckerTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.spellCheckerTextBox_KeyPress);
            // 
            // spellCheckerButton
            // 
            resources.ApplyResources(this.spellCheckerButton, "spellCheckerButton");
            this.errorProvider1.SetIconAlignment(this.spellCheckerButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("spellCheckerButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.spellCheckerButton, ((int)(resources.GetObject("spellCheckerButton.IconPadding"))));
            this.spellCheckerButton.Name = "spellCheckerButton";
            this.spellCheckerButton.Click += new System.EventHandler(this.spellCheckerButton_Click);
            // 
            // spellCheckerResultsGroupBox
            // 
            resources.ApplyResources(this.spellCheckerResultsGroupBox, "spellCheckerResultsGroupBox");
            this.spellCheckerResultsGroupBox.Controls.Add(this.resultsByDistanceGroupBox);
            this.spellCheckerResultsGroupBox.Controls.Add(this.RelatedTermLabel);
            this.spellCheckerResultsGroupBox.Controls.Add(this.relatedTermTextBox);
            this.spellCheckerResultsGroupBox.Controls.Add(this.OutputTextLabel);
            this.spellCheckerResultsGroupBox.Controls.Add(this.outPutTextBox);
            this.spellCheckerResultsGroupBox.Controls.Add(this.inputTextLabel);
            this.spellCheckerResultsGroupBox.Controls.Add(this.inputTextBox);
            this.errorProvider1.SetIconAlignment(this.spellCheckerResultsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("spellCheckerResultsGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.spellCheckerResultsGroupBox, ((int)(resources.GetObject("spellCheckerResultsGroupBox.IconPadding"))));
            this.spellCheckerResultsGroupBox.Name = "spellCheckerResultsGroupBox";
            this.spellCheckerResultsGroupBox.TabStop = false;
            // 
            // resultsByDistanceGroupBox
            // 
            resources.ApplyResources(this.resultsByDistanceGroupBox, "resultsByDistanceGroupBox");
            this.resultsByDistanceGroupBox.Controls.Add(this.resultsByDistanceTextBox);
            this.errorProvider1.SetIconAlignment(this.resultsByDistanceGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("resultsByDistanceGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.resultsByDistanceGroupBox, ((int)(resources.GetObject("resultsByDistanceGroupBox.IconPadding"))));
            this.resultsByDistanceGroupBox.Name = "resultsByDistanceGroupBox";
            this.resultsByDistanceGroupBox.TabStop = false;
            // 
            // resultsByDistanceTextBox
            // 
            resources.ApplyResources(this.resultsByDistanceTextBox, "resultsByDistanceTextBox");
            this.resultsByDistanceTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetIconAlignment(this.resultsByDistanceTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("resultsByDistanceTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.resultsByDistanceTextBox, ((int)(resources.GetObject("resultsByDistanceTextBox.IconPadding"))));
            this.resultsByDistanceTextBox.Name = "resultsByDistanceTextBox";
            this.resultsByDistanceTextBox.ReadOnly = true;
            // 
            // RelatedTermLabel
            // 
            resources.ApplyResources(this.RelatedTermLabel, "RelatedTermLabel");
            this.errorProvider1.SetIconAlignment(this.RelatedTermLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("RelatedTermLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.RelatedTermLabel, ((int)(resources.GetObject("RelatedTermLabel.IconPadding"))));
            this.RelatedTermLabel.Name = "RelatedTermLabel";
            // 
            // relatedTermTextBox
            // 
            resources.ApplyResources(this.relatedTermTextBox, "relatedTermTextBox");
            this.relatedTermTextBox.BackColor = System.Drawing.Color.LightYellow;
            this.errorProvider1.SetIconAlignment(this.relatedTermTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("relatedTermTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.relatedTermTextBox, ((int)(resources.GetObject("relatedTermTextBox.IconPadding"))));
            this.relatedTermTextBox.Name = "relatedTermTextBox";
            this.relatedTermTextBox.ReadOnly = true;
            // 
            // OutputTextLabel
            // 
            resources.ApplyResources(this.OutputTextLabel, "OutputTextLabel");
            this.errorProvider1.SetIconAlignment(this.OutputTextLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("OutputTextLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.OutputTextLabel, ((int)(resources.GetObject("OutputTextLabel.IconPadding"))));
            this.OutputTextLabel.Name = "OutputTextLabel";
            // 
            // outPutTextBox
            // 
            resources.ApplyResources(this.outPutTextBox, "outPutTextBox");
            this.outPutTextBox.BackColor = System.Drawing.Color.LightYellow;
            this.errorProvider1.SetIconAlignment(this.outPutTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outPutTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.outPutTextBox, ((int)(resources.GetObject("outPutTextBox.IconPadding"))));
            this.outPutTextBox.Name = "outPutTextBox";
            this.outPutTextBox.ReadOnly = true;
            // 
            // inputTextLabel
            // 
            resources.ApplyResources(this.inputTextLabel, "inputTextLabel");
            this.errorProvider1.SetIconAlignment(this.inputTextLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inputTextLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.inputTextLabel, ((int)(resources.GetObject("inputTextLabel.IconPadding"))));
            this.inputTextLabel.Name = "inputTextLabel";
            // 
            // inputTextBox
            // 
            resources.ApplyResources(this.inputTextBox, "inputTextBox");
            this.inputTextBox.BackColor = System.Drawing.Color.LightYellow;
            this.errorProvider1.SetIconAlignment(this.inputTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("inputTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.inputTextBox, ((int)(resources.GetObject("inputTextBox.IconPadding"))));
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.ReadOnly = true;
            // 
            // SpellCheckerUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spellCheckerResultsGroupBox);
            this.Controls.Add(this.spellCheckerGroupBox);
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "SpellCheckerUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.spellCheckerGroupBox.ResumeLayout(false);
            this.spellCheckerGroupBox.PerformLayout();
            this.spellCheckerResultsGroupBox.ResumeLayout(false);
            this.spellCheckerResultsGroupBox.PerformLayout();
            this.resultsByDistanceGroupBox.ResumeLayout(false);
            this.resultsByDistanceGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox spellCheckerGroupBox;
        private System.Windows.Forms.Button indexActiveConfigurationButton;
        private System.Windows.Forms.TextBox spellCheckerTextBox;
        private System.Windows.Forms.Button spellCheckerButton;
        private System.Windows.Forms.GroupBox spellCheckerResultsGroupBox;
        private System.Windows.Forms.GroupBox resultsByDistanceGroupBox;
        private System.Windows.Forms.TextBox resultsByDistanceTextBox;
        private System.Windows.Forms.Label RelatedTermLabel;
        private System.Windows.Forms.TextBox relatedTermTextBox;
        private System.Windows.Forms.Label OutputTextLabel;
        private System.Windows.Forms.TextBox outPutTextBox;
        private System.Windows.Forms.Label inputTextLabel;
        private System.Windows.Forms.TextBox inputTextBox;


    }
}
