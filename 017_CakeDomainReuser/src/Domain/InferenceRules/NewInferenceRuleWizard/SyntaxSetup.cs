/*
 * Keeps a selection track bar and two slot commands in step with the columns of the slot panel,
 * and sends the context-menu entries of restriction controls either to events the host handles or
 * to local removal. The panel's column count drives the selection logic: SlotCount is derived from
 * it, and RefreshSelectionRange sets the track bar's maximum from it. RefreshSelectionRange also
 * enables the selection commands only for a non-empty range, and it runs after every handler that
 * can change the slots or the range. The restriction handlers share GetSourceControl to find the
 * control a menu was opened over; the Opening handlers cancel any menu that has no such control.
 * Adding, changing and opening are raised as events, and only deletion edits the controls here.
 */
namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The WinForms syntax setup (the code half of its designer file): the slots of the pattern in the slot panel's
    /// columns, the track bar above them selecting a range of slots, and the context menus of the restrictions (by kind:
    /// pattern, semantic and word type, word type, term, text, semantic). Changing or opening a restriction and adding a
    /// slot are asked of the host through events; deleting takes the restriction (or the selected slots) out of the panel.
    /// </summary>
    public partial class SyntaxSetup : UserControl
    {
        /// <summary>
        /// Holds the designer-created components so that Dispose can release them together; Dispose
        /// checks it for null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel newBoilerPlateTableLayoutPanel;
        /// <summary>
        /// Its left and right values bound the selected slot columns as a half-open range, and
        /// RefreshSelectionRange keeps its Maximum in line with the slot count.
        /// </summary>
        private Cake.DomainReuser.PL.DoubleTrackBar.DoubleTrackBar selectDoubleTrackBar;
        private System.Windows.Forms.ContextMenuStrip openSelectionContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openTheSelectionInANewWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedSlotsToolStripMenuItem;
        private Ascend.Windows.Forms.GradientLine topPatternSyntaxSeparatorGradientLine;
        /// <summary>
        /// Its column count is the only source of the slot count, and the selected-slots deletion
        /// clears its cells by column and row.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel addSlotTableLayoutPanel;
        private KnowledgeManager.PL.Patterns.Wizard.Slots.Add add1;
        private Ascend.Windows.Forms.GradientLine topSampleSentenceSeparatorLine;
        private KnowledgeManager.PL.Patterns.Wizard.GraphicToken.GraphicTokens blankGraphicTokensAtSampleSentenceRow;
        private Ascend.Windows.Forms.GradientLine bottomSampleSentenceSeparatorLine;
        private KnowledgeManager.PL.Patterns.Wizard.GraphicToken.GraphicTokens blankGraphicTokensAtSlotAdvancedSetupRow;
        private Ascend.Windows.Forms.GradientLine legendSeparatorLineBottom;
        private System.Windows.Forms.Panel optionPanel;
        private System.Windows.Forms.ContextMenuStrip patternContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1PatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandCollapsePatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2PatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slotRestrictionTypesPatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3PatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changePatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator4PatternToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePatternToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip semanticAndTermTagContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandCollapseSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1SemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slotRestrictionTypesSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2SemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3SemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticAndTermTagsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermTagsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherTermTagsForTheExampleSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hierarchicalRelatedTermTagsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedBroaderTermsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedNarrowerTermsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSynonymTermsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsRelatedTermsSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator4SemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSemanticAndTermTagToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip termTagContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandCollapseTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1TermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slotRestrictionTypesTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2TermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3TermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticAndTermTagsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermTagsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherTermTagsForTheExampleTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hierarchicalRelatedTermTagsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedBroaderTermsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedNarrowerTermsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSynonymsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsRelatedTermsTermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator4TermTagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTermTagToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip termContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandCollapseTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1TermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slotRestrictionTypesTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2TermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3TermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticAndTermTagsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermTagsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherTermTagsForTheExampleTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hierarchicalRelatedTermTagsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedBroaderTermsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedNarrowerTermsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSynonymsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsRelatedTermsTermToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator4TermToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTermToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip textContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandCollapseTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slotRestrictionTypesTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTextToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip semanticContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandCollapseSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator1SemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slotRestrictionTypesSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator2SemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator3SemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSemanticAndTermTagsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermTagsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherTermTagsForTheExampleSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hierarchicalRelatedTermTagsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedBroaderTermsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedNarrowerTermsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSynonymsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedTermsRelatedTermsSemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator4SemanticToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSemanticToolStripMenuItem;
        // The designer begins and ends its initialization without creating it.
        private System.Windows.Forms.ErrorProvider errorProvider1 = new System.Windows.Forms.ErrorProvider();

        public SyntaxSetup()
        {
            // Must run first, because the next two lines read the error provider's owner, the
            // track bar and the slot panel, which must already exist.
            this.InitializeComponent();
            // Binding the provider to this control lets any error it shows appear beside this
            // control's children.
            this.errorProvider1.ContainerControl = this;
            // Sets the track bar's first maximum and the states of the two selection commands
            // before the control is shown.
            this.RefreshSelectionRange();
        }

        /// <summary>
        /// The user asked for a new slot.
        /// </summary>
        public event EventHandler AddSlotNeeded;

        /// <summary>
        /// The user asked to change the restriction control given as sender.
        /// </summary>
        public event EventHandler ChangeSlotRestrictionNeeded;

        /// <summary>
        /// The user asked to open the sub-pattern restriction control given as sender.
        /// </summary>
        public event EventHandler OpenPatternNeeded;

        /// <summary>
        /// The user asked to open the selected slots (from the first to the last selected column) as a pattern.
        /// </summary>
        public event EventHandler OpenSelectionNeeded;

        /// <summary>
        /// The first selected slot column.
        /// </summary>
        public int FirstSelectedSlot
        {
            get
            {
                // This is a zero-based column index; with LastSelectedSlot it forms a half-open
                // range, so left 1 and right 3 select columns 1 and 2.
                return this.selectDoubleTrackBar.ValueLeft;
            }
        }

        /// <summary>
        /// The column after the last selected slot.
        /// </summary>
        public int LastSelectedSlot
        {
            get
            {
                // Can reach the track bar's Maximum, which is 1 even when there are no slots, so
                // code that indexes columns clamps it to SlotCount, as the delete handler does.
                return this.selectDoubleTrackBar.ValueRight;
            }
        }

        /// <summary>
        /// Releases the designer components and also the error provider, which is disposed directly
        /// here because the field initializer creates it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                this.errorProvider1.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// With four panel columns the count is three; Math.Max returns zero rather than minus one
        /// if the panel has no columns at all.
        /// </summary>
        private int SlotCount
        {
            get
            {
                // The last column of the slot panel holds the add button.
                return Math.Max(0, this.addSlotTableLayoutPanel.ColumnCount - 1);
            }
        }

        private void RefreshSelectionRange()
        {
            // The maximum never drops below 1, so the track bar keeps a usable range when the
            // panel holds no slots.
            this.selectDoubleTrackBar.Maximum = Math.Max(1, this.SlotCount);
            // A selection needs at least one slot and a right value strictly past the left: left 2
            // and right 2 select nothing and disable both commands, while left 0 and right 1
            // select the first slot.
            bool hasSelection = this.SlotCount > 0 && this.LastSelectedSlot > this.FirstSelectedSlot;
            this.openTheSelectionInANewWindowsToolStripMenuItem.Enabled = hasSelection;
            this.deleteSelectedSlotsToolStripMenuItem.Enabled = hasSelection;
        }

        /// <summary>
        /// Resizing is one trigger that re-reads the column count, so it also picks up column
        /// changes that did not pass through this control's own handlers.
        /// </summary>
        private void SyntaxSetup_SizeChanged(object sender, EventArgs e)
        {
            this.RefreshSelectionRange();
        }

        /// <summary>
        /// Moving either thumb decides again whether the range is empty, which turns the selection
        /// commands on or off.
        /// </summary>
        private void selectDoubleTrackBar_LeftValueChanged(object sender, EventArgs e)
        {
            this.RefreshSelectionRange();
        }

        private void selectDoubleTrackBar_RightValueChanged(object sender, EventArgs e)
        {
            this.RefreshSelectionRange();
        }

        /// <summary>
        /// The sender raised is this control and not the range, so a handler reads
        /// FirstSelectedSlot and LastSelectedSlot to learn which columns to open.
        /// </summary>
        private void openTheSelectionInANewWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The range is checked again at click time, because the item's Enabled state reflects
            // only the last refresh.
            if (this.LastSelectedSlot > this.FirstSelectedSlot && this.OpenSelectionNeeded != null)
            {
                this.OpenSelectionNeeded(this, EventArgs.Empty);
            }
        }

        private void deleteSelectedSlotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Columns are visited from the last selected down to the first, with the end clamped
            // to SlotCount so that the add button's column is never visited. For example,
            // FirstSelectedSlot 1, LastSelectedSlot 6 and SlotCount 5 clear columns 4, 3, 2 and 1
            // and leave column 5 alone.
            for (int column = Math.Min(this.LastSelectedSlot, this.SlotCount) - 1; column >= this.FirstSelectedSlot; column--)
            {
                // Every row of the column is cleared, from the bottom row up to row zero.
                for (int row = this.addSlotTableLayoutPanel.RowCount - 1; row >= 0; row--)
                {
                    // Empty cells return null and are skipped.
                    Control control = this.addSlotTableLayoutPanel.GetControlFromPosition(column, row);
                    if (control != null)
                    {
                        // The control is taken out of the panel before it is disposed, so the
                        // panel never keeps a disposed child.
                        this.addSlotTableLayoutPanel.Controls.Remove(control);
                        control.Dispose();
                    }
                }
            }

            // Re-applies the track bar maximum and the command states once the controls have been
            // removed.
            this.RefreshSelectionRange();
        }

        /// <summary>
        /// Raises AddSlotNeeded with this control as sender and no arguments. Event handlers run
        /// synchronously, so the refresh that follows sees any column a handler added.
        /// </summary>
        private void add_Click(object sender, EventArgs e)
        {
            // With no subscriber the click only refreshes the selection state.
            if (this.AddSlotNeeded != null)
            {
                this.AddSlotNeeded(this, EventArgs.Empty);
            }

            this.RefreshSelectionRange();
        }

        /// <summary>
        /// A restriction's menu opens only over a restriction control.
        /// </summary>
        private void RestrictionContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The cast guards against a sender of another type; in that case the menu is cancelled
            // as well.
            ContextMenuStrip contextMenuStrip = sender as ContextMenuStrip;
            // Cancelling when there is no source control means the change, open and delete entries
            // never run without a restriction to act on; those handlers still check for null
            // themselves.
            e.Cancel = contextMenuStrip == null || contextMenuStrip.SourceControl == null;
        }

        private void patternContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // All six menu kinds share one opening rule, and each Opening handler only forwards to
            // it.
            this.RestrictionContextMenuStrip_Opening(sender, e);
        }

        private void semanticAndTermTagContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.RestrictionContextMenuStrip_Opening(sender, e);
        }

        private void termTagContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.RestrictionContextMenuStrip_Opening(sender, e);
        }

        private void termContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.RestrictionContextMenuStrip_Opening(sender, e);
        }

        private void textContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.RestrictionContextMenuStrip_Opening(sender, e);
        }

        private void semanticContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.RestrictionContextMenuStrip_Opening(sender, e);
        }

        /// <summary>
        /// The restriction control the menu of a clicked entry was opened over.
        /// </summary>
        private static Control GetSourceControl(object menuItem)
        {
            // Follows the clicked item to the strip that owns it.
            ToolStripItem toolStripItem = menuItem as ToolStripItem;
            // An item on a submenu is owned by its dropdown and not by the ContextMenuStrip, so
            // for such an item this cast fails and the method returns null.
            ContextMenuStrip contextMenuStrip = toolStripItem != null ? toolStripItem.Owner as ContextMenuStrip : null;
            return contextMenuStrip != null ? contextMenuStrip.SourceControl : null;
        }

        /// <summary>
        /// Works only from the clicked item, so it can serve the change entry of any menu kind.
        /// </summary>
        private void changeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control restriction = GetSourceControl(sender);
            if (restriction != null && this.ChangeSlotRestrictionNeeded != null)
            {
                // The restriction control is passed as sender in place of this control, so a
                // handler learns which restriction to change.
                this.ChangeSlotRestrictionNeeded(restriction, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Follows the same path as the change handler, but raises OpenPatternNeeded with the
        /// restriction control as sender.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control restriction = GetSourceControl(sender);
            if (restriction != null && this.OpenPatternNeeded != null)
            {
                this.OpenPatternNeeded(restriction, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the restriction from whatever parent holds it, which need not be the slot panel,
        /// and then disposes it.
        /// </summary>
        private void DeleteRestriction(object menuItem)
        {
            Control restriction = GetSourceControl(menuItem);
            // A control that is already detached has no parent and is left untouched.
            if (restriction != null && restriction.Parent != null)
            {
                restriction.Parent.Controls.Remove(restriction);
                restriction.Dispose();
            }
        }

        private void deletePatternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each delete entry passes on its clicked item, so GetSourceControl can find the menu
            // it came from.
            this.DeleteRestriction(sender);
        }

        private void deleteSemanticAndTermTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteRestriction(sender);
        }

        private void deleteTermTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteRestriction(sender);
        }

        private void deleteTermToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteRestriction(sender);
        }

        private void deleteTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteRestriction(sender);
        }

        private void deleteSemanticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteRestriction(sender);
        }

        /// <summary>
        /// The word-type entry's submenu opens as the mouse reaches it.
        /// </summary>
        private void expandCollapseTermTagToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            // Only an item that has submenu entries opens a dropdown; for any other sender this
            // does nothing.
            if (menuItem != null && menuItem.HasDropDownItems)
            {
                // Opens the submenu on hover, without a click.
                menuItem.ShowDropDown();
            }
        }
    }
}
