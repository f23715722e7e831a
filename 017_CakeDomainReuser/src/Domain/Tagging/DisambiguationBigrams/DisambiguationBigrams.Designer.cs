using KnowledgeManager.PL;

namespace Cake.DomainReuser.Domain.Tagging.DisambiguationBigrams
{
    partial class DisambiguationBigrams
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisambiguationBigrams));
            this.ElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.ElementHostDataGrid = new DisambiguationBigramDatagrid();
            this.bigramsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addBigramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editBigramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteBigramsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateBigramsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bigramsFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.selectTermTag2Button = new System.Windows.Forms.Button();
            this.cancelTermTag2Button = new System.Windows.Forms.Button();
            this.termTag2TextBox = new System.Windows.Forms.TextBox();
            this.selectTermTag1Button = new System.Windows.Forms.Button();
            this.cancelTermTag1Button = new System.Windows.Forms.Button();
            this.termTag1TextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SearchButton = new System.Windows.Forms.Button();
            this.weightLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.bigramsContextMenuStrip.SuspendLayout();
            this.bigramsFiltersGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // ElementHost
            // 
            resources.ApplyResources(this.ElementHost, "ElementHost");
            this.errorProvider1.SetIconAlignment(this.ElementHost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ElementHost.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ElementHost, ((int)(resources.GetObject("ElementHost.IconPadding"))));
            this.ElementHost.Name = "ElementHost";
            this.ElementHost.Child = this.ElementHostDataGrid;
            // 
            // bigramsContextMenuStrip
            // 
            resources.ApplyResources(this.bigramsContextMenuStrip, "bigramsContextMenuStrip");
            this.errorProvider1.SetIconAlignment(this.bigramsContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bigramsContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.bigramsContextMenuStrip, ((int)(resources.GetObject("bigramsContextMenuStrip.IconPadding"))));
            this.bigramsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addBigramToolStripMenuItem,
            this.editBigramToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteBigramsToolStripMenuItem,
            this.duplicateBigramsToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.refreshToolStripMenuItem});
            this.bigramsContextMenuStrip.Name = "bigramsContextMenuStrip";
            // 
            // addBigramToolStripMenuItem
            // 
            resources.ApplyResources(this.addBigramToolStripMenuItem, "addBigramToolStripMenuItem");
            this.addBigramToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.addBigramToolStripMenuItem.Name = "addBigramToolStripMenuItem";
            // 
            // editBigramToolStripMenuItem
            // 
            resources.ApplyResources(this.editBigramToolStripMenuItem, "editBigramToolStripMenuItem");
            this.editBigramToolStripMenuItem.Name = "editBigramToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // deleteBigramsToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteBigramsToolStripMenuItem, "deleteBigramsToolStripMenuItem");
            this.deleteBigramsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteBigramsToolStripMenuItem.Name = "deleteBigramsToolStripMenuItem";
            // 
            // duplicateBigramsToolStripMenuItem
            // 
            resources.ApplyResources(this.duplicateBigramsToolStripMenuItem, "duplicateBigramsToolStripMenuItem");
            this.duplicateBigramsToolStripMenuItem.Name = "duplicateBigramsToolStripMenuItem";
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            // 
            // unselectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            // 
            // bigramsFiltersGroupBox
            // 
            resources.ApplyResources(this.bigramsFiltersGroupBox, "bigramsFiltersGroupBox");
            this.bigramsFiltersGroupBox.Controls.Add(this.selectTermTag2Button);
            this.bigramsFiltersGroupBox.Controls.Add(this.cancelTermTag2Button);
            this.bigramsFiltersGroupBox.Controls.Add(this.termTag2TextBox);
            this.bigramsFiltersGroupBox.Controls.Add(this.selectTermTag1Button);
            this.bigramsFiltersGroupBox.Controls.Add(this.cancelTermTag1Button);
            this.bigramsFiltersGroupBox.Controls.Add(this.termTag1TextBox);
            this.bigramsFiltersGroupBox.Controls.Add(this.label1);
            this.bigramsFiltersGroupBox.Controls.Add(this.SearchButton);
            this.bigramsFiltersGroupBox.Controls.Add(this.weightLabel);
            this.bigramsFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.bigramsFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bigramsFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.bigramsFiltersGroupBox, ((int)(resources.GetObject("bigramsFiltersGroupBox.IconPadding"))));
            this.bigramsFiltersGroupBox.Name = "bigramsFiltersGroupBox";
            this.bigramsFiltersGroupBox.TabStop = false;
            // 
            // selectTermTag2Button
            // 
            resources.ApplyResources(this.selectTermTag2Button, "selectTermTag2Button");
            this.errorProvider1.SetIconAlignment(this.selectTermTag2Button, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTag2Button.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectTermTag2Button, ((int)(resources.GetObject("selectTermTag2Button.IconPadding"))));
            this.selectTermTag2Button.Name = "selectTermTag2Button";
            this.selectTermTag2Button.UseVisualStyleBackColor = true;
            this.selectTermTag2Button.Click += new System.EventHandler(this.selectTermTag2Button_Click);
            // 
            // cancelTermTag2Button
            // 
            resources.ApplyResources(this.cancelTermTag2Button, "cancelTermTag2Button");
            this.errorProvider1.SetIconAlignment(this.cancelTermTag2Button, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTag2Button.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelTermTag2Button, ((int)(resources.GetObject("cancelTermTag2Button.IconPadding"))));
            this.cancelTermTag2Button.Name = "cancelTermTag2Button";
            this.cancelTermTag2Button.UseVisualStyleBackColor = true;
            this.cancelTermTag2Button.Click += new System.EventHandler(this.cancelTermTag2Button_Click);
            // 
            // termTag2TextBox
            // 
            resources.ApplyResources(this.termTag2TextBox, "termTag2TextBox");
            this.termTag2TextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.termTag2TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTag2TextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTag2TextBox, ((int)(resources.GetObject("termTag2TextBox.IconPadding"))));
            this.termTag2TextBox.Name = "termTag2TextBox";
            this.termTag2TextBox.ReadOnly = true;
            this.termTag2TextBox.Click += new System.EventHandler(this.termTag2TextBox_Click);
            // 
            // selectTermTag1Button
            // 
            resources.ApplyResources(this.selectTermTag1Button, "selectTermTag1Button");
            this.errorProvider1.SetIconAlignment(this.selectTermTag1Button, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectTermTag1Button.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.selectTermTag1Button, ((int)(resources.GetObject("selectTermTag1Button.IconPadding"))));
            this.selectTermTag1Button.Name = "selectTermTag1Button";
            this.selectTermTag1Button.UseVisualStyleBackColor = true;
            this.selectTermTag1Button.Click += new System.EventHandler(this.selectTermTag1Button_Click);
            // 
            // cancelTermTag1Button
            // 
            resources.ApplyResources(this.cancelTermTag1Button, "cancelTermTag1Button");
            this.errorProvider1.SetIconAlignment(this.cancelTermTag1Button, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelTermTag1Button.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cancelTermTag1Button, ((int)(resources.GetObject("cancelTermTag1Button.IconPadding"))));
            this.cancelTermTag1Button.Name = "cancelTermTag1Button";
            this.cancelTermTag1Button.UseVisualStyleBackColor = true;
            this.cancelTermTag1Button.Click += new System.EventHandler(this.cancelTermTag1Button_Click);
            // 
            // termTag1TextBox
            // 
            resources.ApplyResources(this.termTag1TextBox, "termTag1TextBox");
            this.termTag1TextBox.BackColor = global::Cake.DomainReuser.Properties.Settings.Default.SelectElementTextboxBackColor;
            this.errorProvider1.SetIconAlignment(this.termTag1TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("termTag1TextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.termTag1TextBox, ((int)(resources.GetObject("termTag1TextBox.IconPadding"))));
            this.termTag1TextBox.Name = "termTag1TextBox";
            this.termTag1TextBox.ReadOnly = true;
            this.termTag1TextBox.Click += new System.EventHandler(this.termTag1TextBox_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.errorProvider1.SetIconAlignment(this.SearchButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("SearchButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.SearchButton, ((int)(resources.GetObject("SearchButton.IconPadding"))));
            this.SearchButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // weightLabel
            // 
            resources.ApplyResources(this.weightLabel, "weightLabel");
            this.weightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.weightLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("weightLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.weightLabel, ((int)(resources.GetObject("weightLabel.IconPadding"))));
            this.weightLabel.Name = "weightLabel";
            // 
            // DisambiguationBigrams
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementHost);
            this.Controls.Add(this.bigramsFiltersGroupBox);
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(700, 330);
            this.Name = "DisambiguationBigrams";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.bigramsContextMenuStrip.ResumeLayout(false);
            this.bigramsFiltersGroupBox.ResumeLayout(false);
            this.bigramsFiltersGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox bigramsFiltersGroupBox;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Label weightLabel;
        private System.Windows.Forms.ContextMenuStrip bigramsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addBigramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editBigramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteBigramsToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem duplicateBigramsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.Button selectTermTag2Button;
        private System.Windows.Forms.Button cancelTermTag2Button;
        protected internal System.Windows.Forms.TextBox termTag2TextBox;
        private System.Windows.Forms.Button selectTermTag1Button;
        private System.Windows.Forms.Button cancelTermTag1Button;
        protected internal System.Windows.Forms.TextBox termTag1TextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Integration.ElementHost ElementHost;
        private DisambiguationBigramDatagrid ElementHostDataGrid;
    }
}
