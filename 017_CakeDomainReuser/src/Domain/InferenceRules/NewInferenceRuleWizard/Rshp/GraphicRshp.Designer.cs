using Ascend.Windows.Forms;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Rshp
{
    partial class GraphicRshp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicRshp));
            this.rshpSlotRestrictionMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rshpTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sidesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.leftSidesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.emptyLeftSidePanel = new System.Windows.Forms.Panel();
            this.side1Panel = new Ascend.Windows.Forms.GradientPanel();
            this.addLeftSideTermButton = new System.Windows.Forms.Button();
            this.rightSidesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.emptyRightSidePanel = new System.Windows.Forms.Panel();
            this.side2Panel = new Ascend.Windows.Forms.GradientPanel();
            this.addRightSideTermButton = new System.Windows.Forms.Button();
            this.verbPanel = new System.Windows.Forms.Panel();
            this.rshpErrorMessageLabel = new System.Windows.Forms.Label();
            this.verbSidePanel = new Ascend.Windows.Forms.GradientPanel();
            this.semanticLabel = new System.Windows.Forms.Label();
            this.groupIdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.removeSubSemanticButton = new System.Windows.Forms.Button();
            this.addSubSemanticButton = new System.Windows.Forms.Button();
            this.subSemanticLabel = new System.Windows.Forms.Label();
            this.subSemanticTextBox = new System.Windows.Forms.TextBox();
            this.verbSemanticTextBox = new System.Windows.Forms.TextBox();
            this.addNewVerbLabel = new System.Windows.Forms.Label();
            this.addVerbSemanticButton = new System.Windows.Forms.Button();
            this.addVerbTermButton = new System.Windows.Forms.Button();
            this.keyPanel = new System.Windows.Forms.Panel();
            this.side2Line = new Ascend.Windows.Forms.GradientLine();
            this.verbLine = new Ascend.Windows.Forms.GradientLine();
            this.side1Line = new Ascend.Windows.Forms.GradientLine();
            this.horizontalLine = new Ascend.Windows.Forms.GradientLine();

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.rshpSlotRestrictionMenuStrip.SuspendLayout();
            this.rshpTableLayoutPanel.SuspendLayout();
            this.sidesTableLayoutPanel.SuspendLayout();
            this.leftSidesTableLayoutPanel.SuspendLayout();
            this.emptyLeftSidePanel.SuspendLayout();
            this.side1Panel.SuspendLayout();
            this.rightSidesTableLayoutPanel.SuspendLayout();
            this.emptyRightSidePanel.SuspendLayout();
            this.side2Panel.SuspendLayout();
            this.verbPanel.SuspendLayout();
            this.verbSidePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupIdNumericUpDown)).BeginInit();
            this.keyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // rshpSlotRestrictionMenuStrip
            // 
            resources.ApplyResources(this.rshpSlotRestrictionMenuStrip, "rshpSlotRestrictionMenuStrip");
            this.errorProvider1.SetError(this.rshpSlotRestrictionMenuStrip, resources.GetString("rshpSlotRestrictionMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.rshpSlotRestrictionMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rshpSlotRestrictionMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rshpSlotRestrictionMenuStrip, ((int)(resources.GetObject("rshpSlotRestrictionMenuStrip.IconPadding"))));
            this.rshpSlotRestrictionMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.rshpSlotRestrictionMenuStrip.Name = "rshpSlotRestrictionMenuStrip";
            this.toolTip1.SetToolTip(this.rshpSlotRestrictionMenuStrip, resources.GetString("rshpSlotRestrictionMenuStrip.ToolTip"));
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // rshpTableLayoutPanel
            // 
            resources.ApplyResources(this.rshpTableLayoutPanel, "rshpTableLayoutPanel");
            this.rshpTableLayoutPanel.Controls.Add(this.sidesTableLayoutPanel, 0, 2);
            this.rshpTableLayoutPanel.Controls.Add(this.verbPanel, 0, 0);
            this.rshpTableLayoutPanel.Controls.Add(this.keyPanel, 0, 1);
            this.errorProvider1.SetError(this.rshpTableLayoutPanel, resources.GetString("rshpTableLayoutPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.rshpTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rshpTableLayoutPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rshpTableLayoutPanel, ((int)(resources.GetObject("rshpTableLayoutPanel.IconPadding"))));
            this.rshpTableLayoutPanel.Name = "rshpTableLayoutPanel";
            this.toolTip1.SetToolTip(this.rshpTableLayoutPanel, resources.GetString("rshpTableLayoutPanel.ToolTip"));
            // 
            // sidesTableLayoutPanel
            // 
            resources.ApplyResources(this.sidesTableLayoutPanel, "sidesTableLayoutPanel");
            this.sidesTableLayoutPanel.Controls.Add(this.leftSidesTableLayoutPanel, 0, 0);
            this.sidesTableLayoutPanel.Controls.Add(this.rightSidesTableLayoutPanel, 1, 0);
            this.errorProvider1.SetError(this.sidesTableLayoutPanel, resources.GetString("sidesTableLayoutPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.sidesTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sidesTableLayoutPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.sidesTableLayoutPanel, ((int)(resources.GetObject("sidesTableLayoutPanel.IconPadding"))));
            this.sidesTableLayoutPanel.Name = "sidesTableLayoutPanel";
            this.toolTip1.SetToolTip(this.sidesTableLayoutPanel, resources.GetString("sidesTableLayoutPanel.ToolTip"));
            // 
            // leftSidesTableLayoutPanel
            // 
            resources.ApplyResources(this.leftSidesTableLayoutPanel, "leftSidesTableLayoutPanel");
            this.leftSidesTableLayoutPanel.Controls.Add(this.emptyLeftSidePanel, 0, 0);
            this.errorProvider1.SetError(this.leftSidesTableLayoutPanel, resources.GetString("leftSidesTableLayoutPanel.Error"));
            this.leftSidesTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.errorProvider1.SetIconAlignment(this.leftSidesTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("leftSidesTableLayoutPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.leftSidesTableLayoutPanel, ((int)(resources.GetObject("leftSidesTableLayoutPanel.IconPadding"))));
            this.leftSidesTableLayoutPanel.Name = "leftSidesTableLayoutPanel";
            this.toolTip1.SetToolTip(this.leftSidesTableLayoutPanel, resources.GetString("leftSidesTableLayoutPanel.ToolTip"));
            // 
            // emptyLeftSidePanel
            // 
            resources.ApplyResources(this.emptyLeftSidePanel, "emptyLeftSidePanel");
            this.emptyLeftSidePanel.Controls.Add(this.side1Panel);
            this.errorProvider1.SetError(this.emptyLeftSidePanel, resources.GetString("emptyLeftSidePanel.Error"));
            this.errorProvider1.SetIconAlignment(this.emptyLeftSidePanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("emptyLeftSidePanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.emptyLeftSidePanel, ((int)(resources.GetObject("emptyLeftSidePanel.IconPadding"))));
            this.emptyLeftSidePanel.Name = "emptyLeftSidePanel";
            this.toolTip1.SetToolTip(this.emptyLeftSidePanel, resources.GetString("emptyLeftSidePanel.ToolTip"));
            // 
            // side1Panel
            // 
            resources.ApplyResources(this.side1Panel, "side1Panel");
            this.side1Panel.AllowDrop = true;
            this.side1Panel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.side1Panel.Border = new Ascend.Border(3);
            this.side1Panel.BorderColor = new Ascend.BorderColor(global::System.Drawing.Color.DarkGray, global::System.Drawing.Color.DarkGray, global::System.Drawing.Color.DarkGray, global::System.Drawing.Color.DarkGray);
            this.side1Panel.Controls.Add(this.addLeftSideTermButton);
            this.side1Panel.CornerRadius = new Ascend.CornerRadius(20, 20, 20, 20);
            this.errorProvider1.SetError(this.side1Panel, resources.GetString("side1Panel.Error"));
            this.side1Panel.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.errorProvider1.SetIconAlignment(this.side1Panel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("side1Panel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.side1Panel, ((int)(resources.GetObject("side1Panel.IconPadding"))));
            this.side1Panel.Name = "side1Panel";
            this.side1Panel.RenderMode = Ascend.Windows.Forms.RenderMode.System;
            this.toolTip1.SetToolTip(this.side1Panel, resources.GetString("side1Panel.ToolTip"));
            this.side1Panel.DragDrop += new System.Windows.Forms.DragEventHandler(this.side1Panel_DragDrop);
            this.side1Panel.DragEnter += new System.Windows.Forms.DragEventHandler(this.sidePanel_DragEnter);
            // 
            // addLeftSideTermButton
            // 
            resources.ApplyResources(this.addLeftSideTermButton, "addLeftSideTermButton");
            this.errorProvider1.SetError(this.addLeftSideTermButton, resources.GetString("addLeftSideTermButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addLeftSideTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addLeftSideTermButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addLeftSideTermButton, ((int)(resources.GetObject("addLeftSideTermButton.IconPadding"))));
            this.addLeftSideTermButton.Name = "addLeftSideTermButton";
            this.toolTip1.SetToolTip(this.addLeftSideTermButton, resources.GetString("addLeftSideTermButton.ToolTip"));
            this.addLeftSideTermButton.UseVisualStyleBackColor = true;
            this.addLeftSideTermButton.Click += new System.EventHandler(this.addNonExistingRshpSide_Click);
            // 
            // rightSidesTableLayoutPanel
            // 
            resources.ApplyResources(this.rightSidesTableLayoutPanel, "rightSidesTableLayoutPanel");
            this.rightSidesTableLayoutPanel.Controls.Add(this.emptyRightSidePanel, 0, 0);
            this.errorProvider1.SetError(this.rightSidesTableLayoutPanel, resources.GetString("rightSidesTableLayoutPanel.Error"));
            this.rightSidesTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.errorProvider1.SetIconAlignment(this.rightSidesTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rightSidesTableLayoutPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rightSidesTableLayoutPanel, ((int)(resources.GetObject("rightSidesTableLayoutPanel.IconPadding"))));
            this.rightSidesTableLayoutPanel.Name = "rightSidesTableLayoutPanel";
            this.toolTip1.SetToolTip(this.rightSidesTableLayoutPanel, resources.GetString("rightSidesTableLayoutPanel.ToolTip"));
            // 
            // emptyRightSidePanel
            // 
            resources.ApplyResources(this.emptyRightSidePanel, "emptyRightSidePanel");
            this.emptyRightSidePanel.Controls.Add(this.side2Panel);
            this.errorProvider1.SetError(this.emptyRightSidePanel, resources.GetString("emptyRightSidePanel.Error"));
            this.errorProvider1.SetIconAlignment(this.emptyRightSidePanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("emptyRightSidePanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.emptyRightSidePanel, ((int)(resources.GetObject("emptyRightSidePanel.IconPadding"))));
            this.emptyRightSidePanel.Name = "emptyRightSidePanel";
            this.toolTip1.SetToolTip(this.emptyRightSidePanel, resources.GetString("emptyRightSidePanel.ToolTip"));
            // 
            // side2Panel
            // 
            resources.ApplyResources(this.side2Panel, "side2Panel");
            this.side2Panel.AllowDrop = true;
            this.side2Panel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.side2Panel.Border = new Ascend.Border(3);
            this.side2Panel.BorderColor = new Ascend.BorderColor(global::System.Drawing.Color.DarkGray, global::System.Drawing.Color.DarkGray, global::System.Drawing.Color.DarkGray,global::System.Drawing.Color.DarkGray);
            this.side2Panel.Controls.Add(this.addRightSideTermButton);
            this.side2Panel.CornerRadius = new Ascend.CornerRadius(20, 20, 20, 20);
            this.errorProvider1.SetError(this.side2Panel, resources.GetString("side2Panel.Error"));
            this.side2Panel.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.errorProvider1.SetIconAlignment(this.side2Panel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("side2Panel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.side2Panel, ((int)(resources.GetObject("side2Panel.IconPadding"))));
            this.side2Panel.Name = "side2Panel";
            this.side2Panel.RenderMode = Ascend.Windows.Forms.RenderMode.System;
            this.toolTip1.SetToolTip(this.side2Panel, resources.GetString("side2Panel.ToolTip"));
            this.side2Panel.DragDrop += new System.Windows.Forms.DragEventHandler(this.side2Panel_DragDrop);
            this.side2Panel.DragEnter += new System.Windows.Forms.DragEventHandler(this.sidePanel_DragEnter);
            // 
            // addRightSideTermButton
            // 
            resources.ApplyResources(this.addRightSideTermButton, "addRightSideTermButton");
            this.errorProvider1.SetError(this.addRightSideTermButton, resources.GetString("addRightSideTermButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addRightSideTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addRightSideTermButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addRightSideTermButton, ((int)(resources.GetObject("addRightSideTermButton.IconPadding"))));
            this.addRightSideTermButton.Name = "addRightSideTermButton";
            this.toolTip1.SetToolTip(this.addRightSideTermButton, resources.GetString("addRightSideTermButton.ToolTip"));
            this.addRightSideTermButton.UseVisualStyleBackColor = true;
            this.addRightSideTermButton.Click += new System.EventHandler(this.addNonExistingRshpSide_Click);
            // 
            // verbPanel
            // 
            resources.ApplyResources(this.verbPanel, "verbPanel");
            this.verbPanel.Controls.Add(this.rshpErrorMessageLabel);
            this.verbPanel.Controls.Add(this.verbSidePanel);
            this.errorProvider1.SetError(this.verbPanel, resources.GetString("verbPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.verbPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("verbPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.verbPanel, ((int)(resources.GetObject("verbPanel.IconPadding"))));
            this.verbPanel.Name = "verbPanel";
            this.toolTip1.SetToolTip(this.verbPanel, resources.GetString("verbPanel.ToolTip"));
            // 
            // rshpErrorMessageLabel
            // 
            resources.ApplyResources(this.rshpErrorMessageLabel, "rshpErrorMessageLabel");
            this.rshpErrorMessageLabel.AutoEllipsis = true;
            this.errorProvider1.SetError(this.rshpErrorMessageLabel, resources.GetString("rshpErrorMessageLabel.Error"));
            this.rshpErrorMessageLabel.ForeColor = global::System.Drawing.Color.Red;
            this.errorProvider1.SetIconAlignment(this.rshpErrorMessageLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rshpErrorMessageLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rshpErrorMessageLabel, ((int)(resources.GetObject("rshpErrorMessageLabel.IconPadding"))));
            this.rshpErrorMessageLabel.Name = "rshpErrorMessageLabel";
            this.toolTip1.SetToolTip(this.rshpErrorMessageLabel, resources.GetString("rshpErrorMessageLabel.ToolTip"));
            // 
            // verbSidePanel
            // 
            resources.ApplyResources(this.verbSidePanel, "verbSidePanel");
            this.verbSidePanel.AllowDrop = true;
            this.verbSidePanel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.verbSidePanel.Border = new Ascend.Border(3);
            this.verbSidePanel.BorderColor = new Ascend.BorderColor(global::System.Drawing.Color.Black, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black, global::System.Drawing.Color.Black);
            this.verbSidePanel.Controls.Add(this.semanticLabel);
            this.verbSidePanel.Controls.Add(this.groupIdNumericUpDown);
            this.verbSidePanel.Controls.Add(this.removeSubSemanticButton);
            this.verbSidePanel.Controls.Add(this.addSubSemanticButton);
            this.verbSidePanel.Controls.Add(this.subSemanticLabel);
            this.verbSidePanel.Controls.Add(this.subSemanticTextBox);
            this.verbSidePanel.Controls.Add(this.verbSemanticTextBox);
            this.verbSidePanel.Controls.Add(this.addNewVerbLabel);
            this.verbSidePanel.Controls.Add(this.addVerbSemanticButton);
            this.verbSidePanel.Controls.Add(this.addVerbTermButton);
            this.verbSidePanel.CornerRadius = new Ascend.CornerRadius(20, 20, 20, 20);
            this.errorProvider1.SetError(this.verbSidePanel, resources.GetString("verbSidePanel.Error"));
            this.verbSidePanel.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.errorProvider1.SetIconAlignment(this.verbSidePanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("verbSidePanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.verbSidePanel, ((int)(resources.GetObject("verbSidePanel.IconPadding"))));
            this.verbSidePanel.Name = "verbSidePanel";
            this.verbSidePanel.RenderMode =  Ascend.Windows.Forms.RenderMode.System;
            this.toolTip1.SetToolTip(this.verbSidePanel, resources.GetString("verbSidePanel.ToolTip"));
            this.verbSidePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.verbSidePanel_DragDrop);
            this.verbSidePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.sidePanel_DragEnter);
            // 
            // semanticLabel
            // 
            resources.ApplyResources(this.semanticLabel, "semanticLabel");
            this.errorProvider1.SetError(this.semanticLabel, resources.GetString("semanticLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.semanticLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("semanticLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.semanticLabel, ((int)(resources.GetObject("semanticLabel.IconPadding"))));
            this.semanticLabel.Name = "semanticLabel";
            this.toolTip1.SetToolTip(this.semanticLabel, resources.GetString("semanticLabel.ToolTip"));
            // 
            // groupIdNumericUpDown
            // 
            resources.ApplyResources(this.groupIdNumericUpDown, "groupIdNumericUpDown");
            this.errorProvider1.SetError(this.groupIdNumericUpDown, resources.GetString("groupIdNumericUpDown.Error"));
            this.errorProvider1.SetIconAlignment(this.groupIdNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupIdNumericUpDown.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupIdNumericUpDown, ((int)(resources.GetObject("groupIdNumericUpDown.IconPadding"))));
            this.groupIdNumericUpDown.Name = "groupIdNumericUpDown";
            this.toolTip1.SetToolTip(this.groupIdNumericUpDown, resources.GetString("groupIdNumericUpDown.ToolTip"));
            // 
            // removeSubSemanticButton
            // 
            resources.ApplyResources(this.removeSubSemanticButton, "removeSubSemanticButton");
            this.errorProvider1.SetError(this.removeSubSemanticButton, resources.GetString("removeSubSemanticButton.Error"));
            this.errorProvider1.SetIconAlignment(this.removeSubSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("removeSubSemanticButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.removeSubSemanticButton, ((int)(resources.GetObject("removeSubSemanticButton.IconPadding"))));
            this.removeSubSemanticButton.Image = global::Cake.DomainReuser.Properties.Resources.delete_16;
            this.removeSubSemanticButton.Name = "removeSubSemanticButton";
            this.toolTip1.SetToolTip(this.removeSubSemanticButton, resources.GetString("removeSubSemanticButton.ToolTip"));
            this.removeSubSemanticButton.UseVisualStyleBackColor = true;
            this.removeSubSemanticButton.Click += new System.EventHandler(this.removeSubSemanticButton_Click);
            // 
            // addSubSemanticButton
            // 
            resources.ApplyResources(this.addSubSemanticButton, "addSubSemanticButton");
            this.addSubSemanticButton.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.errorProvider1.SetError(this.addSubSemanticButton, resources.GetString("addSubSemanticButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addSubSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addSubSemanticButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addSubSemanticButton, ((int)(resources.GetObject("addSubSemanticButton.IconPadding"))));
            this.addSubSemanticButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.addSubSemanticButton.Name = "addSubSemanticButton";
            this.toolTip1.SetToolTip(this.addSubSemanticButton, resources.GetString("addSubSemanticButton.ToolTip"));
            this.addSubSemanticButton.UseVisualStyleBackColor = false;
            this.addSubSemanticButton.Click += new System.EventHandler(this.addSubSemanticButton_Click);
            // 
            // subSemanticLabel
            // 
            resources.ApplyResources(this.subSemanticLabel, "subSemanticLabel");
            this.errorProvider1.SetError(this.subSemanticLabel, resources.GetString("subSemanticLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.subSemanticLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("subSemanticLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.subSemanticLabel, ((int)(resources.GetObject("subSemanticLabel.IconPadding"))));
            this.subSemanticLabel.Name = "subSemanticLabel";
            this.toolTip1.SetToolTip(this.subSemanticLabel, resources.GetString("subSemanticLabel.ToolTip"));
            // 
            // subSemanticTextBox
            // 
            resources.ApplyResources(this.subSemanticTextBox, "subSemanticTextBox");
            this.subSemanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.subSemanticTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.subSemanticTextBox, resources.GetString("subSemanticTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.subSemanticTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("subSemanticTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.subSemanticTextBox, ((int)(resources.GetObject("subSemanticTextBox.IconPadding"))));
            this.subSemanticTextBox.Name = "subSemanticTextBox";
            this.subSemanticTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.subSemanticTextBox, resources.GetString("subSemanticTextBox.ToolTip"));
            this.subSemanticTextBox.Enter += new System.EventHandler(this.subSemanticTextBox_Enter);
            // 
            // verbSemanticTextBox
            // 
            resources.ApplyResources(this.verbSemanticTextBox, "verbSemanticTextBox");
            this.verbSemanticTextBox.BackColor = Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.verbSemanticTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.verbSemanticTextBox, resources.GetString("verbSemanticTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.verbSemanticTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("verbSemanticTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.verbSemanticTextBox, ((int)(resources.GetObject("verbSemanticTextBox.IconPadding"))));
            this.verbSemanticTextBox.Name = "verbSemanticTextBox";
            this.verbSemanticTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.verbSemanticTextBox, resources.GetString("verbSemanticTextBox.ToolTip"));
            this.verbSemanticTextBox.Click += new System.EventHandler(this.verbSemanticTextBox_Click);
            // 
            // addNewVerbLabel
            // 
            resources.ApplyResources(this.addNewVerbLabel, "addNewVerbLabel");
            this.errorProvider1.SetError(this.addNewVerbLabel, resources.GetString("addNewVerbLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.addNewVerbLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addNewVerbLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addNewVerbLabel, ((int)(resources.GetObject("addNewVerbLabel.IconPadding"))));
            this.addNewVerbLabel.Name = "addNewVerbLabel";
            this.toolTip1.SetToolTip(this.addNewVerbLabel, resources.GetString("addNewVerbLabel.ToolTip"));
            // 
            // addVerbSemanticButton
            // 
            resources.ApplyResources(this.addVerbSemanticButton, "addVerbSemanticButton");
            this.errorProvider1.SetError(this.addVerbSemanticButton, resources.GetString("addVerbSemanticButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addVerbSemanticButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addVerbSemanticButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addVerbSemanticButton, ((int)(resources.GetObject("addVerbSemanticButton.IconPadding"))));
            this.addVerbSemanticButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.addVerbSemanticButton.Name = "addVerbSemanticButton";
            this.toolTip1.SetToolTip(this.addVerbSemanticButton, resources.GetString("addVerbSemanticButton.ToolTip"));
            this.addVerbSemanticButton.UseVisualStyleBackColor = true;
            this.addVerbSemanticButton.Click += new System.EventHandler(this.addVerbSemanticButton_Click);
            // 
            // addVerbTermButton
            // 
            resources.ApplyResources(this.addVerbTermButton, "addVerbTermButton");
            this.errorProvider1.SetError(this.addVerbTermButton, resources.GetString("addVerbTermButton.Error"));
            this.errorProvider1.SetIconAlignment(this.addVerbTermButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addVerbTermButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.addVerbTermButton, ((int)(resources.GetObject("addVerbTermButton.IconPadding"))));
            this.addVerbTermButton.Name = "addVerbTermButton";
            this.toolTip1.SetToolTip(this.addVerbTermButton, resources.GetString("addVerbTermButton.ToolTip"));
            this.addVerbTermButton.UseVisualStyleBackColor = true;
            this.addVerbTermButton.Click += new System.EventHandler(this.addNonExistingVerbRshpSide_Click);
            // 
            // keyPanel
            // 
            resources.ApplyResources(this.keyPanel, "keyPanel");
            this.keyPanel.Controls.Add(this.side2Line);
            this.keyPanel.Controls.Add(this.verbLine);
            this.keyPanel.Controls.Add(this.side1Line);
            this.keyPanel.Controls.Add(this.horizontalLine);
            this.errorProvider1.SetError(this.keyPanel, resources.GetString("keyPanel.Error"));
            this.errorProvider1.SetIconAlignment(this.keyPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("keyPanel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.keyPanel, ((int)(resources.GetObject("keyPanel.IconPadding"))));
            this.keyPanel.Name = "keyPanel";
            this.toolTip1.SetToolTip(this.keyPanel, resources.GetString("keyPanel.ToolTip"));
            // 
            // side2Line
            // 
            resources.ApplyResources(this.side2Line, "side2Line");
            this.side2Line.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.errorProvider1.SetError(this.side2Line, resources.GetString("side2Line.Error"));
            this.side2Line.GradientHighColor = global::System.Drawing.Color.DarkGray;
            this.side2Line.GradientLowColor = global::System.Drawing.Color.DarkGray;
            this.errorProvider1.SetIconAlignment(this.side2Line, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("side2Line.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.side2Line, ((int)(resources.GetObject("side2Line.IconPadding"))));
            this.side2Line.Name = "side2Line";
            this.side2Line.RenderMode = Ascend.Windows.Forms.RenderMode.System;
            this.toolTip1.SetToolTip(this.side2Line, resources.GetString("side2Line.ToolTip"));
            // 
            // verbLine
            // 
            resources.ApplyResources(this.verbLine, "verbLine");
            this.verbLine.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.errorProvider1.SetError(this.verbLine, resources.GetString("verbLine.Error"));
            this.verbLine.GradientHighColor = global::System.Drawing.Color.Black;
            this.verbLine.GradientLowColor = global::System.Drawing.Color.Black;
            this.errorProvider1.SetIconAlignment(this.verbLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("verbLine.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.verbLine, ((int)(resources.GetObject("verbLine.IconPadding"))));
            this.verbLine.Name = "verbLine";
            this.toolTip1.SetToolTip(this.verbLine, resources.GetString("verbLine.ToolTip"));
            // 
            // side1Line
            // 
            resources.ApplyResources(this.side1Line, "side1Line");
            this.side1Line.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.errorProvider1.SetError(this.side1Line, resources.GetString("side1Line.Error"));
            this.side1Line.GradientHighColor = global::System.Drawing.Color.DarkGray;
            this.side1Line.GradientLowColor = global::System.Drawing.Color.DarkGray;
            this.errorProvider1.SetIconAlignment(this.side1Line, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("side1Line.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.side1Line, ((int)(resources.GetObject("side1Line.IconPadding"))));
            this.side1Line.Name = "side1Line";
            this.side1Line.RenderMode = Ascend.Windows.Forms.RenderMode.System;
            this.toolTip1.SetToolTip(this.side1Line, resources.GetString("side1Line.ToolTip"));
            // 
            // horizontalLine
            // 
            resources.ApplyResources(this.horizontalLine, "horizontalLine");
            this.horizontalLine.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.errorProvider1.SetError(this.horizontalLine, resources.GetString("horizontalLine.Error"));
            this.horizontalLine.GradientHighColor = global::System.Drawing.Color.LightGray;
            this.horizontalLine.GradientLowColor = global::System.Drawing.Color.Black;
            this.horizontalLine.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.errorProvider1.SetIconAlignment(this.horizontalLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("horizontalLine.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.horizontalLine, ((int)(resources.GetObject("horizontalLine.IconPadding"))));
            this.horizontalLine.Name = "horizontalLine";
            this.toolTip1.SetToolTip(this.horizontalLine, resources.GetString("horizontalLine.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.rshpTableLayoutPanel);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "GraphicRshp";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.SizeChanged += new System.EventHandler(this.GraphicRshp_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicRshp_Paint);

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.rshpSlotRestrictionMenuStrip.ResumeLayout(false);
            this.rshpTableLayoutPanel.ResumeLayout(false);
            this.rshpTableLayoutPanel.PerformLayout();
            this.sidesTableLayoutPanel.ResumeLayout(false);
            this.sidesTableLayoutPanel.PerformLayout();
            this.leftSidesTableLayoutPanel.ResumeLayout(false);
            this.leftSidesTableLayoutPanel.PerformLayout();
            this.emptyLeftSidePanel.ResumeLayout(false);
            this.side1Panel.ResumeLayout(false);
            this.rightSidesTableLayoutPanel.ResumeLayout(false);
            this.rightSidesTableLayoutPanel.PerformLayout();
            this.emptyRightSidePanel.ResumeLayout(false);
            this.side2Panel.ResumeLayout(false);
            this.verbPanel.ResumeLayout(false);
            this.verbPanel.PerformLayout();
            this.verbSidePanel.ResumeLayout(false);
            this.verbSidePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupIdNumericUpDown)).EndInit();
            this.keyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip rshpSlotRestrictionMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel rshpTableLayoutPanel;
        private System.Windows.Forms.Panel keyPanel;
        private GradientLine side2Line;
        private GradientLine verbLine;
        private GradientLine side1Line;
        private GradientLine horizontalLine;
        private System.Windows.Forms.Panel verbPanel;
        private GradientPanel verbSidePanel;
        private System.Windows.Forms.Label addNewVerbLabel;
        private System.Windows.Forms.Button addVerbSemanticButton;
        private System.Windows.Forms.Button addVerbTermButton;
        private System.Windows.Forms.TableLayoutPanel sidesTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel leftSidesTableLayoutPanel;
        private System.Windows.Forms.Panel emptyLeftSidePanel;
        private GradientPanel side1Panel;
        private System.Windows.Forms.Button addLeftSideTermButton;
        private System.Windows.Forms.TableLayoutPanel rightSidesTableLayoutPanel;
        private System.Windows.Forms.Panel emptyRightSidePanel;
        private GradientPanel side2Panel;
        private System.Windows.Forms.Button addRightSideTermButton;
        private System.Windows.Forms.Label semanticLabel;
        private System.Windows.Forms.TextBox verbSemanticTextBox;
        private System.Windows.Forms.Label rshpErrorMessageLabel;
        private System.Windows.Forms.Label subSemanticLabel;
        private System.Windows.Forms.TextBox subSemanticTextBox;
        private System.Windows.Forms.Button addSubSemanticButton;
        private System.Windows.Forms.Button removeSubSemanticButton;
        private System.Windows.Forms.NumericUpDown groupIdNumericUpDown;
    }
}
