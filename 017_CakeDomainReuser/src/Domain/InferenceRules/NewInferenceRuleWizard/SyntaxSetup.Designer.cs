namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard
{
    partial class SyntaxSetup
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyntaxSetup));
            this.newBoilerPlateTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.selectDoubleTrackBar = new Cake.DomainReuser.PL.DoubleTrackBar.DoubleTrackBar();
            this.openSelectionContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openTheSelectionInANewWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedSlotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topPatternSyntaxSeparatorGradientLine = new Ascend.Windows.Forms.GradientLine();
            this.addSlotTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.add1 = new KnowledgeManager.PL.Patterns.Wizard.Slots.Add();
            this.topSampleSentenceSeparatorLine = new Ascend.Windows.Forms.GradientLine();
            this.blankGraphicTokensAtSampleSentenceRow = new KnowledgeManager.PL.Patterns.Wizard.GraphicToken.GraphicTokens();
            this.bottomSampleSentenceSeparatorLine = new Ascend.Windows.Forms.GradientLine();
            this.blankGraphicTokensAtSlotAdvancedSetupRow = new KnowledgeManager.PL.Patterns.Wizard.GraphicToken.GraphicTokens();
            this.legendSeparatorLineBottom = new Ascend.Windows.Forms.GradientLine();
            this.optionPanel = new System.Windows.Forms.Panel();
            this.patternContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1PatternToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.expandCollapsePatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2PatternToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.slotRestrictionTypesPatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3PatternToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.changePatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator4PatternToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deletePatternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.semanticAndTermTagContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandCollapseSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1SemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.slotRestrictionTypesSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2SemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.changeSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3SemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.relatedSemanticsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermTagsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedBroaderTermsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSynonymTermsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator4SemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSemanticAndTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termTagContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandCollapseTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1TermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.slotRestrictionTypesTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2TermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.changeTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3TermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.relatedSemanticsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSemanticAndTermTagsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermTagsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherTermTagsForTheExampleTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchicalRelatedTermTagsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedBroaderTermsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedNarrowerTermsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSynonymsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsRelatedTermsTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator4TermTagToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTermTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandCollapseTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1TermToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.slotRestrictionTypesTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2TermToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.changeTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3TermToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.relatedSemanticsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSemanticAndTermTagsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermTagsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherTermTagsForTheExampleTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchicalRelatedTermTagsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedBroaderTermsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedNarrowerTermsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSynonymsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsRelatedTermsTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator4TermToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandCollapseTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1TextToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.slotRestrictionTypesTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2TextToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.changeTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3TextToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.semanticContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandCollapseSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1SemanticToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.slotRestrictionTypesSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2SemanticToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.changeSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3SemanticToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.relatedSemanticsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSemanticAndTermTagsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermTagsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherTermTagsForTheExampleSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hierarchicalRelatedTermTagsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedBroaderTermsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedNarrowerTermsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedSynonymsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatedTermsRelatedTermsSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator4SemanticToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteSemanticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.newBoilerPlateTableLayoutPanel.SuspendLayout();
            this.openSelectionContextMenuStrip.SuspendLayout();
            this.addSlotTableLayoutPanel.SuspendLayout();
            this.patternContextMenuStrip.SuspendLayout();
            this.semanticAndTermTagContextMenuStrip.SuspendLayout();
            this.termTagContextMenuStrip.SuspendLayout();
            this.termContextMenuStrip.SuspendLayout();
            this.textContextMenuStrip.SuspendLayout();
            this.semanticContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // newBoilerPlateTableLayoutPanel
            // 
            resources.ApplyResources(this.newBoilerPlateTableLayoutPanel, "newBoilerPlateTableLayoutPanel");
            this.newBoilerPlateTableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.selectDoubleTrackBar, 0, 0);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.topPatternSyntaxSeparatorGradientLine, 0, 1);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.addSlotTableLayoutPanel, 0, 2);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.topSampleSentenceSeparatorLine, 0, 3);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.blankGraphicTokensAtSampleSentenceRow, 0, 4);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.bottomSampleSentenceSeparatorLine, 0, 5);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.blankGraphicTokensAtSlotAdvancedSetupRow, 0, 6);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.legendSeparatorLineBottom, 0, 7);
            this.newBoilerPlateTableLayoutPanel.Controls.Add(this.optionPanel, 0, 8);
            this.newBoilerPlateTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.newBoilerPlateTableLayoutPanel.Name = "newBoilerPlateTableLayoutPanel";
            // 
            // selectDoubleTrackBar
            // 
            resources.ApplyResources(this.selectDoubleTrackBar, "selectDoubleTrackBar");
            this.selectDoubleTrackBar.ContextMenuStrip = this.openSelectionContextMenuStrip;
            this.selectDoubleTrackBar.Maximum = 1;
            this.selectDoubleTrackBar.Minimum = 0;
            this.selectDoubleTrackBar.Name = "selectDoubleTrackBar";
            this.selectDoubleTrackBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.selectDoubleTrackBar.ShowTicks = false;
            this.selectDoubleTrackBar.SmallChange = 1;
            this.selectDoubleTrackBar.ValueLeft = 0;
            this.selectDoubleTrackBar.ValueRight = 1;
            this.selectDoubleTrackBar.LeftValueChanged += new System.EventHandler(this.selectDoubleTrackBar_LeftValueChanged);
            this.selectDoubleTrackBar.RightValueChanged += new System.EventHandler(this.selectDoubleTrackBar_RightValueChanged);
            // 
            // openSelectionContextMenuStrip
            // 
            this.openSelectionContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openTheSelectionInANewWindowsToolStripMenuItem,
            this.deleteSelectedSlotsToolStripMenuItem});
            this.openSelectionContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.openSelectionContextMenuStrip, "openSelectionContextMenuStrip");
            // 
            // openTheSelectionInANewWindowsToolStripMenuItem
            // 
            this.openTheSelectionInANewWindowsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
            this.openTheSelectionInANewWindowsToolStripMenuItem.Name = "openTheSelectionInANewWindowsToolStripMenuItem";
            resources.ApplyResources(this.openTheSelectionInANewWindowsToolStripMenuItem, "openTheSelectionInANewWindowsToolStripMenuItem");
            this.openTheSelectionInANewWindowsToolStripMenuItem.Click += new System.EventHandler(this.openTheSelectionInANewWindowsToolStripMenuItem_Click);
            // 
            // deleteSelectedSlotsToolStripMenuItem
            // 
            this.deleteSelectedSlotsToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteSelectedSlotsToolStripMenuItem.Name = "deleteSelectedSlotsToolStripMenuItem";
            resources.ApplyResources(this.deleteSelectedSlotsToolStripMenuItem, "deleteSelectedSlotsToolStripMenuItem");
            this.deleteSelectedSlotsToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedSlotsToolStripMenuItem_Click);
            // 
            // topPatternSyntaxSeparatorGradientLine
            // 
            resources.ApplyResources(this.topPatternSyntaxSeparatorGradientLine, "topPatternSyntaxSeparatorGradientLine");
            this.topPatternSyntaxSeparatorGradientLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.topPatternSyntaxSeparatorGradientLine.GradientHighColor = System.Drawing.Color.DimGray;
            this.topPatternSyntaxSeparatorGradientLine.GradientLowColor = System.Drawing.Color.Gray;
            this.topPatternSyntaxSeparatorGradientLine.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.topPatternSyntaxSeparatorGradientLine.Name = "topPatternSyntaxSeparatorGradientLine";
            this.topPatternSyntaxSeparatorGradientLine.RenderMode = Ascend.Windows.Forms.RenderMode.None;
            // 
            // addSlotTableLayoutPanel
            // 
            resources.ApplyResources(this.addSlotTableLayoutPanel, "addSlotTableLayoutPanel");
            this.addSlotTableLayoutPanel.Controls.Add(this.add1, 0, 0);
            this.addSlotTableLayoutPanel.Name = "addSlotTableLayoutPanel";
            // 
            // add1
            // 
            this.add1.ActiveGradientHighColor = System.Drawing.Color.Transparent;
            this.add1.ActiveGradientLowColor = System.Drawing.Color.Transparent;
            this.add1.BackColor = System.Drawing.SystemColors.Control;
            this.add1.Border = new Ascend.Border(0);
            this.add1.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Transparent);
            this.add1.CausesValidation = false;
            this.add1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.add1, "add1");
            this.add1.ForeColor = System.Drawing.SystemColors.Control;
            this.add1.GradientHighColor = System.Drawing.SystemColors.Control;
            this.add1.GradientLowColor = System.Drawing.SystemColors.Control;
            this.add1.HighlightGradientHighColor = System.Drawing.Color.Transparent;
            this.add1.HighlightGradientLowColor = System.Drawing.Color.Transparent;
            this.add1.HighlightTransitionPercent = 0.01F;
            this.add1.Image = ((System.Drawing.Image)(resources.GetObject("add1.Image")));
            this.add1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.add1.MouseOverHighlight = false;
            this.add1.Name = "add1";
            this.add1.RenderMode = Ascend.Windows.Forms.RenderMode.Gradient;
            this.add1.ShowDisabledBackgroundColor = false;
            this.add1.StayActiveAfterClick = false;
            this.add1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.add1.WatermarkAlpha = ((byte)(0));
            this.add1.Click += new System.EventHandler(this.add_Click);
            // 
            // topSampleSentenceSeparatorLine
            // 
            resources.ApplyResources(this.topSampleSentenceSeparatorLine, "topSampleSentenceSeparatorLine");
            this.topSampleSentenceSeparatorLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.topSampleSentenceSeparatorLine.GradientHighColor = System.Drawing.Color.DimGray;
            this.topSampleSentenceSeparatorLine.GradientLowColor = System.Drawing.Color.Gray;
            this.topSampleSentenceSeparatorLine.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.topSampleSentenceSeparatorLine.Name = "topSampleSentenceSeparatorLine";
            this.topSampleSentenceSeparatorLine.RenderMode = Ascend.Windows.Forms.RenderMode.None;
            // 
            // blankGraphicTokensAtSampleSentenceRow
            // 
            resources.ApplyResources(this.blankGraphicTokensAtSampleSentenceRow, "blankGraphicTokensAtSampleSentenceRow");
            this.blankGraphicTokensAtSampleSentenceRow.BackColor = System.Drawing.Color.Transparent;
            this.blankGraphicTokensAtSampleSentenceRow.Name = "blankGraphicTokensAtSampleSentenceRow";
            this.blankGraphicTokensAtSampleSentenceRow.SlotSetup = null;
            this.blankGraphicTokensAtSampleSentenceRow.Tokens = null;
            // 
            // bottomSampleSentenceSeparatorLine
            // 
            resources.ApplyResources(this.bottomSampleSentenceSeparatorLine, "bottomSampleSentenceSeparatorLine");
            this.bottomSampleSentenceSeparatorLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.bottomSampleSentenceSeparatorLine.GradientHighColor = System.Drawing.Color.DimGray;
            this.bottomSampleSentenceSeparatorLine.GradientLowColor = System.Drawing.Color.Gray;
            this.bottomSampleSentenceSeparatorLine.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.bottomSampleSentenceSeparatorLine.Name = "bottomSampleSentenceSeparatorLine";
            this.bottomSampleSentenceSeparatorLine.RenderMode = Ascend.Windows.Forms.RenderMode.None;
            // 
            // blankGraphicTokensAtSlotAdvancedSetupRow
            // 
            resources.ApplyResources(this.blankGraphicTokensAtSlotAdvancedSetupRow, "blankGraphicTokensAtSlotAdvancedSetupRow");
            this.blankGraphicTokensAtSlotAdvancedSetupRow.BackColor = System.Drawing.Color.Transparent;
            this.blankGraphicTokensAtSlotAdvancedSetupRow.Name = "blankGraphicTokensAtSlotAdvancedSetupRow";
            this.blankGraphicTokensAtSlotAdvancedSetupRow.SlotSetup = null;
            this.blankGraphicTokensAtSlotAdvancedSetupRow.Tokens = null;
            // 
            // legendSeparatorLineBottom
            // 
            resources.ApplyResources(this.legendSeparatorLineBottom, "legendSeparatorLineBottom");
            this.legendSeparatorLineBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.legendSeparatorLineBottom.GradientHighColor = System.Drawing.Color.DimGray;
            this.legendSeparatorLineBottom.GradientLowColor = System.Drawing.Color.Gray;
            this.legendSeparatorLineBottom.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.legendSeparatorLineBottom.Name = "legendSeparatorLineBottom";
            this.legendSeparatorLineBottom.RenderMode = Ascend.Windows.Forms.RenderMode.None;
            // 
            // optionPanel
            // 
            resources.ApplyResources(this.optionPanel, "optionPanel");
            this.optionPanel.Name = "optionPanel";
            // 
            // patternContextMenuStrip
            // 
            this.patternContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.separator1PatternToolStripMenuItem,
            this.expandCollapsePatternToolStripMenuItem,
            this.separator2PatternToolStripMenuItem,
            this.slotRestrictionTypesPatternToolStripMenuItem,
            this.separator3PatternToolStripMenuItem,
            this.changePatternToolStripMenuItem,
            this.separator4PatternToolStripMenuItem,
            this.deletePatternToolStripMenuItem});
            this.patternContextMenuStrip.Name = "patternContextMenuStrip";
            resources.ApplyResources(this.patternContextMenuStrip, "patternContextMenuStrip");
            this.patternContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.patternContextMenuStrip_Opening);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // separator1PatternToolStripMenuItem
            // 
            this.separator1PatternToolStripMenuItem.Name = "separator1PatternToolStripMenuItem";
            resources.ApplyResources(this.separator1PatternToolStripMenuItem, "separator1PatternToolStripMenuItem");
            // 
            // expandCollapsePatternToolStripMenuItem
            // 
            this.expandCollapsePatternToolStripMenuItem.Name = "expandCollapsePatternToolStripMenuItem";
            resources.ApplyResources(this.expandCollapsePatternToolStripMenuItem, "expandCollapsePatternToolStripMenuItem");
            // 
            // separator2PatternToolStripMenuItem
            // 
            this.separator2PatternToolStripMenuItem.Name = "separator2PatternToolStripMenuItem";
            resources.ApplyResources(this.separator2PatternToolStripMenuItem, "separator2PatternToolStripMenuItem");
            // 
            // slotRestrictionTypesPatternToolStripMenuItem
            // 
            this.slotRestrictionTypesPatternToolStripMenuItem.Name = "slotRestrictionTypesPatternToolStripMenuItem";
            resources.ApplyResources(this.slotRestrictionTypesPatternToolStripMenuItem, "slotRestrictionTypesPatternToolStripMenuItem");
            // 
            // separator3PatternToolStripMenuItem
            // 
            this.separator3PatternToolStripMenuItem.Name = "separator3PatternToolStripMenuItem";
            resources.ApplyResources(this.separator3PatternToolStripMenuItem, "separator3PatternToolStripMenuItem");
            // 
            // changePatternToolStripMenuItem
            // 
            this.changePatternToolStripMenuItem.Name = "changePatternToolStripMenuItem";
            resources.ApplyResources(this.changePatternToolStripMenuItem, "changePatternToolStripMenuItem");
            this.changePatternToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // separator4PatternToolStripMenuItem
            // 
            this.separator4PatternToolStripMenuItem.Name = "separator4PatternToolStripMenuItem";
            resources.ApplyResources(this.separator4PatternToolStripMenuItem, "separator4PatternToolStripMenuItem");
            // 
            // deletePatternToolStripMenuItem
            // 
            this.deletePatternToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deletePatternToolStripMenuItem.Name = "deletePatternToolStripMenuItem";
            resources.ApplyResources(this.deletePatternToolStripMenuItem, "deletePatternToolStripMenuItem");
            this.deletePatternToolStripMenuItem.Click += new System.EventHandler(this.deletePatternToolStripMenuItem_Click);
            // 
            // semanticAndTermTagContextMenuStrip
            // 
            this.semanticAndTermTagContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandCollapseSemanticAndTermTagToolStripMenuItem,
            this.separator1SemanticAndTermTagToolStripMenuItem,
            this.slotRestrictionTypesSemanticAndTermTagToolStripMenuItem,
            this.separator2SemanticAndTermTagToolStripMenuItem,
            this.changeSemanticAndTermTagToolStripMenuItem,
            this.separator3SemanticAndTermTagToolStripMenuItem,
            this.relatedSemanticsSemanticAndTermTagToolStripMenuItem,
            this.relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem,
            this.relatedTermTagsSemanticAndTermTagToolStripMenuItem,
            this.relatedTermsSemanticAndTermTagToolStripMenuItem,
            this.separator4SemanticAndTermTagToolStripMenuItem,
            this.deleteSemanticAndTermTagToolStripMenuItem});
            this.semanticAndTermTagContextMenuStrip.Name = "patternContextMenuStrip";
            resources.ApplyResources(this.semanticAndTermTagContextMenuStrip, "semanticAndTermTagContextMenuStrip");
            this.semanticAndTermTagContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.semanticAndTermTagContextMenuStrip_Opening);
            // 
            // expandCollapseSemanticAndTermTagToolStripMenuItem
            // 
            this.expandCollapseSemanticAndTermTagToolStripMenuItem.Name = "expandCollapseSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.expandCollapseSemanticAndTermTagToolStripMenuItem, "expandCollapseSemanticAndTermTagToolStripMenuItem");
            // 
            // separator1SemanticAndTermTagToolStripMenuItem
            // 
            this.separator1SemanticAndTermTagToolStripMenuItem.Name = "separator1SemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.separator1SemanticAndTermTagToolStripMenuItem, "separator1SemanticAndTermTagToolStripMenuItem");
            // 
            // slotRestrictionTypesSemanticAndTermTagToolStripMenuItem
            // 
            this.slotRestrictionTypesSemanticAndTermTagToolStripMenuItem.Name = "slotRestrictionTypesSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.slotRestrictionTypesSemanticAndTermTagToolStripMenuItem, "slotRestrictionTypesSemanticAndTermTagToolStripMenuItem");
            // 
            // separator2SemanticAndTermTagToolStripMenuItem
            // 
            this.separator2SemanticAndTermTagToolStripMenuItem.Name = "separator2SemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.separator2SemanticAndTermTagToolStripMenuItem, "separator2SemanticAndTermTagToolStripMenuItem");
            // 
            // changeSemanticAndTermTagToolStripMenuItem
            // 
            this.changeSemanticAndTermTagToolStripMenuItem.Name = "changeSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.changeSemanticAndTermTagToolStripMenuItem, "changeSemanticAndTermTagToolStripMenuItem");
            this.changeSemanticAndTermTagToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // separator3SemanticAndTermTagToolStripMenuItem
            // 
            this.separator3SemanticAndTermTagToolStripMenuItem.Name = "separator3SemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.separator3SemanticAndTermTagToolStripMenuItem, "separator3SemanticAndTermTagToolStripMenuItem");
            // 
            // relatedSemanticsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedSemanticsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticCluster;
            this.relatedSemanticsSemanticAndTermTagToolStripMenuItem.Name = "relatedSemanticsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticsSemanticAndTermTagToolStripMenuItem, "relatedSemanticsSemanticAndTermTagToolStripMenuItem");
            // 
            // relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticAndTermTag;
            this.relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem.Name = "relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem, "relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem");
            // 
            // relatedTermTagsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedTermTagsSemanticAndTermTagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem,
            this.hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem});
            this.relatedTermTagsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermTagGreen;
            this.relatedTermTagsSemanticAndTermTagToolStripMenuItem.Name = "relatedTermTagsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedTermTagsSemanticAndTermTagToolStripMenuItem, "relatedTermTagsSemanticAndTermTagToolStripMenuItem");
            // 
            // otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem
            // 
            resources.ApplyResources(this.otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem, "otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem");
            this.otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem.Name = "otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem";
            // 
            // hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem
            // 
            resources.ApplyResources(this.hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem, "hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem");
            this.hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem.Name = "hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem";
            // 
            // relatedTermsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedTermsSemanticAndTermTagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relatedBroaderTermsSemanticAndTermTagToolStripMenuItem,
            this.relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem,
            this.relatedSynonymTermsSemanticAndTermTagToolStripMenuItem,
            this.relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem});
            this.relatedTermsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedTermsSemanticAndTermTagToolStripMenuItem.Name = "relatedTermsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedTermsSemanticAndTermTagToolStripMenuItem, "relatedTermsSemanticAndTermTagToolStripMenuItem");
            // 
            // relatedBroaderTermsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedBroaderTermsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedBroaderTermsSemanticAndTermTagToolStripMenuItem.Name = "relatedBroaderTermsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedBroaderTermsSemanticAndTermTagToolStripMenuItem, "relatedBroaderTermsSemanticAndTermTagToolStripMenuItem");
            // 
            // relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem.Name = "relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem, "relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem");
            // 
            // relatedSynonymTermsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedSynonymTermsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SynonymImage;
            this.relatedSynonymTermsSemanticAndTermTagToolStripMenuItem.Name = "relatedSynonymTermsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedSynonymTermsSemanticAndTermTagToolStripMenuItem, "relatedSynonymTermsSemanticAndTermTagToolStripMenuItem");
            // 
            // relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem
            // 
            this.relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem.Name = "relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem, "relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem");
            // 
            // separator4SemanticAndTermTagToolStripMenuItem
            // 
            this.separator4SemanticAndTermTagToolStripMenuItem.Name = "separator4SemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.separator4SemanticAndTermTagToolStripMenuItem, "separator4SemanticAndTermTagToolStripMenuItem");
            // 
            // deleteSemanticAndTermTagToolStripMenuItem
            // 
            this.deleteSemanticAndTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteSemanticAndTermTagToolStripMenuItem.Name = "deleteSemanticAndTermTagToolStripMenuItem";
            resources.ApplyResources(this.deleteSemanticAndTermTagToolStripMenuItem, "deleteSemanticAndTermTagToolStripMenuItem");
            this.deleteSemanticAndTermTagToolStripMenuItem.Click += new System.EventHandler(this.deleteSemanticAndTermTagToolStripMenuItem_Click);
            // 
            // termTagContextMenuStrip
            // 
            this.termTagContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandCollapseTermTagToolStripMenuItem,
            this.separator1TermTagToolStripMenuItem,
            this.slotRestrictionTypesTermTagToolStripMenuItem,
            this.separator2TermTagToolStripMenuItem,
            this.changeTermTagToolStripMenuItem,
            this.separator3TermTagToolStripMenuItem,
            this.relatedSemanticsTermTagToolStripMenuItem,
            this.relatedSemanticAndTermTagsTermTagToolStripMenuItem,
            this.relatedTermTagsTermTagToolStripMenuItem,
            this.relatedTermsTermTagToolStripMenuItem,
            this.separator4TermTagToolStripMenuItem,
            this.deleteTermTagToolStripMenuItem});
            this.termTagContextMenuStrip.Name = "patternContextMenuStrip";
            resources.ApplyResources(this.termTagContextMenuStrip, "termTagContextMenuStrip");
            this.termTagContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.termTagContextMenuStrip_Opening);
            // 
            // expandCollapseTermTagToolStripMenuItem
            // 
            this.expandCollapseTermTagToolStripMenuItem.Name = "expandCollapseTermTagToolStripMenuItem";
            resources.ApplyResources(this.expandCollapseTermTagToolStripMenuItem, "expandCollapseTermTagToolStripMenuItem");
            this.expandCollapseTermTagToolStripMenuItem.MouseEnter += new System.EventHandler(this.expandCollapseTermTagToolStripMenuItem_MouseEnter);
            // 
            // separator1TermTagToolStripMenuItem
            // 
            this.separator1TermTagToolStripMenuItem.Name = "separator1TermTagToolStripMenuItem";
            resources.ApplyResources(this.separator1TermTagToolStripMenuItem, "separator1TermTagToolStripMenuItem");
            // 
            // slotRestrictionTypesTermTagToolStripMenuItem
            // 
            this.slotRestrictionTypesTermTagToolStripMenuItem.Name = "slotRestrictionTypesTermTagToolStripMenuItem";
            resources.ApplyResources(this.slotRestrictionTypesTermTagToolStripMenuItem, "slotRestrictionTypesTermTagToolStripMenuItem");
            // 
            // separator2TermTagToolStripMenuItem
            // 
            this.separator2TermTagToolStripMenuItem.Name = "separator2TermTagToolStripMenuItem";
            resources.ApplyResources(this.separator2TermTagToolStripMenuItem, "separator2TermTagToolStripMenuItem");
            // 
            // changeTermTagToolStripMenuItem
            // 
            this.changeTermTagToolStripMenuItem.Name = "changeTermTagToolStripMenuItem";
            resources.ApplyResources(this.changeTermTagToolStripMenuItem, "changeTermTagToolStripMenuItem");
            this.changeTermTagToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // separator3TermTagToolStripMenuItem
            // 
            this.separator3TermTagToolStripMenuItem.Name = "separator3TermTagToolStripMenuItem";
            resources.ApplyResources(this.separator3TermTagToolStripMenuItem, "separator3TermTagToolStripMenuItem");
            // 
            // relatedSemanticsTermTagToolStripMenuItem
            // 
            this.relatedSemanticsTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticCluster;
            this.relatedSemanticsTermTagToolStripMenuItem.Name = "relatedSemanticsTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticsTermTagToolStripMenuItem, "relatedSemanticsTermTagToolStripMenuItem");
            // 
            // relatedSemanticAndTermTagsTermTagToolStripMenuItem
            // 
            this.relatedSemanticAndTermTagsTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticAndTermTag;
            this.relatedSemanticAndTermTagsTermTagToolStripMenuItem.Name = "relatedSemanticAndTermTagsTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticAndTermTagsTermTagToolStripMenuItem, "relatedSemanticAndTermTagsTermTagToolStripMenuItem");
            // 
            // relatedTermTagsTermTagToolStripMenuItem
            // 
            this.relatedTermTagsTermTagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherTermTagsForTheExampleTermTagToolStripMenuItem,
            this.hierarchicalRelatedTermTagsTermTagToolStripMenuItem});
            this.relatedTermTagsTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermTagGreen;
            this.relatedTermTagsTermTagToolStripMenuItem.Name = "relatedTermTagsTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedTermTagsTermTagToolStripMenuItem, "relatedTermTagsTermTagToolStripMenuItem");
            // 
            // otherTermTagsForTheExampleTermTagToolStripMenuItem
            // 
            resources.ApplyResources(this.otherTermTagsForTheExampleTermTagToolStripMenuItem, "otherTermTagsForTheExampleTermTagToolStripMenuItem");
            this.otherTermTagsForTheExampleTermTagToolStripMenuItem.Name = "otherTermTagsForTheExampleTermTagToolStripMenuItem";
            // 
            // hierarchicalRelatedTermTagsTermTagToolStripMenuItem
            // 
            resources.ApplyResources(this.hierarchicalRelatedTermTagsTermTagToolStripMenuItem, "hierarchicalRelatedTermTagsTermTagToolStripMenuItem");
            this.hierarchicalRelatedTermTagsTermTagToolStripMenuItem.Name = "hierarchicalRelatedTermTagsTermTagToolStripMenuItem";
            // 
            // relatedTermsTermTagToolStripMenuItem
            // 
            this.relatedTermsTermTagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relatedBroaderTermsTermTagToolStripMenuItem,
            this.relatedNarrowerTermsTermTagToolStripMenuItem,
            this.relatedSynonymsTermTagToolStripMenuItem,
            this.relatedTermsRelatedTermsTermTagToolStripMenuItem});
            this.relatedTermsTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedTermsTermTagToolStripMenuItem.Name = "relatedTermsTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedTermsTermTagToolStripMenuItem, "relatedTermsTermTagToolStripMenuItem");
            // 
            // relatedBroaderTermsTermTagToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedBroaderTermsTermTagToolStripMenuItem, "relatedBroaderTermsTermTagToolStripMenuItem");
            this.relatedBroaderTermsTermTagToolStripMenuItem.Name = "relatedBroaderTermsTermTagToolStripMenuItem";
            // 
            // relatedNarrowerTermsTermTagToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedNarrowerTermsTermTagToolStripMenuItem, "relatedNarrowerTermsTermTagToolStripMenuItem");
            this.relatedNarrowerTermsTermTagToolStripMenuItem.Name = "relatedNarrowerTermsTermTagToolStripMenuItem";
            // 
            // relatedSynonymsTermTagToolStripMenuItem
            // 
            this.relatedSynonymsTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SynonymImage;
            this.relatedSynonymsTermTagToolStripMenuItem.Name = "relatedSynonymsTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedSynonymsTermTagToolStripMenuItem, "relatedSynonymsTermTagToolStripMenuItem");
            // 
            // relatedTermsRelatedTermsTermTagToolStripMenuItem
            // 
            this.relatedTermsRelatedTermsTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedTermsRelatedTermsTermTagToolStripMenuItem.Name = "relatedTermsRelatedTermsTermTagToolStripMenuItem";
            resources.ApplyResources(this.relatedTermsRelatedTermsTermTagToolStripMenuItem, "relatedTermsRelatedTermsTermTagToolStripMenuItem");
            // 
            // separator4TermTagToolStripMenuItem
            // 
            this.separator4TermTagToolStripMenuItem.Name = "separator4TermTagToolStripMenuItem";
            resources.ApplyResources(this.separator4TermTagToolStripMenuItem, "separator4TermTagToolStripMenuItem");
            // 
            // deleteTermTagToolStripMenuItem
            // 
            this.deleteTermTagToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteTermTagToolStripMenuItem.Name = "deleteTermTagToolStripMenuItem";
            resources.ApplyResources(this.deleteTermTagToolStripMenuItem, "deleteTermTagToolStripMenuItem");
            this.deleteTermTagToolStripMenuItem.Click += new System.EventHandler(this.deleteTermTagToolStripMenuItem_Click);
            // 
            // termContextMenuStrip
            // 
            this.termContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandCollapseTermToolStripMenuItem,
            this.separator1TermToolStripMenuItem,
            this.slotRestrictionTypesTermToolStripMenuItem,
            this.separator2TermToolStripMenuItem,
            this.changeTermToolStripMenuItem,
            this.separator3TermToolStripMenuItem,
            this.relatedSemanticsTermToolStripMenuItem,
            this.relatedSemanticAndTermTagsTermToolStripMenuItem,
            this.relatedTermTagsTermToolStripMenuItem,
            this.relatedTermsTermToolStripMenuItem,
            this.separator4TermToolStripMenuItem,
            this.deleteTermToolStripMenuItem});
            this.termContextMenuStrip.Name = "patternContextMenuStrip";
            resources.ApplyResources(this.termContextMenuStrip, "termContextMenuStrip");
            this.termContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.termContextMenuStrip_Opening);
            // 
            // expandCollapseTermToolStripMenuItem
            // 
            this.expandCollapseTermToolStripMenuItem.Name = "expandCollapseTermToolStripMenuItem";
            resources.ApplyResources(this.expandCollapseTermToolStripMenuItem, "expandCollapseTermToolStripMenuItem");
            // 
            // separator1TermToolStripMenuItem
            // 
            this.separator1TermToolStripMenuItem.Name = "separator1TermToolStripMenuItem";
            resources.ApplyResources(this.separator1TermToolStripMenuItem, "separator1TermToolStripMenuItem");
            // 
            // slotRestrictionTypesTermToolStripMenuItem
            // 
            this.slotRestrictionTypesTermToolStripMenuItem.Name = "slotRestrictionTypesTermToolStripMenuItem";
            resources.ApplyResources(this.slotRestrictionTypesTermToolStripMenuItem, "slotRestrictionTypesTermToolStripMenuItem");
            // 
            // separator2TermToolStripMenuItem
            // 
            this.separator2TermToolStripMenuItem.Name = "separator2TermToolStripMenuItem";
            resources.ApplyResources(this.separator2TermToolStripMenuItem, "separator2TermToolStripMenuItem");
            // 
            // changeTermToolStripMenuItem
            // 
            this.changeTermToolStripMenuItem.Name = "changeTermToolStripMenuItem";
            resources.ApplyResources(this.changeTermToolStripMenuItem, "changeTermToolStripMenuItem");
            this.changeTermToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // separator3TermToolStripMenuItem
            // 
            this.separator3TermToolStripMenuItem.Name = "separator3TermToolStripMenuItem";
            resources.ApplyResources(this.separator3TermToolStripMenuItem, "separator3TermToolStripMenuItem");
            // 
            // relatedSemanticsTermToolStripMenuItem
            // 
            this.relatedSemanticsTermToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticCluster;
            this.relatedSemanticsTermToolStripMenuItem.Name = "relatedSemanticsTermToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticsTermToolStripMenuItem, "relatedSemanticsTermToolStripMenuItem");
            // 
            // relatedSemanticAndTermTagsTermToolStripMenuItem
            // 
            this.relatedSemanticAndTermTagsTermToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticAndTermTag;
            this.relatedSemanticAndTermTagsTermToolStripMenuItem.Name = "relatedSemanticAndTermTagsTermToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticAndTermTagsTermToolStripMenuItem, "relatedSemanticAndTermTagsTermToolStripMenuItem");
            // 
            // relatedTermTagsTermToolStripMenuItem
            // 
            this.relatedTermTagsTermToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherTermTagsForTheExampleTermToolStripMenuItem,
            this.hierarchicalRelatedTermTagsTermToolStripMenuItem});
            resources.ApplyResources(this.relatedTermTagsTermToolStripMenuItem, "relatedTermTagsTermToolStripMenuItem");
            this.relatedTermTagsTermToolStripMenuItem.Name = "relatedTermTagsTermToolStripMenuItem";
            // 
            // otherTermTagsForTheExampleTermToolStripMenuItem
            // 
            resources.ApplyResources(this.otherTermTagsForTheExampleTermToolStripMenuItem, "otherTermTagsForTheExampleTermToolStripMenuItem");
            this.otherTermTagsForTheExampleTermToolStripMenuItem.Name = "otherTermTagsForTheExampleTermToolStripMenuItem";
            // 
            // hierarchicalRelatedTermTagsTermToolStripMenuItem
            // 
            this.hierarchicalRelatedTermTagsTermToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermTagGreen;
            this.hierarchicalRelatedTermTagsTermToolStripMenuItem.Name = "hierarchicalRelatedTermTagsTermToolStripMenuItem";
            resources.ApplyResources(this.hierarchicalRelatedTermTagsTermToolStripMenuItem, "hierarchicalRelatedTermTagsTermToolStripMenuItem");
            // 
            // relatedTermsTermToolStripMenuItem
            // 
            this.relatedTermsTermToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relatedBroaderTermsTermToolStripMenuItem,
            this.relatedNarrowerTermsTermToolStripMenuItem,
            this.relatedSynonymsTermToolStripMenuItem,
            this.relatedTermsRelatedTermsTermToolStripMenuItem});
            resources.ApplyResources(this.relatedTermsTermToolStripMenuItem, "relatedTermsTermToolStripMenuItem");
            this.relatedTermsTermToolStripMenuItem.Name = "relatedTermsTermToolStripMenuItem";
            // 
            // relatedBroaderTermsTermToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedBroaderTermsTermToolStripMenuItem, "relatedBroaderTermsTermToolStripMenuItem");
            this.relatedBroaderTermsTermToolStripMenuItem.Name = "relatedBroaderTermsTermToolStripMenuItem";
            // 
            // relatedNarrowerTermsTermToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedNarrowerTermsTermToolStripMenuItem, "relatedNarrowerTermsTermToolStripMenuItem");
            this.relatedNarrowerTermsTermToolStripMenuItem.Name = "relatedNarrowerTermsTermToolStripMenuItem";
            // 
            // relatedSynonymsTermToolStripMenuItem
            // 
            this.relatedSynonymsTermToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SynonymImage;
            this.relatedSynonymsTermToolStripMenuItem.Name = "relatedSynonymsTermToolStripMenuItem";
            resources.ApplyResources(this.relatedSynonymsTermToolStripMenuItem, "relatedSynonymsTermToolStripMenuItem");
            // 
            // relatedTermsRelatedTermsTermToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedTermsRelatedTermsTermToolStripMenuItem, "relatedTermsRelatedTermsTermToolStripMenuItem");
            this.relatedTermsRelatedTermsTermToolStripMenuItem.Name = "relatedTermsRelatedTermsTermToolStripMenuItem";
            // 
            // separator4TermToolStripMenuItem
            // 
            this.separator4TermToolStripMenuItem.Name = "separator4TermToolStripMenuItem";
            resources.ApplyResources(this.separator4TermToolStripMenuItem, "separator4TermToolStripMenuItem");
            // 
            // deleteTermToolStripMenuItem
            // 
            this.deleteTermToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteTermToolStripMenuItem.Name = "deleteTermToolStripMenuItem";
            resources.ApplyResources(this.deleteTermToolStripMenuItem, "deleteTermToolStripMenuItem");
            this.deleteTermToolStripMenuItem.Click += new System.EventHandler(this.deleteTermToolStripMenuItem_Click);
            // 
            // textContextMenuStrip
            // 
            this.textContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandCollapseTextToolStripMenuItem,
            this.separator1TextToolStripMenuItem,
            this.slotRestrictionTypesTextToolStripMenuItem,
            this.separator2TextToolStripMenuItem,
            this.changeTextToolStripMenuItem,
            this.separator3TextToolStripMenuItem,
            this.deleteTextToolStripMenuItem});
            this.textContextMenuStrip.Name = "patternContextMenuStrip";
            resources.ApplyResources(this.textContextMenuStrip, "textContextMenuStrip");
            this.textContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.textContextMenuStrip_Opening);
            // 
            // expandCollapseTextToolStripMenuItem
            // 
            this.expandCollapseTextToolStripMenuItem.Name = "expandCollapseTextToolStripMenuItem";
            resources.ApplyResources(this.expandCollapseTextToolStripMenuItem, "expandCollapseTextToolStripMenuItem");
            // 
            // separator1TextToolStripMenuItem
            // 
            this.separator1TextToolStripMenuItem.Name = "separator1TextToolStripMenuItem";
            resources.ApplyResources(this.separator1TextToolStripMenuItem, "separator1TextToolStripMenuItem");
            // 
            // slotRestrictionTypesTextToolStripMenuItem
            // 
            this.slotRestrictionTypesTextToolStripMenuItem.Name = "slotRestrictionTypesTextToolStripMenuItem";
            resources.ApplyResources(this.slotRestrictionTypesTextToolStripMenuItem, "slotRestrictionTypesTextToolStripMenuItem");
            // 
            // separator2TextToolStripMenuItem
            // 
            this.separator2TextToolStripMenuItem.Name = "separator2TextToolStripMenuItem";
            resources.ApplyResources(this.separator2TextToolStripMenuItem, "separator2TextToolStripMenuItem");
            // 
            // changeTextToolStripMenuItem
            // 
            this.changeTextToolStripMenuItem.Name = "changeTextToolStripMenuItem";
            resources.ApplyResources(this.changeTextToolStripMenuItem, "changeTextToolStripMenuItem");
            this.changeTextToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // separator3TextToolStripMenuItem
            // 
            this.separator3TextToolStripMenuItem.Name = "separator3TextToolStripMenuItem";
            resources.ApplyResources(this.separator3TextToolStripMenuItem, "separator3TextToolStripMenuItem");
            // 
            // deleteTextToolStripMenuItem
            // 
            this.deleteTextToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteTextToolStripMenuItem.Name = "deleteTextToolStripMenuItem";
            resources.ApplyResources(this.deleteTextToolStripMenuItem, "deleteTextToolStripMenuItem");
            this.deleteTextToolStripMenuItem.Click += new System.EventHandler(this.deleteTextToolStripMenuItem_Click);
            // 
            // semanticContextMenuStrip
            // 
            this.semanticContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandCollapseSemanticToolStripMenuItem,
            this.separator1SemanticToolStripMenuItem,
            this.slotRestrictionTypesSemanticToolStripMenuItem,
            this.separator2SemanticToolStripMenuItem,
            this.changeSemanticToolStripMenuItem,
            this.separator3SemanticToolStripMenuItem,
            this.relatedSemanticsSemanticToolStripMenuItem,
            this.relatedSemanticAndTermTagsSemanticToolStripMenuItem,
            this.relatedTermTagsSemanticToolStripMenuItem,
            this.relatedTermsSemanticToolStripMenuItem,
            this.separator4SemanticToolStripMenuItem,
            this.deleteSemanticToolStripMenuItem});
            this.semanticContextMenuStrip.Name = "patternContextMenuStrip";
            resources.ApplyResources(this.semanticContextMenuStrip, "semanticContextMenuStrip");
            this.semanticContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.semanticContextMenuStrip_Opening);
            // 
            // expandCollapseSemanticToolStripMenuItem
            // 
            this.expandCollapseSemanticToolStripMenuItem.Name = "expandCollapseSemanticToolStripMenuItem";
            resources.ApplyResources(this.expandCollapseSemanticToolStripMenuItem, "expandCollapseSemanticToolStripMenuItem");
            // 
            // separator1SemanticToolStripMenuItem
            // 
            this.separator1SemanticToolStripMenuItem.Name = "separator1SemanticToolStripMenuItem";
            resources.ApplyResources(this.separator1SemanticToolStripMenuItem, "separator1SemanticToolStripMenuItem");
            // 
            // slotRestrictionTypesSemanticToolStripMenuItem
            // 
            this.slotRestrictionTypesSemanticToolStripMenuItem.Name = "slotRestrictionTypesSemanticToolStripMenuItem";
            resources.ApplyResources(this.slotRestrictionTypesSemanticToolStripMenuItem, "slotRestrictionTypesSemanticToolStripMenuItem");
            // 
            // separator2SemanticToolStripMenuItem
            // 
            this.separator2SemanticToolStripMenuItem.Name = "separator2SemanticToolStripMenuItem";
            resources.ApplyResources(this.separator2SemanticToolStripMenuItem, "separator2SemanticToolStripMenuItem");
            // 
            // changeSemanticToolStripMenuItem
            // 
            this.changeSemanticToolStripMenuItem.Name = "changeSemanticToolStripMenuItem";
            resources.ApplyResources(this.changeSemanticToolStripMenuItem, "changeSemanticToolStripMenuItem");
            this.changeSemanticToolStripMenuItem.Click += new System.EventHandler(this.changeToolStripMenuItem_Click);
            // 
            // separator3SemanticToolStripMenuItem
            // 
            this.separator3SemanticToolStripMenuItem.Name = "separator3SemanticToolStripMenuItem";
            resources.ApplyResources(this.separator3SemanticToolStripMenuItem, "separator3SemanticToolStripMenuItem");
            // 
            // relatedSemanticsSemanticToolStripMenuItem
            // 
            this.relatedSemanticsSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticCluster;
            this.relatedSemanticsSemanticToolStripMenuItem.Name = "relatedSemanticsSemanticToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticsSemanticToolStripMenuItem, "relatedSemanticsSemanticToolStripMenuItem");
            // 
            // relatedSemanticAndTermTagsSemanticToolStripMenuItem
            // 
            this.relatedSemanticAndTermTagsSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SemanticAndTermTag;
            this.relatedSemanticAndTermTagsSemanticToolStripMenuItem.Name = "relatedSemanticAndTermTagsSemanticToolStripMenuItem";
            resources.ApplyResources(this.relatedSemanticAndTermTagsSemanticToolStripMenuItem, "relatedSemanticAndTermTagsSemanticToolStripMenuItem");
            // 
            // relatedTermTagsSemanticToolStripMenuItem
            // 
            this.relatedTermTagsSemanticToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherTermTagsForTheExampleSemanticToolStripMenuItem,
            this.hierarchicalRelatedTermTagsSemanticToolStripMenuItem});
            this.relatedTermTagsSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermTagGreen;
            this.relatedTermTagsSemanticToolStripMenuItem.Name = "relatedTermTagsSemanticToolStripMenuItem";
            resources.ApplyResources(this.relatedTermTagsSemanticToolStripMenuItem, "relatedTermTagsSemanticToolStripMenuItem");
            // 
            // otherTermTagsForTheExampleSemanticToolStripMenuItem
            // 
            resources.ApplyResources(this.otherTermTagsForTheExampleSemanticToolStripMenuItem, "otherTermTagsForTheExampleSemanticToolStripMenuItem");
            this.otherTermTagsForTheExampleSemanticToolStripMenuItem.Name = "otherTermTagsForTheExampleSemanticToolStripMenuItem";
            // 
            // hierarchicalRelatedTermTagsSemanticToolStripMenuItem
            // 
            resources.ApplyResources(this.hierarchicalRelatedTermTagsSemanticToolStripMenuItem, "hierarchicalRelatedTermTagsSemanticToolStripMenuItem");
            this.hierarchicalRelatedTermTagsSemanticToolStripMenuItem.Name = "hierarchicalRelatedTermTagsSemanticToolStripMenuItem";
            // 
            // relatedTermsSemanticToolStripMenuItem
            // 
            this.relatedTermsSemanticToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relatedBroaderTermsSemanticToolStripMenuItem,
            this.relatedNarrowerTermsSemanticToolStripMenuItem,
            this.relatedSynonymsSemanticToolStripMenuItem,
            this.relatedTermsRelatedTermsSemanticToolStripMenuItem});
            this.relatedTermsSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedTermsSemanticToolStripMenuItem.Name = "relatedTermsSemanticToolStripMenuItem";
            resources.ApplyResources(this.relatedTermsSemanticToolStripMenuItem, "relatedTermsSemanticToolStripMenuItem");
            // 
            // relatedBroaderTermsSemanticToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedBroaderTermsSemanticToolStripMenuItem, "relatedBroaderTermsSemanticToolStripMenuItem");
            this.relatedBroaderTermsSemanticToolStripMenuItem.Name = "relatedBroaderTermsSemanticToolStripMenuItem";
            // 
            // relatedNarrowerTermsSemanticToolStripMenuItem
            // 
            resources.ApplyResources(this.relatedNarrowerTermsSemanticToolStripMenuItem, "relatedNarrowerTermsSemanticToolStripMenuItem");
            this.relatedNarrowerTermsSemanticToolStripMenuItem.Name = "relatedNarrowerTermsSemanticToolStripMenuItem";
            // 
            // relatedSynonymsSemanticToolStripMenuItem
            // 
            this.relatedSynonymsSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.SynonymImage;
            this.relatedSynonymsSemanticToolStripMenuItem.Name = "relatedSynonymsSemanticToolStripMenuItem";
            resources.ApplyResources(this.relatedSynonymsSemanticToolStripMenuItem, "relatedSynonymsSemanticToolStripMenuItem");
            // 
            // relatedTermsRelatedTermsSemanticToolStripMenuItem
            // 
            this.relatedTermsRelatedTermsSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.TermImage;
            this.relatedTermsRelatedTermsSemanticToolStripMenuItem.Name = "relatedTermsRelatedTermsSemanticToolStripMenuItem";
            resources.ApplyResources(this.relatedTermsRelatedTermsSemanticToolStripMenuItem, "relatedTermsRelatedTermsSemanticToolStripMenuItem");
            // 
            // separator4SemanticToolStripMenuItem
            // 
            this.separator4SemanticToolStripMenuItem.Name = "separator4SemanticToolStripMenuItem";
            resources.ApplyResources(this.separator4SemanticToolStripMenuItem, "separator4SemanticToolStripMenuItem");
            // 
            // deleteSemanticToolStripMenuItem
            // 
            this.deleteSemanticToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteSemanticToolStripMenuItem.Name = "deleteSemanticToolStripMenuItem";
            resources.ApplyResources(this.deleteSemanticToolStripMenuItem, "deleteSemanticToolStripMenuItem");
            this.deleteSemanticToolStripMenuItem.Click += new System.EventHandler(this.deleteSemanticToolStripMenuItem_Click);
            // 
            // SyntaxSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newBoilerPlateTableLayoutPanel);
            this.Name = "SyntaxSetup";
            this.SizeChanged += new System.EventHandler(this.SyntaxSetup_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.newBoilerPlateTableLayoutPanel.ResumeLayout(false);
            this.newBoilerPlateTableLayoutPanel.PerformLayout();
            this.openSelectionContextMenuStrip.ResumeLayout(false);
            this.addSlotTableLayoutPanel.ResumeLayout(false);
            this.patternContextMenuStrip.ResumeLayout(false);
            this.semanticAndTermTagContextMenuStrip.ResumeLayout(false);
            this.termTagContextMenuStrip.ResumeLayout(false);
            this.termContextMenuStrip.ResumeLayout(false);
            this.textContextMenuStrip.ResumeLayout(false);
            this.semanticContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
