/*
 * A modal Windows Forms dialog that shows the URI, type name and version of a LibDef in read-only
 * boxes and collects free-text comments. Init runs the base initialisation and then fills the
 * read-only fields. The close button sets DialogResult to OK, which closes the modal dialog. The
 * caller then reads the trimmed Comments.
 */
using System.Windows.Forms;
using KnowledgeManager.PL.Base;
using Cake.Engine;

namespace Cake.DomainReuser.Libraries
{
    public class LibraryCommentsForm : KnowledgeManagerBaseForm
    {
        /// <summary>
        /// These three properties are write-only and only push text into the read-only boxes.
        /// </summary>
        private string LibName { set { nameTextBox.Text = value; } }
        private string LibType { set { typeTextBox.Text = value; } }
        private string LibVersion { set { versionTextBox.Text = value; } }

        #region private fields
        LibDef _libraryToImport;
        #endregion private fields

        private System.ComponentModel.IContainer components = null;
        private GroupBox mainGroupBox;
        private TextBox commentsTextBox;
        private Button closeButton;
        private GroupBox readOnlyGroupBox;
        private Label nameLabel;
        private Label typeLabel;
        private Label versionLabel;
        private TextBox nameTextBox;
        private TextBox typeTextBox;
        private TextBox versionTextBox;

        /// <summary>
        /// The text is trimmed, so comments made only of spaces come back as an empty string.
        /// </summary>
        internal string Comments { get { return commentsTextBox.Text.Trim(); } }

        public LibraryCommentsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are filled only when base Init succeeds; a null libraryToImport leaves them
        /// blank.
        /// </summary>
        public bool Init(BLL.DataStore dataStore, LibDef libraryToImport)
        {
            bool initOk = base.Init(dataStore);
            if (initOk)
            {
                _libraryToImport = libraryToImport;
                LoadData();
            }
            return initOk;
        }

        private void LoadData()
        {
            if (_libraryToImport != null)
            {
                // The name box shows the library's URI.
                LibName = _libraryToImport.Uri;
                LibType = _libraryToImport.Type.GetLibTypeName();
                LibVersion = _libraryToImport.Version.ToString();
            }
        }

        private void Accept()
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return OK.
            DialogResult = DialogResult.OK;
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            Accept();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryCommentsForm));
            this.mainGroupBox = new GroupBox();
            this.commentsTextBox = new TextBox();
            this.closeButton = new Button();
            this.readOnlyGroupBox = new GroupBox();
            this.versionTextBox = new TextBox();
            this.typeTextBox = new TextBox();
            this.nameTextBox = new TextBox();
            this.versionLabel = new Label();
            this.typeLabel = new Label();
            this.nameLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.mainGroupBox.SuspendLayout();
            this.readOnlyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainGroupBox
            // 
            resources.ApplyResources(this.mainGroupBox, "mainGroupBox");
            this.mainGroupBox.Controls.Add(this.commentsTextBox);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.TabStop = false;
            // 
            // commentsTextBox
            // 
            resources.ApplyResources(this.commentsTextBox, "commentsTextBox");
            this.commentsTextBox.Name = "commentsTextBox";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // readOnlyGroupBox
            // 
            resources.ApplyResources(this.readOnlyGroupBox, "readOnlyGroupBox");
            this.readOnlyGroupBox.Controls.Add(this.versionTextBox);
            this.readOnlyGroupBox.Controls.Add(this.typeTextBox);
            this.readOnlyGroupBox.Controls.Add(this.nameTextBox);
            this.readOnlyGroupBox.Controls.Add(this.versionLabel);
            this.readOnlyGroupBox.Controls.Add(this.typeLabel);
            this.readOnlyGroupBox.Controls.Add(this.nameLabel);
            this.readOnlyGroupBox.Name = "readOnlyGroupBox";
            this.readOnlyGroupBox.TabStop = false;
            // 
            // versionTextBox
            // 
            this.versionTextBox.BackColor = Properties.Settings.Default.SelectElementTextboxBackColor;
            resources.ApplyResources(this.versionTextBox, "versionTextBox");
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.ReadOnly = true;
            // 
            // typeTextBox
            // 
            this.typeTextBox.BackColor = Properties.Settings.Default.SelectElementTextboxBackColor;
            resources.ApplyResources(this.typeTextBox, "typeTextBox");
            this.typeTextBox.Name = "typeTextBox";
            this.typeTextBox.ReadOnly = true;
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.BackColor = Properties.Settings.Default.SelectElementTextboxBackColor;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.ReadOnly = true;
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
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // LibraryCommentsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.readOnlyGroupBox);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.mainGroupBox);
            this.Name = "LibraryCommentsForm";
            this.Controls.SetChildIndex(this.mainGroupBox, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.readOnlyGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.mainGroupBox.ResumeLayout(false);
            this.mainGroupBox.PerformLayout();
            this.readOnlyGroupBox.ResumeLayout(false);
            this.readOnlyGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
