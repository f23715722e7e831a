namespace Cake.DomainReuser.Libraries
{
    partial class MyConfigurationAsLibraryUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public string Uri { get { return this.uriTextBox.Text; } set { this.uriTextBox.Text = value; } }

        public string Description { get { return this.descriptionTextBox.Text; } set { this.descriptionTextBox.Text = value; } }

        public string History { set { this.historyTextBox.Text = value; } }

        public double Version { get { return (double)this.versionNumericUpDown.Value; } set { this.versionNumericUpDown.Value = (decimal)value; } }

        public Cake.Engine.Enums.LibType Type
        {
            get
            {
                Cake.Engine.Enums.LibType result = default(Cake.Engine.Enums.LibType);
                 if (this.typeComboBox.SelectedValue != null)
                 {
                     result = (Cake.Engine.Enums.LibType)this.typeComboBox.SelectedValue;
                 }

                return result;
            }
            set { this.typeComboBox.SelectedValue = value; }
        }

        public int? RelatedBaseline
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyConfigurationAsLibraryUserControl));
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.historyTextBox = new System.Windows.Forms.TextBox();
            this.historicLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.versionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.uriTextBox = new System.Windows.Forms.TextBox();
            this.versionLabel = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.uriLabel = new System.Windows.Forms.Label();
            this.explanationLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.mainGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // mainGroupBox
            // 
            resources.ApplyResources(this.mainGroupBox, "mainGroupBox");
            this.mainGroupBox.Controls.Add(this.historyTextBox);
            this.mainGroupBox.Controls.Add(this.historicLabel);
            this.mainGroupBox.Controls.Add(this.descriptionTextBox);
            this.mainGroupBox.Controls.Add(this.descriptionLabel);
            this.mainGroupBox.Controls.Add(this.typeComboBox);
            this.mainGroupBox.Controls.Add(this.versionNumericUpDown);
            this.mainGroupBox.Controls.Add(this.uriTextBox);
            this.mainGroupBox.Controls.Add(this.versionLabel);
            this.mainGroupBox.Controls.Add(this.typeLabel);
            this.mainGroupBox.Controls.Add(this.uriLabel);
            this.mainGroupBox.Controls.Add(this.explanationLabel);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.TabStop = false;
            // 
            // historyTextBox
            // 
            resources.ApplyResources(this.historyTextBox, "historyTextBox");
            this.historyTextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.historyTextBox.Name = "historyTextBox";
            this.historyTextBox.ReadOnly = true;
            // 
            // historicLabel
            // 
            resources.ApplyResources(this.historicLabel, "historicLabel");
            this.historicLabel.Name = "historicLabel";
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // typeComboBox
            // 
            this.typeComboBox.DisplayMember = "Name";
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.ValueMember = "Id";
            // 
            // versionNumericUpDown
            // 
            this.versionNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.versionNumericUpDown, "versionNumericUpDown");
            this.versionNumericUpDown.Name = "versionNumericUpDown";
            // 
            // uriTextBox
            // 
            resources.ApplyResources(this.uriTextBox, "uriTextBox");
            this.uriTextBox.Name = "uriTextBox";
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.Name = "versionLabel";
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.Name = "typeLabel";
            // 
            // uriLabel
            // 
            resources.ApplyResources(this.uriLabel, "uriLabel");
            this.uriLabel.Name = "uriLabel";
            // 
            // explanationLabel
            // 
            resources.ApplyResources(this.explanationLabel, "explanationLabel");
            this.explanationLabel.Name = "explanationLabel";
            // 
            // MyConfigurationAsLibraryUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainGroupBox);
            this.Name = "MyConfigurationAsLibraryUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.mainGroupBox.ResumeLayout(false);
            this.mainGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox mainGroupBox;
        private System.Windows.Forms.Label explanationLabel;
        private System.Windows.Forms.Label uriLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.TextBox uriTextBox;
        private System.Windows.Forms.NumericUpDown versionNumericUpDown;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.TextBox historyTextBox;
        private System.Windows.Forms.Label historicLabel;

    }
}
