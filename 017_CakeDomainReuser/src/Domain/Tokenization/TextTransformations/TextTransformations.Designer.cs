namespace Cake.DomainReuser.Domain.Tokenization.TextTransformations {
	partial class TextTransformations {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextTransformations));
			this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
			this.ElementHostDataGrid = new TokenizationRulesDatagrid();
			this.abcsFiltersGroupBox = new System.Windows.Forms.GroupBox();
			this.descriptionTextBox = new System.Windows.Forms.TextBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.orderEqualsCheckBox = new System.Windows.Forms.CheckBox();
			this.orderEqualsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.idLowerThanCheckBox = new System.Windows.Forms.CheckBox();
			this.idLowerNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.idGreaterThanCheckBox = new System.Windows.Forms.CheckBox();
			this.idGreaterNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.multiplierCheckBox = new System.Windows.Forms.CheckBox();
			this.numberCheckBox = new System.Windows.Forms.CheckBox();
			this.numberUpDown = new System.Windows.Forms.NumericUpDown();
			this.idEqualsCheckBox = new System.Windows.Forms.CheckBox();
			this.enabledCheckBox = new System.Windows.Forms.CheckBox();
			this.runIterativelyCheckBox = new System.Windows.Forms.CheckBox();
			this.regularExpressionReplacementTextBox = new System.Windows.Forms.TextBox();
			this.selectSemanticButton = new System.Windows.Forms.Button();
			this.cancelSemanticButton = new System.Windows.Forms.Button();
			this.semanticTextBox = new System.Windows.Forms.TextBox();
			this.selectTermTagButton = new System.Windows.Forms.Button();
			this.cancelTermTagButton = new System.Windows.Forms.Button();
			this.termTagTextBox = new System.Windows.Forms.TextBox();
			this.semanticLabel = new System.Windows.Forms.Label();
			this.termTagLabel = new System.Windows.Forms.Label();
			this.regularExpressionTextBox = new System.Windows.Forms.TextBox();
			this.orderLowerThanCheckBox = new System.Windows.Forms.CheckBox();
			this.orderLowerThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.orderGreaterThanCheckBox = new System.Windows.Forms.CheckBox();
			this.orderGreaterThanNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.orderLabel = new System.Windows.Forms.Label();
			this.replacementTextBox = new System.Windows.Forms.TextBox();
			this.replacementLabel = new System.Windows.Forms.Label();
			this.toReplaceTextBox = new System.Windows.Forms.TextBox();
			this.SearchButton = new System.Windows.Forms.Button();
			this.toBeReplacedLabel = new System.Windows.Forms.Label();
			this.typeComboBox = new System.Windows.Forms.ComboBox();
			this.typeLabel = new System.Windows.Forms.Label();
			this.idEqualsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.numberWrittenLetterLabel = new System.Windows.Forms.Label();
			this.regularExpressionReplacementLabel = new System.Windows.Forms.Label();
			this.regularExpressionLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.abcsFiltersGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.orderEqualsNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.idLowerNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.idGreaterNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numberUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.orderLowerThanNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.orderGreaterThanNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.idEqualsNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// ElementHost
			// 
			resources.ApplyResources(this.ElementHost, "ElementHost");
			this.ElementHost.Name = "ElementHost";
			this.ElementHost.Child = this.ElementHostDataGrid;
			// 
			// abcsFiltersGroupBox
			// 
			resources.ApplyResources(this.abcsFiltersGroupBox, "abcsFiltersGroupBox");
			this.abcsFiltersGroupBox.Controls.Add(this.descriptionTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.descriptionLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.orderEqualsCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.orderEqualsNumericUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.label1);
			this.abcsFiltersGroupBox.Controls.Add(this.idLowerThanCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.idLowerNumericUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.idGreaterThanCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.idGreaterNumericUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.multiplierCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.numberCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.numberUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.idEqualsCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.enabledCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.runIterativelyCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.regularExpressionReplacementTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.selectSemanticButton);
			this.abcsFiltersGroupBox.Controls.Add(this.cancelSemanticButton);
			this.abcsFiltersGroupBox.Controls.Add(this.semanticTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.selectTermTagButton);
			this.abcsFiltersGroupBox.Controls.Add(this.cancelTermTagButton);
			this.abcsFiltersGroupBox.Controls.Add(this.termTagTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.semanticLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.termTagLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.regularExpressionTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.orderLowerThanCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.orderLowerThanNumericUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.orderGreaterThanCheckBox);
			this.abcsFiltersGroupBox.Controls.Add(this.orderGreaterThanNumericUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.orderLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.replacementTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.replacementLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.toReplaceTextBox);
			this.abcsFiltersGroupBox.Controls.Add(this.SearchButton);
			this.abcsFiltersGroupBox.Controls.Add(this.toBeReplacedLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.typeComboBox);
			this.abcsFiltersGroupBox.Controls.Add(this.typeLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.idEqualsNumericUpDown);
			this.abcsFiltersGroupBox.Controls.Add(this.numberWrittenLetterLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.regularExpressionReplacementLabel);
			this.abcsFiltersGroupBox.Controls.Add(this.regularExpressionLabel);
			this.abcsFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.abcsFiltersGroupBox.Name = "abcsFiltersGroupBox";
			this.abcsFiltersGroupBox.TabStop = false;
			// 
			// descriptionTextBox
			// 
			resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
			this.descriptionTextBox.BackColor = System.Drawing.Color.White;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.descriptionTextBox_KeyPress);
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.descriptionLabel.Name = "descriptionLabel";
			// 
			// orderEqualsCheckBox
			// 
			resources.ApplyResources(this.orderEqualsCheckBox, "orderEqualsCheckBox");
			this.orderEqualsCheckBox.Name = "orderEqualsCheckBox";
			this.orderEqualsCheckBox.UseVisualStyleBackColor = true;
			this.orderEqualsCheckBox.CheckedChanged += new System.EventHandler(this.orderEqualsCheckBox_CheckedChanged);
			// 
			// orderEqualsNumericUpDown
			// 
			resources.ApplyResources(this.orderEqualsNumericUpDown, "orderEqualsNumericUpDown");
			this.orderEqualsNumericUpDown.Maximum = new decimal(new int[] {
			-1304428544,
			434162106,
			542,
			0});
			this.orderEqualsNumericUpDown.Name = "orderEqualsNumericUpDown";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Name = "label1";
			// 
			// idLowerThanCheckBox
			// 
			resources.ApplyResources(this.idLowerThanCheckBox, "idLowerThanCheckBox");
			this.idLowerThanCheckBox.Name = "idLowerThanCheckBox";
			this.idLowerThanCheckBox.UseVisualStyleBackColor = true;
			this.idLowerThanCheckBox.CheckedChanged += new System.EventHandler(this.idLowerThanCheckBox_CheckedChanged);
			// 
			// idLowerNumericUpDown
			// 
			resources.ApplyResources(this.idLowerNumericUpDown, "idLowerNumericUpDown");
			this.idLowerNumericUpDown.Maximum = new decimal(new int[] {
			-1304428544,
			434162106,
			542,
			0});
			this.idLowerNumericUpDown.Name = "idLowerNumericUpDown";
			// 
			// idGreaterThanCheckBox
			// 
			resources.ApplyResources(this.idGreaterThanCheckBox, "idGreaterThanCheckBox");
			this.idGreaterThanCheckBox.Name = "idGreaterThanCheckBox";
			this.idGreaterThanCheckBox.UseVisualStyleBackColor = true;
			this.idGreaterThanCheckBox.CheckedChanged += new System.EventHandler(this.idGreaterThanCheckBox_CheckedChanged);
			// 
			// idGreaterNumericUpDown
			// 
			resources.ApplyResources(this.idGreaterNumericUpDown, "idGreaterNumericUpDown");
			this.idGreaterNumericUpDown.Maximum = new decimal(new int[] {
			-1304428544,
			434162106,
			542,
			0});
			this.idGreaterNumericUpDown.Name = "idGreaterNumericUpDown";
			// 
			// multiplierCheckBox
			// 
			resources.ApplyResources(this.multiplierCheckBox, "multiplierCheckBox");
			this.multiplierCheckBox.Checked = true;
			this.multiplierCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.multiplierCheckBox.Name = "multiplierCheckBox";
			this.multiplierCheckBox.ThreeState = true;
			this.multiplierCheckBox.UseVisualStyleBackColor = true;
			// 
			// numberCheckBox
			// 
			resources.ApplyResources(this.numberCheckBox, "numberCheckBox");
			this.numberCheckBox.Name = "numberCheckBox";
			this.numberCheckBox.UseVisualStyleBackColor = true;
			this.numberCheckBox.CheckedChanged += new System.EventHandler(this.numberCheckBox_CheckedChanged);
			// 
			// numberUpDown
			// 
			resources.ApplyResources(this.numberUpDown, "numberUpDown");
			this.errorProvider1.SetIconPadding(this.numberUpDown, ((int)(resources.GetObject("numberUpDown.IconPadding"))));
			this.numberUpDown.Name = "numberUpDown";
			// 
			// idEqualsCheckBox
			// 
			resources.ApplyResources(this.idEqualsCheckBox, "idEqualsCheckBox");
			this.idEqualsCheckBox.Name = "idEqualsCheckBox";
			this.idEqualsCheckBox.UseVisualStyleBackColor = true;
			this.idEqualsCheckBox.CheckedChanged += new System.EventHandler(this.identificatorCheckBox_CheckedChanged);
			// 
			// enabledCheckBox
			// 
			resources.ApplyResources(this.enabledCheckBox, "enabledCheckBox");
			this.enabledCheckBox.Checked = true;
			this.enabledCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.enabledCheckBox.Name = "enabledCheckBox";
			this.enabledCheckBox.ThreeState = true;
			this.enabledCheckBox.UseVisualStyleBackColor = true;
			// 
			// runIterativelyCheckBox
			// 
			resources.ApplyResources(this.runIterativelyCheckBox, "runIterativelyCheckBox");
			this.runIterativelyCheckBox.Checked = true;
			this.runIterativelyCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.runIterativelyCheckBox.Name = "runIterativelyCheckBox";
			this.runIterativelyCheckBox.ThreeState = true;
			this.runIterativelyCheckBox.UseVisualStyleBackColor = true;
			// 
			// regularExpressionReplacementTextBox
			// 
			resources.ApplyResources(this.regularExpressionReplacementTextBox, "regularExpressionReplacementTextBox");
			this.regularExpressionReplacementTextBox.BackColor = System.Drawing.Color.White;
			this.regularExpressionReplacementTextBox.Name = "regularExpressionReplacementTextBox";
			this.regularExpressionReplacementTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.regularExpressionReplacementTextBox_KeyPress);
			// 
			// selectSemanticButton
			// 
			resources.ApplyResources(this.selectSemanticButton, "selectSemanticButton");
			this.selectSemanticButton.Name = "selectSemanticButton";
			this.selectSemanticButton.UseVisualStyleBackColor = true;
			this.selectSemanticButton.Click += new System.EventHandler(this.selectedSemanticButton_Click);
			// 
			// cancelSemanticButton
			// 
			resources.ApplyResources(this.cancelSemanticButton, "cancelSemanticButton");
			this.cancelSemanticButton.Name = "cancelSemanticButton";
			this.cancelSemanticButton.UseVisualStyleBackColor = true;
			this.cancelSemanticButton.Click += new System.EventHandler(this.cancelselectedSemanticButton_Click);
			// 
			// semanticTextBox
			// 
			resources.ApplyResources(this.semanticTextBox, "semanticTextBox");
			this.semanticTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
			this.errorProvider1.SetIconPadding(this.semanticTextBox, ((int)(resources.GetObject("semanticTextBox.IconPadding"))));
			this.semanticTextBox.Name = "semanticTextBox";
			this.semanticTextBox.ReadOnly = true;
			this.semanticTextBox.Click += new System.EventHandler(this.selectedSemanticTextBox_Click);
			this.semanticTextBox.Enter += new System.EventHandler(this.selectedSemanticTextBox_Enter);
			// 
			// selectTermTagButton
			// 
			resources.ApplyResources(this.selectTermTagButton, "selectTermTagButton");
			this.selectTermTagButton.Name = "selectTermTagButton";
			this.selectTermTagButton.UseVisualStyleBackColor = true;
			this.selectTermTagButton.Click += new System.EventHandler(this.selectTermTagButton_Click);
			// 
			// cancelTermTagButton
			// 
			resources.ApplyResources(this.cancelTermTagButton, "cancelTermTagButton");
			this.cancelTermTagButton.Name = "cancelTermTagButton";
			this.cancelTermTagButton.UseVisualStyleBackColor = true;
			this.cancelTermTagButton.Click += new System.EventHandler(this.cancelTermTagButton_Click);
			// 
			// termTagTextBox
			// 
			this.termTagTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
			this.errorProvider1.SetIconPadding(this.termTagTextBox, ((int)(resources.GetObject("termTagTextBox.IconPadding"))));
			resources.ApplyResources(this.termTagTextBox, "termTagTextBox");
			this.termTagTextBox.Name = "termTagTextBox";
			this.termTagTextBox.ReadOnly = true;
			this.termTagTextBox.Click += new System.EventHandler(this.termTagTextBox_Click);
			this.termTagTextBox.Enter += new System.EventHandler(this.termTagTextBox_Enter);
			// 
			// semanticLabel
			// 
			resources.ApplyResources(this.semanticLabel, "semanticLabel");
			this.semanticLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.semanticLabel.Name = "semanticLabel";
			// 
			// termTagLabel
			// 
			resources.ApplyResources(this.termTagLabel, "termTagLabel");
			this.termTagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.termTagLabel.Name = "termTagLabel";
			// 
			// regularExpressionTextBox
			// 
			resources.ApplyResources(this.regularExpressionTextBox, "regularExpressionTextBox");
			this.regularExpressionTextBox.BackColor = System.Drawing.Color.White;
			this.regularExpressionTextBox.Name = "regularExpressionTextBox";
			this.regularExpressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.regularExpressionTextBox_KeyPress);
			// 
			// orderLowerThanCheckBox
			// 
			resources.ApplyResources(this.orderLowerThanCheckBox, "orderLowerThanCheckBox");
			this.orderLowerThanCheckBox.Name = "orderLowerThanCheckBox";
			this.orderLowerThanCheckBox.UseVisualStyleBackColor = true;
			this.orderLowerThanCheckBox.CheckedChanged += new System.EventHandler(this.lowerThanCheckBox_CheckedChanged);
			// 
			// orderLowerThanNumericUpDown
			// 
			resources.ApplyResources(this.orderLowerThanNumericUpDown, "orderLowerThanNumericUpDown");
			this.orderLowerThanNumericUpDown.Maximum = new decimal(new int[] {
			-1304428544,
			434162106,
			542,
			0});
			this.orderLowerThanNumericUpDown.Name = "orderLowerThanNumericUpDown";
			// 
			// orderGreaterThanCheckBox
			// 
			resources.ApplyResources(this.orderGreaterThanCheckBox, "orderGreaterThanCheckBox");
			this.orderGreaterThanCheckBox.Name = "orderGreaterThanCheckBox";
			this.orderGreaterThanCheckBox.UseVisualStyleBackColor = true;
			this.orderGreaterThanCheckBox.CheckedChanged += new System.EventHandler(this.greaterThanCheckBox_CheckedChanged);
			// 
			// orderGreaterThanNumericUpDown
			// 
			resources.ApplyResources(this.orderGreaterThanNumericUpDown, "orderGreaterThanNumericUpDown");
			this.orderGreaterThanNumericUpDown.Maximum = new decimal(new int[] {
			-1304428544,
			434162106,
			542,
			0});
			this.orderGreaterThanNumericUpDown.Name = "orderGreaterThanNumericUpDown";
			// 
			// orderLabel
			// 
			resources.ApplyResources(this.orderLabel, "orderLabel");
			this.orderLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.orderLabel.Name = "orderLabel";
			// 
			// replacementTextBox
			// 
			resources.ApplyResources(this.replacementTextBox, "replacementTextBox");
			this.replacementTextBox.BackColor = System.Drawing.Color.White;
			this.replacementTextBox.Name = "replacementTextBox";
			this.replacementTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.replacementTextBox_KeyPress);
			// 
			// replacementLabel
			// 
			resources.ApplyResources(this.replacementLabel, "replacementLabel");
			this.replacementLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.replacementLabel.Name = "replacementLabel";
			// 
			// toReplaceTextBox
			// 
			this.toReplaceTextBox.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.toReplaceTextBox, "toReplaceTextBox");
			this.toReplaceTextBox.Name = "toReplaceTextBox";
			this.toReplaceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toReplaceTextBox_KeyPress);
			// 
			// SearchButton
			// 
			resources.ApplyResources(this.SearchButton, "SearchButton");
			this.SearchButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
			this.SearchButton.Name = "SearchButton";
			this.SearchButton.UseVisualStyleBackColor = true;
			this.SearchButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SearchButton_MouseClick);
			// 
			// toBeReplacedLabel
			// 
			resources.ApplyResources(this.toBeReplacedLabel, "toBeReplacedLabel");
			this.toBeReplacedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.toBeReplacedLabel.Name = "toBeReplacedLabel";
			// 
			// typeComboBox
			// 
			resources.ApplyResources(this.typeComboBox, "typeComboBox");
			this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typeComboBox.FormattingEnabled = true;
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
			// 
			// typeLabel
			// 
			resources.ApplyResources(this.typeLabel, "typeLabel");
			this.typeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.typeLabel.Name = "typeLabel";
			// 
			// idEqualsNumericUpDown
			// 
			resources.ApplyResources(this.idEqualsNumericUpDown, "idEqualsNumericUpDown");
			this.idEqualsNumericUpDown.Maximum = new decimal(new int[] {
			-1304428544,
			434162106,
			542,
			0});
			this.idEqualsNumericUpDown.Name = "idEqualsNumericUpDown";
			// 
			// numberWrittenLetterLabel
			// 
			resources.ApplyResources(this.numberWrittenLetterLabel, "numberWrittenLetterLabel");
			this.numberWrittenLetterLabel.Name = "numberWrittenLetterLabel";
			// 
			// regularExpressionReplacementLabel
			// 
			resources.ApplyResources(this.regularExpressionReplacementLabel, "regularExpressionReplacementLabel");
			this.regularExpressionReplacementLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.regularExpressionReplacementLabel.Name = "regularExpressionReplacementLabel";
			// 
			// regularExpressionLabel
			// 
			resources.ApplyResources(this.regularExpressionLabel, "regularExpressionLabel");
			this.regularExpressionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.regularExpressionLabel.Name = "regularExpressionLabel";
			// 
			// TextTransformations
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ElementHost);
			this.Controls.Add(this.abcsFiltersGroupBox);
			this.MinimumSize = new System.Drawing.Size(565, 355);
			this.Name = "TextTransformations";
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.abcsFiltersGroupBox.ResumeLayout(false);
			this.abcsFiltersGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.orderEqualsNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.idLowerNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.idGreaterNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numberUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.orderLowerThanNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.orderGreaterThanNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.idEqualsNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox abcsFiltersGroupBox;
		private System.Windows.Forms.TextBox replacementTextBox;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.Label replacementLabel;
		private System.Windows.Forms.Button SearchButton;
		private System.Windows.Forms.ComboBox typeComboBox;
		private System.Windows.Forms.NumericUpDown orderLowerThanNumericUpDown;
		private System.Windows.Forms.CheckBox orderGreaterThanCheckBox;
		private System.Windows.Forms.NumericUpDown orderGreaterThanNumericUpDown;
		private System.Windows.Forms.Label orderLabel;
		private System.Windows.Forms.TextBox regularExpressionTextBox;
		private System.Windows.Forms.Label regularExpressionLabel;
		private System.Windows.Forms.CheckBox orderLowerThanCheckBox;
		private System.Windows.Forms.CheckBox enabledCheckBox;
		private System.Windows.Forms.CheckBox runIterativelyCheckBox;
		private System.Windows.Forms.TextBox regularExpressionReplacementTextBox;
		private System.Windows.Forms.Label regularExpressionReplacementLabel;
		private System.Windows.Forms.Button selectSemanticButton;
		private System.Windows.Forms.Button cancelSemanticButton;
		protected internal System.Windows.Forms.TextBox semanticTextBox;
		private System.Windows.Forms.Button selectTermTagButton;
		private System.Windows.Forms.Button cancelTermTagButton;
		protected internal System.Windows.Forms.TextBox termTagTextBox;
		private System.Windows.Forms.Label semanticLabel;
		private System.Windows.Forms.Label termTagLabel;
		private System.Windows.Forms.CheckBox idEqualsCheckBox;
		private System.Windows.Forms.NumericUpDown idEqualsNumericUpDown;
		private System.Windows.Forms.Label numberWrittenLetterLabel;
		private System.Windows.Forms.NumericUpDown numberUpDown;
		private System.Windows.Forms.CheckBox numberCheckBox;
		private System.Windows.Forms.CheckBox multiplierCheckBox;
		private System.Windows.Forms.Integration.ElementHost ElementHost;
		private TokenizationRulesDatagrid ElementHostDataGrid;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox idLowerThanCheckBox;
		private System.Windows.Forms.NumericUpDown idLowerNumericUpDown;
		private System.Windows.Forms.CheckBox idGreaterThanCheckBox;
		private System.Windows.Forms.NumericUpDown idGreaterNumericUpDown;
		private System.Windows.Forms.TextBox descriptionTextBox;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.CheckBox orderEqualsCheckBox;
		private System.Windows.Forms.NumericUpDown orderEqualsNumericUpDown;
		private System.Windows.Forms.TextBox toReplaceTextBox;
		private System.Windows.Forms.Label toBeReplacedLabel;
	}
}
