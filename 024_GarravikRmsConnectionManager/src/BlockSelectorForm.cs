/*
 * Dialog that wraps a BlockSelectorUserControl so the user can pick a block from a project.
 * Callers must call Init with a project before showing the form, then read SelectedBlock once it
 * returns OK. The OK button reports success only when the control has a selection; otherwise it
 * shows a warning and keeps the dialog open. Enter and Escape reach the same handlers through
 * AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Cake.Utilities;
using Quarinor.Face;
using Quarinor.Face.Enums;
using Garravik.RmsConnectionManager.My.Resources;

namespace Garravik.RmsConnectionManager
{
	# pragma warning disable IDE1006
	# pragma warning disable IDE0017

	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class BlockSelectorForm : System.Windows.Forms.Form
	{
		public BlockSelectorForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
		{
			// The finally block ensures the base Form disposes its handle even if disposing the
			// components fails.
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

        #region  Code généré par le Concepteur Windows Form 
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockSelectorForm));
            this.quitButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.blockSelectorUserControl = new Garravik.RmsConnectionManager.BlockSelectorUserControl();
            this.SuspendLayout();
            // 
            // quitButton
            // 
            resources.ApplyResources(this.quitButton, "quitButton");
            this.quitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.quitButton.Name = "quitButton";
            this.quitButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // blockSelectorUserControl
            // 
            resources.ApplyResources(this.blockSelectorUserControl, "blockSelectorUserControl");
            this.blockSelectorUserControl.Name = "blockSelectorUserControl";
            // 
            // BlockSelectorForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.quitButton;
            this.Controls.Add(this.blockSelectorUserControl);
            this.Controls.Add(this.quitButton);
            this.Controls.Add(this.okButton);
            this.Name = "BlockSelectorForm";
            this.ResumeLayout(false);
        }
		
		private System.Windows.Forms.Button _quitButton;
		
		/// <summary>
		/// The setter moves the Click handler from the old button to the new one, so assigning a
		/// control in InitializeComponent wires quitButton_Click to it.
		/// </summary>
		private System.Windows.Forms.Button quitButton {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _quitButton;}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.quitButton_Click;
				if (_quitButton != null)
				{
					_quitButton.Click -= eventHandler;
				}
				
				_quitButton = value;
				if (_quitButton != null)
				{
					_quitButton.Click += eventHandler;
				}
			}
		}
		
		private System.Windows.Forms.Button _okButton;
		
		private System.Windows.Forms.Button okButton {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _okButton;}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.okButton_Click;
				if (_okButton != null)
				{
					_okButton.Click -= eventHandler;
				}
				
				_okButton = value;
				if (_okButton != null)
				{
					_okButton.Click += eventHandler;
				}
			}
		}
		
		private BlockSelectorUserControl _blockSelectorUserControl;
		private BlockSelectorUserControl blockSelectorUserControl {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _blockSelectorUserControl; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {_blockSelectorUserControl = value;}
		}
		#endregion
		
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This reads straight from the hosted control, so it is null until the user picks a block.
		/// </summary>
		public Quarinor.Face.IBlock SelectedBlock
		{
			get
			{
				return blockSelectorUserControl.SelectedBlock;
			}
		}

		/// <summary>
		/// Returns false without touching the form when project is null. Otherwise it returns the
		/// control's own Init result, but it sets the icon and title even when that result is
		/// false.
		/// </summary>
		public bool Init(Quarinor.Face.IProject project, System.Drawing.Icon icon)
		{
			bool result = project != null;

			if (result)
			{
				result = blockSelectorUserControl.Init(project);
				Icon = icon;
				// The current Text from the resources is used as the format string, and the
				// RMS-specific block label fills its placeholder.
				Text = string.Format(Cake.Utilities.StringFormatter.GetInstance(), Text, Quarinor.Bll.RequirementManagementSystemResources.Block(project.Database.Type.GetRms()));
			}

			return result;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			Accept();
		}

		private void quitButton_Click(object sender, System.EventArgs e)
		{
			Cancel();
		}

		/// <summary>
		/// The Click handler runs after the button has applied its own OK result. Setting None here
		/// cancels that close, so the dialog stays open while the warning is shown.
		/// </summary>
		public void Accept()
		{
			if (blockSelectorUserControl.SelectedBlock != null)
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				this.DialogResult = DialogResult.None;
				MessageBox.Show(this, Resources.NO_MODULE_SELECTED, Cake.Utilities.WindowExtension.GetCurrentExeTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Sets Cancel outright; no selection check is needed to leave the dialog.
		/// </summary>
		public void Cancel()
		{
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
#pragma warning restore IDE1006
#pragma warning restore IDE0017
