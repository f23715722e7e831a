namespace Cake.DomainReuser.Libraries
{
    partial class MyConfigurationAsLibraryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public string Description
        {
            get
            {
                return this.myConfigurationAsLibraryUserControl1.Description;
            }
        }

        public Cake.Engine.Enums.LibType LibType
        {
            get
            {
                return this.myConfigurationAsLibraryUserControl1.Type;
            }
        }

        public string Uri
        {
            get
            {
                return this.myConfigurationAsLibraryUserControl1.Uri;
            }
        }

        public  double Version
        {
            get
            {
                return this.myConfigurationAsLibraryUserControl1.Version;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyConfigurationAsLibraryForm));
            this.myConfigurationAsLibraryUserControl1 = new Cake.DomainReuser.Libraries.MyConfigurationAsLibraryUserControl();
            this.okButton = new System.Windows.Forms.Button();
            this.theCancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // myConfigurationAsLibraryUserControl1
            // 
            resources.ApplyResources(this.myConfigurationAsLibraryUserControl1, "myConfigurationAsLibraryUserControl1");
            this.myConfigurationAsLibraryUserControl1.Name = "myConfigurationAsLibraryUserControl1";
            this.myConfigurationAsLibraryUserControl1.Type = default(Cake.Engine.Enums.LibType);
            this.myConfigurationAsLibraryUserControl1.Uri = "";
            this.myConfigurationAsLibraryUserControl1.Version = 0;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // theCancelButton
            // 
            resources.ApplyResources(this.theCancelButton, "theCancelButton");
            this.theCancelButton.Name = "theCancelButton";
            this.theCancelButton.UseVisualStyleBackColor = true;
            this.theCancelButton.Click += new System.EventHandler(this.theCancelButton_Click);
            // 
            // MyConfigurationAsLibraryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theCancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.myConfigurationAsLibraryUserControl1);
            this.Name = "MyConfigurationAsLibraryForm";
            this.Controls.SetChildIndex(this.myConfigurationAsLibraryUserControl1, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.theCancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MyConfigurationAsLibraryUserControl myConfigurationAsLibraryUserControl1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button theCancelButton;
    }
}
