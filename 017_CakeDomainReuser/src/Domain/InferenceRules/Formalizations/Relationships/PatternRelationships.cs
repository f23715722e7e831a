/*
 * Fills a read-only grid with one row per relationship a rule generates, either for one stored
 * rule or for every rule in the engine ordered by code, and shows how many relationships and rules
 * were listed. Each row keeps its rule in Tag. Double-click and the context menu use that rule to
 * raise one of two events, which ask the host to open the rule wizard in full or at step 3 only.
 * Init must succeed before anything is listed, because listing reads the engine through the data
 * store. A wizard that closes with OK reloads the list, and errors while listing or editing are
 * logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.InferenceRules.Formalizations.Relationships
{
    /// <summary>
    /// The relationships viewpoint of the formalizations: one row per relationship a rule generates (the rule, and the
    /// sides: each slot's role and its semantic kind), for every rule or for the one given. The full wizard, or only its
    /// relationships step (3), is asked of the main window.
    /// </summary>
    public class PatternRelationships : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// Wizard step 3 as the int that OnShowWizardForPatternOnlyStepN expects. The second menu
        /// entry passes it to EditPatterns.
        /// </summary>
        private const int RelationshipsStep = (int)KnowledgeManager.PL.Patterns.Wizard.SimpleWizardStep.STEP_3_RSHPS;

        private readonly DataGridView relationshipsDataGridView;

        private readonly Label countLabel;

        /// <summary>
        /// Rule whose relationships are listed; null lists every rule. Only Init sets it.
        /// </summary>
        private Pattern myPattern;

        /// <summary>
        /// Handlers return the wizard's DialogResult, and only OK reloads the list.
        /// </summary>
        public delegate DialogResult ShowWizardForPatternEventHandler(Pattern inferenceRule, bool showFormalizationRelationships, bool showFormalizationProperties);

        public delegate DialogResult ShowWizardForPatternOnlyStepNEventHandler(Pattern inferenceRule, int stepNumber, Type controlType);

        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternEventHandler OnShowWizardForPatternNeeded;

        [Browsable(true)]
        [Category("knowledgeMANANGER")]
        public event ShowWizardForPatternOnlyStepNEventHandler OnShowWizardForPatternOnlyStepN;

        public PatternRelationships()
        {
            // With AllowUserToAddRows off, Rows.Count includes no blank new row, so the count
            // label can use it as the number of relationships.
            this.relationshipsDataGridView = new DataGridView
                                                 {
                                                     Dock = DockStyle.Fill,
                                                     ReadOnly = true,
                                                     AllowUserToAddRows = false,
                                                     AllowUserToDeleteRows = false,
                                                     SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                                                     AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                                                     RowHeadersVisible = false
                                                 };
            this.relationshipsDataGridView.Columns.Add("IdColumn", "Id");
            this.relationshipsDataGridView.Columns.Add("PatternColumn", "Pattern");
            this.relationshipsDataGridView.Columns.Add("RelationshipColumn", "Relationship");

            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            contextMenuStrip.Items.Add("Full wizard", null, (sender, e) => this.EditPatterns(null));
            contextMenuStrip.Items.Add("Relationships only (step 3)", null, (sender, e) => this.EditPatterns(RelationshipsStep));
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            contextMenuStrip.Items.Add("Refresh", null, (sender, e) => this.RefreshAfterApplyFiltersInView());
            this.relationshipsDataGridView.ContextMenuStrip = contextMenuStrip;
            // Double-click opens the full wizard for the current row's rule.
            this.relationshipsDataGridView.CellDoubleClick += (sender, e) => this.EditPatterns(null);

            this.countLabel = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 20 };
            // The grid is added before the label. WinForms docks controls in reverse collection
            // order, so the label takes its bottom strip first and the grid fills the rest.
            this.Controls.Add(this.relationshipsDataGridView);
            this.Controls.Add(this.countLabel);
            this.MainControl = this.relationshipsDataGridView;
        }

        /// <summary>
        /// Shows the relationships of the given rule, or of every rule when it is null.
        /// </summary>
        public bool Init(DataStore dataStore, Pattern selectedPattern)
        {
            // If the base Init fails, the rule is not stored and the grid stays empty.
            bool result = base.Init(dataStore);
            if (result)
            {
                this.myPattern = selectedPattern;
                this.RefreshAfterApplyFiltersInView();
            }

            return result;
        }

        /// <summary>
        /// Lists the relationships again from the engine.
        /// </summary>
        public void RefreshAfterApplyFiltersInView()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Clearing first makes every refresh a full reload rather than an append.
                this.relationshipsDataGridView.Rows.Clear();
                int patternsCount = 0;
                // Copies all rules into a list ordered by InternalCode, so rows always follow rule
                // codes. A single given rule becomes a one-item list.
                IEnumerable<Pattern> patterns = this.myPattern != null
                                                    ? new List<Pattern> { this.myPattern }
                                                    : this.dataStore.Engine.Patterns.Values.OrderBy(pattern => pattern.InternalCode).ToList();
                foreach (Pattern pattern in patterns)
                {
                    bool hasRelationships = false;
                    // Each item yielded is one relationship, given as its list of sides. A rule
                    // that yields nothing adds no row and is not counted.
                    foreach (List<Pattern_SLOT_RSHP_Info> sides in pattern.RSHPsToGenerate())
                    {
                        int row = this.relationshipsDataGridView.Rows.Add(pattern.InternalCode, pattern.DescriptionFormat, GetRelationshipText(sides));
                        this.relationshipsDataGridView.Rows[row].Tag = pattern;
                        hasRelationships = true;
                    }

                    // Example: rules yielding 2, 0 and 1 relationships give 3 rows and
                    // patternsCount 2, shown as "3 relationships in 2 rules".
                    if (hasRelationships)
                    {
                        patternsCount++;
                    }
                }

                this.countLabel.Text = string.Format("{0} relationships in {1} rules", this.relationshipsDataGridView.Rows.Count, patternsCount);
            }
            catch (Exception ex)
            {
                // After an error the grid keeps the rows added so far and the count label keeps
                // its old text. The finally block still restores the cursor.
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            // dataStore is null until Init has run, so a refresh before then only repaints.
            if (this.dataStore != null)
            {
                this.RefreshAfterApplyFiltersInView();
            }
        }

        /// <summary>
        /// A null list gives empty text, and null sides are skipped. Each side shows its role, then
        /// its slot position plus 1 when it has a slot, then its semantic kind's NameFormat in
        /// brackets. A side with role R, slot position 0 and kind K reads "R 1 (K)", and sides are
        /// joined with " - ".
        /// </summary>
        private static string GetRelationshipText(List<Pattern_SLOT_RSHP_Info> sides)
        {
            return sides == null
                       ? string.Empty
                       : string.Join(" - ", sides.Where(side => side != null).Select(side =>
                               side.RoleOfTheSLOT + (side.PatternSLOT != null ? " " + (side.PatternSLOT.Position + 1) : string.Empty) +
                               (side.SemanticKindOfTheSLOT != null ? " (" + side.SemanticKindOfTheSLOT.NameFormat + ")" : string.Empty)));
        }

        private DialogResult EditPatterns(int? stepNumber)
        {
            DialogResult result = DialogResult.None;
            try
            {
                // The rule comes from the Tag set while listing. With no current row, nothing
                // opens.
                Pattern pattern = this.relationshipsDataGridView.CurrentRow != null ? this.relationshipsDataGridView.CurrentRow.Tag as Pattern : null;
                // Both events need handlers even though each call raises only one of them.
                // Otherwise the method returns None and nothing opens.
                if (pattern != null && this.OnShowWizardForPatternNeeded != null && this.OnShowWizardForPatternOnlyStepN != null)
                {
                    result = stepNumber.HasValue
                                 ? this.OnShowWizardForPatternOnlyStepN(pattern, stepNumber.Value, this.GetType())
                                 : this.OnShowWizardForPatternNeeded(pattern, true, false);
                    if (result == DialogResult.OK)
                    {
                        this.RefreshAfterApplyFiltersInView();
                    }
                }
            }
            catch (Exception exp)
            {
                LogV15.GetInstance().WriteException(exp);
                // A failure in the wizard or in the reload is logged and reported in a warning box
                // owned by this control's form. result keeps the value it had, which is None if no
                // handler returned.
                MessageBox.Show(this.FindForm(), KnowledgeManager.PL.Properties.InferenceRuleResources.GetCannotEditInferenceRuleMessage(), Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }
    }
}
