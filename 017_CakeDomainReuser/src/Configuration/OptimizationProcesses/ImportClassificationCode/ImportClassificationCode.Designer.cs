using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cake.DomainReuser.DocViewer;
using Cake.DomainReuser.Properties;


namespace Cake.DomainReuser.Configuration.OptimizationProcesses.ImportClassificationCode
{
	partial class ImportClassificationCode
	{
		private IContainer components = null;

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
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportClassificationCode));
		    this.importButton = new System.Windows.Forms.Button();
		    this.ImportCodeOpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		    this.clearButton = new System.Windows.Forms.Button();
		    ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
		    this.SuspendLayout();
		    resources.ApplyResources(this.saveButton, "saveButton");
		    this.errorProvider1.SetError(this.saveButton, resources.GetString("saveButton.Error"));
		    this.errorProvider1.SetIconAlignment(this.saveButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("saveButton.IconAlignment"))));
		    this.errorProvider1.SetIconPadding(this.saveButton, ((int)(resources.GetObject("saveButton.IconPadding"))));
		    this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
		    resources.ApplyResources(this.cancelButton, "cancelButton");
		    this.errorProvider1.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
		    this.errorProvider1.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
		    this.errorProvider1.SetIconPadding(this.cancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
		    this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
		    resources.ApplyResources(this.errorProvider1, "errorProvider1");
		    // 
		    // importButton
		    // 
		    resources.ApplyResources(this.importButton, "importButton");
		    this.errorProvider1.SetError(this.importButton, resources.GetString("importButton.Error"));
		    this.errorProvider1.SetIconAlignment(this.importButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("importButton.IconAlignment"))));
		    this.errorProvider1.SetIconPadding(this.importButton, ((int)(resources.GetObject("importButton.IconPadding"))));
		    this.importButton.Name = "importButton";
		    this.toolTip1.SetToolTip(this.importButton, resources.GetString("importButton.ToolTip"));
		    this.importButton.UseVisualStyleBackColor = true;
		    this.importButton.Click += new System.EventHandler(this.importButton_Click);
		    // 
		    // ImportCodeOpenFileDialog1
		    // 
		    this.ImportCodeOpenFileDialog1.FileName = "openFileDialog1";
		    resources.ApplyResources(this.ImportCodeOpenFileDialog1, "ImportCodeOpenFileDialog1");
		    // 
		    // clearButton
		    // 
		    resources.ApplyResources(this.clearButton, "clearButton");
		    this.errorProvider1.SetError(this.clearButton, resources.GetString("clearButton.Error"));
		    this.errorProvider1.SetIconAlignment(this.clearButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clearButton.IconAlignment"))));
		    this.errorProvider1.SetIconPadding(this.clearButton, ((int)(resources.GetObject("clearButton.IconPadding"))));
		    this.clearButton.Name = "clearButton";
		    this.toolTip1.SetToolTip(this.clearButton, resources.GetString("clearButton.ToolTip"));
		    this.clearButton.UseVisualStyleBackColor = true;
		    this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
		    // 
		    // ImportClassificationCode
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.clearButton);
		    this.Controls.Add(this.importButton);
		    this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
		    this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
		    this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
		    this.Name = "ImportClassificationCode";
		    this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
		    this.Controls.SetChildIndex(this.saveButton, 0);
		    this.Controls.SetChildIndex(this.cancelButton, 0);
		    this.Controls.SetChildIndex(this.importButton, 0);
		    this.Controls.SetChildIndex(this.clearButton, 0);
		    ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();
		}

	    private Button importButton;
	    private OpenFileDialog ImportCodeOpenFileDialog1;
	    private static Char CatIdImportSeparator = '$';
		private static Char[] CatIdImportSeparators = new char[1] { CatIdImportSeparator };
	    private Button clearButton;
	}
}
