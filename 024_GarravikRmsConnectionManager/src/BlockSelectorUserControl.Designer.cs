using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Garravik.RmsConnectionManager
{
	[DesignerGenerated()]
	public partial class BlockSelectorUserControl : UserControl
	{
		public BlockSelectorUserControl()
		{
			InitializeComponent();
		}

		// UserControl overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockSelectorUserControl));
            this.selectorGroupBox = new System.Windows.Forms.GroupBox();
            this.deleteBlockSelectionButton = new System.Windows.Forms.Button();
            this.searchBlockButton = new System.Windows.Forms.Button();
            this.selectedModuleTextBox = new System.Windows.Forms.TextBox();
            this.blockLabel = new System.Windows.Forms.Label();
            this.selectorGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectorGroupBox
            // 
            this.selectorGroupBox.Controls.Add(this.deleteBlockSelectionButton);
            this.selectorGroupBox.Controls.Add(this.searchBlockButton);
            this.selectorGroupBox.Controls.Add(this.selectedModuleTextBox);
            this.selectorGroupBox.Controls.Add(this.blockLabel);
            resources.ApplyResources(this.selectorGroupBox, "selectorGroupBox");
            this.selectorGroupBox.Name = "selectorGroupBox";
            this.selectorGroupBox.TabStop = false;
            // 
            // deleteBlockSelectionButton
            // 
            resources.ApplyResources(this.deleteBlockSelectionButton, "deleteBlockSelectionButton");
            this.deleteBlockSelectionButton.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.delete3;
            this.deleteBlockSelectionButton.Name = "deleteBlockSelectionButton";
            this.deleteBlockSelectionButton.UseVisualStyleBackColor = true;
            this.deleteBlockSelectionButton.Click += new System.EventHandler(this.deleteBlockSelectionButton_Click);
            // 
            // searchBlockButton
            // 
            resources.ApplyResources(this.searchBlockButton, "searchBlockButton");
            this.searchBlockButton.Image = global::Garravik.RmsConnectionManager.My.Resources.Resources.search_9_16;
            this.searchBlockButton.Name = "searchBlockButton";
            this.searchBlockButton.UseVisualStyleBackColor = true;
            this.searchBlockButton.Click += new System.EventHandler(this.searchBlockButton_Click);
            // 
            // selectedModuleTextBox
            // 
            resources.ApplyResources(this.selectedModuleTextBox, "selectedModuleTextBox");
            this.selectedModuleTextBox.Name = "selectedModuleTextBox";
            this.selectedModuleTextBox.ReadOnly = true;
            this.selectedModuleTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtQualityConnecionDB_MouseClick);
            // 
            // blockLabel
            // 
            resources.ApplyResources(this.blockLabel, "blockLabel");
            this.blockLabel.Name = "blockLabel";
            // 
            // BlockSelectorUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectorGroupBox);
            this.Name = "BlockSelectorUserControl";
            this.selectorGroupBox.ResumeLayout(false);
            this.selectorGroupBox.PerformLayout();
            this.ResumeLayout(false);
		}

		private System.Windows.Forms.TextBox selectedModuleTextBox
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		private System.Windows.Forms.Button deleteBlockSelectionButton
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		private System.Windows.Forms.Button searchBlockButton
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		private System.Windows.Forms.GroupBox selectorGroupBox
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		private System.Windows.Forms.Label blockLabel
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}
	}
}
