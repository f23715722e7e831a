using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Rshp;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Patterns.Wizard;
using KnowledgeManager.PL.Patterns.Wizard.GraphicToken;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard
{
    /// <summary>
    /// The new-rule wizard in WinForms dialogs, one per step: the sample sentence (analysed into slots), the syntax
    /// setup (a restriction per slot and the rule's description; a slot left without restriction is refused), the
    /// relationship drawn between the slots (GraphicRshp) and a metaproperty whose value is a slot
    /// (AttributeSlotTypeUserControl). Back returns to the previous step, Cancel leaves the engine as it was, Finish
    /// writes the rule.
    /// </summary>
    public class NewStandardBoilerPlateWizardControllerInForms : NewStandardBoilerPlateWizardController
    {
        private const int LastStep = (int)SimpleWizardStep.STEP_4_METAS;

        public NewStandardBoilerPlateWizardControllerInForms(DataStore dataStore)
            : base(dataStore)
        {
        }

        /// <summary>
        /// A new rule from a sentence typed in the first step.
        /// </summary>
        public DialogResult ShowWizard()
        {
            return ShowWizard(null);
        }

        /// <summary>
        /// A new rule from the sentence given (the first step shows it, to be changed or taken).
        /// </summary>
        public DialogResult ShowWizard(string sentence)
        {
            Sentence = sentence;
            return RunSteps((int)SimpleWizardStep.STEP_1_GETSENTENCE);
        }

        /// <summary>
        /// The rule opened in the wizard: at its relationships or its metaproperties when asked for, else at its
        /// syntax.
        /// </summary>
        public DialogResult ShowWizardForPattern(Pattern pattern, bool showFormalizationRelationships, bool showFormalizationProperties)
        {
            SimpleWizardStep step = showFormalizationRelationships ? SimpleWizardStep.STEP_3_RSHPS
                : showFormalizationProperties ? SimpleWizardStep.STEP_4_METAS : SimpleWizardStep.STEP_2_SYNTAX;
            return ShowWizardForPattern(pattern, (int)step);
        }

        /// <summary>
        /// The rule opened in the wizard at the step given.
        /// </summary>
        public DialogResult ShowWizardForPattern(Pattern pattern, int stepNumber)
        {
            if (pattern == null)
            {
                return DialogResult.Abort;
            }
            LoadPattern(pattern);
            return RunSteps(Math.Max((int)SimpleWizardStep.STEP_2_SYNTAX, Math.Min(LastStep, stepNumber)));
        }

        /// <summary>
        /// The rule opened for edition, at its syntax.
        /// </summary>
        public DialogResult ShowWizardForPattern(Pattern pattern, WizardOption option)
        {
            return ShowWizardForPattern(pattern, (int)SimpleWizardStep.STEP_2_SYNTAX);
        }

        /// <summary>
        /// A suggested rule: a new one from the suggested sentence, opened at the step given.
        /// </summary>
        public DialogResult ShowWizardForSuggestions(int stepNumber, string sentence)
        {
            return ShowWizardForSuggestions(stepNumber, sentence, null);
        }

        /// <summary>
        /// A suggested rule: the live rule of that description when there is one, else a new one from the suggested
        /// sentence (analysed first when the step asked for is past the sentence), opened at the step given.
        /// </summary>
        public DialogResult ShowWizardForSuggestions(int stepNumber, string sentence, string patternDescription)
        {
            Pattern pattern = string.IsNullOrWhiteSpace(patternDescription) ? null
                : dataStore.Engine.Patterns.Values.FirstOrDefault(p => p.State != CAKEElementState.Deleted && p.Description == patternDescription);
            if (pattern != null)
            {
                return ShowWizardForPattern(pattern, stepNumber);
            }
            Sentence = sentence;
            if (stepNumber > (int)SimpleWizardStep.STEP_1_GETSENTENCE && !AnalyseSentence(sentence))
            {
                stepNumber = (int)SimpleWizardStep.STEP_1_GETSENTENCE;
            }
            return RunSteps(Math.Max((int)SimpleWizardStep.STEP_1_GETSENTENCE, Math.Min(LastStep, stepNumber)));
        }

        /// <summary>
        /// Shows the steps from the one given until the rule is written (OK) or the wizard is cancelled.
        /// </summary>
        private DialogResult RunSteps(int step)
        {
            DialogResult result = DialogResult.Cancel;
            bool done = false;
            while (!done)
            {
                SetStatusNeeded_Internal(Resources.Loading_BoilerPlate);
                DialogResult stepResult = ShowStep(step);
                SetStatusNeeded_Internal(Resources.Status_Ready);
                if (stepResult == DialogResult.Retry)
                {
                    step--;
                }
                else if (stepResult == DialogResult.Ignore)
                {
                    // The step changed its own layout (a slot deleted): shown again.
                }
                else if (stepResult == DialogResult.OK && step < LastStep)
                {
                    step++;
                }
                else
                {
                    result = stepResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
                    done = true;
                }
            }
            if (result == DialogResult.Cancel)
            {
                OnPatternCancelled(GetType(), false);
            }
            return result;
        }

        /// <summary>
        /// One step's dialog: its controls, Back (Retry), Next or Finish (OK, once the step validates; else the reason
        /// is shown and the dialog stays) and Cancel.
        /// </summary>
        private DialogResult ShowStep(int step)
        {
            using (Form form = new Form())
            {
                form.Name = "NewInferenceRuleWizardStep" + step;
                form.Text = string.Format("{0} ({1}/{2})", Resources.BoilerplateWizard, step, LastStep);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(680, 380);
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;

                Panel content = new Panel { Name = "contentPanel", Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(8) };
                Label messageLabel = new Label { Name = "messageLabel", Dock = DockStyle.Fill, ForeColor = Color.DarkRed, TextAlign = ContentAlignment.MiddleLeft };
                ErrorProvider errorProvider = new ErrorProvider { ContainerControl = form };
                Button backButton = new Button { Name = "backButton", Text = "< Back", DialogResult = DialogResult.Retry, Enabled = step > (int)SimpleWizardStep.STEP_1_GETSENTENCE && (EditingInferenceRule == null || step > (int)SimpleWizardStep.STEP_2_SYNTAX) };
                Button nextButton = new Button { Name = step < LastStep ? "nextButton" : "finishButton", Text = step < LastStep ? "Next >" : "Finish" };
                Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
                TableLayoutPanel buttons = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 40, ColumnCount = 4, RowCount = 1 };
                buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
                buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
                buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
                buttons.Controls.Add(messageLabel, 0, 0);
                buttons.Controls.Add(backButton, 1, 0);
                buttons.Controls.Add(nextButton, 2, 0);
                buttons.Controls.Add(cancelButton, 3, 0);
                form.Controls.Add(content);
                form.Controls.Add(buttons);
                form.CancelButton = cancelButton;

                Func<Control, string> validate;
                switch ((SimpleWizardStep)step)
                {
                    case SimpleWizardStep.STEP_1_GETSENTENCE:
                        validate = BuildSentenceStep(content);
                        break;
                    case SimpleWizardStep.STEP_2_SYNTAX:
                        validate = BuildSyntaxStep(content);
                        break;
                    case SimpleWizardStep.STEP_3_RSHPS:
                        validate = BuildRelationshipStep(content);
                        break;
                    default:
                        validate = BuildMetapropertyStep(content);
                        break;
                }

                nextButton.Click += (sender, e) =>
                {
                    errorProvider.Clear();
                    messageLabel.Text = string.Empty;
                    string message;
                    Control wrongControl = null;
                    try
                    {
                        message = validate(content);
                        wrongControl = content.Tag as Control;
                    }
                    catch (Exception ex)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                        message = Resources.CANNOT_INSERT_PATTERN;
                    }
                    if (message == null)
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        messageLabel.Text = message;
                        errorProvider.SetError(wrongControl ?? nextButton, message);
                    }
                };
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Step 1: the sentence; Next analyses it into tokens and slots (again only when it changed).
        /// </summary>
        private Func<Control, string> BuildSentenceStep(Control content)
        {
            Label label = new Label { Name = "sentenceLabel", Text = Resources.Sentence, Location = new Point(8, 12), AutoSize = true };
            TextBox sentenceTextBox = new TextBox { Name = "sentenceTextBox", Location = new Point(8, 36), Width = 640, Text = Sentence ?? string.Empty };
            content.Controls.Add(label);
            content.Controls.Add(sentenceTextBox);
            return control =>
            {
                content.Tag = sentenceTextBox;
                if (sentenceTextBox.Text == Sentence && SlotSetups.Count > 0)
                {
                    return null;
                }
                return AnalyseSentence(sentenceTextBox.Text) ? null : Resources.CANNOT_INDEX_SENTENCE;
            };
        }

        /// <summary>
        /// Step 2: the rule's description and a row per slot: its tokens, its restriction, a button that chooses a
        /// term tag (017's term picker), one that clears the restriction and one that deletes the slot. Next needs every
        /// slot restricted and a description no other rule has.
        /// </summary>
        private Func<Control, string> BuildSyntaxStep(Control content)
        {
            Label descriptionLabel = new Label { Name = "descriptionLabel", Text = "Description", Location = new Point(8, 12), AutoSize = true };
            TextBox descriptionTextBox = new TextBox { Name = "descriptionTextBox", Location = new Point(120, 8), Width = 520, Text = Description ?? GetDescriptionFromSlots() };
            content.Controls.Add(descriptionLabel);
            content.Controls.Add(descriptionTextBox);
            List<TextBox> restrictionTextBoxes = new List<TextBox>();
            for (int i = 0; i < SlotSetups.Count; i++)
            {
                SlotSetup slot = SlotSetups[i];
                int top = 44 + i * 34;
                GraphicTokens tokens = new GraphicTokens { Name = "slotGraphicTokens" + i, Location = new Point(8, top), SlotSetup = slot, AutoSize = false, Size = new Size(146, 30) };
                tokens.Tokens = i < Tokens.Count ? new List<SyntaxInputInfo> { Tokens[i] } : new List<SyntaxInputInfo>();
                TextBox restrictionTextBox = new TextBox { Name = "slotRestrictionTextBox" + i, Location = new Point(160, top), Width = 380, ReadOnly = true };
                Button selectButton = new Button { Name = "slotSelectButton" + i, Text = "...", Location = new Point(546, top), Width = 40 };
                Button clearButton = new Button { Name = "slotClearButton" + i, Text = "X", Location = new Point(592, top), Width = 30 };
                Button deleteButton = new Button { Name = "slotDeleteButton" + i, Text = "-", Location = new Point(626, top), Width = 30 };
                restrictionTextBoxes.Add(restrictionTextBox);
                Action refresh = () =>
                {
                    restrictionTextBox.Text = string.Join(" | ", slot.SlotRestrictions.Select(restriction => restriction.GetFormattedString()));
                    descriptionTextBox.Text = GetDescriptionFromSlots();
                };
                selectButton.Click += (sender, e) =>
                {
                    using (NewBoilerPlateWizard_SelectTerm selectTerm = new NewBoilerPlateWizard_SelectTerm())
                    {
                        if (selectTerm.Init(dataStore, false) && selectTerm.ShowDialog(content.FindForm()) == DialogResult.OK && selectTerm.Term_TagExampleTerm != null)
                        {
                            slot.SlotRestrictions.Clear();
                            slot.SlotRestrictions.Add(new SlotRestrictionSetup { TermTag = selectTerm.Term_TagExampleTerm.Kind });
                            refresh();
                        }
                    }
                };
                clearButton.Click += (sender, e) =>
                {
                    slot.SlotRestrictions.Clear();
                    refresh();
                };
                int slotIndex = i;
                deleteButton.Click += (sender, e) =>
                {
                    if (DeleteSlot(slotIndex))
                    {
                        content.FindForm().DialogResult = DialogResult.Ignore;
                    }
                };
                restrictionTextBox.Text = string.Join(" | ", slot.SlotRestrictions.Select(restriction => restriction.GetFormattedString()));
                content.Controls.AddRange(new Control[] { tokens, restrictionTextBox, selectButton, clearButton, deleteButton });
            }
            return control =>
            {
                string message;
                Description = descriptionTextBox.Text;
                if (!ValidateSlots(out message))
                {
                    int emptySlot = GetFirstEmptySlot();
                    content.Tag = emptySlot >= 0 ? restrictionTextBoxes[emptySlot] : null;
                    return message;
                }
                content.Tag = descriptionTextBox;
                return ValidateDescription(out message) ? null : message;
            };
        }

        /// <summary>
        /// Step 3: the slots' tokens (dragged onto the sides) and GraphicRshp with the rule's first relationship. Next
        /// keeps the relationship drawn (none when the editor is empty); a relationship half drawn is refused.
        /// </summary>
        private Func<Control, string> BuildRelationshipStep(Control content)
        {
            FlowLayoutPanel tokensPanel = new FlowLayoutPanel { Name = "tokensFlowLayoutPanel", Dock = DockStyle.Top, Height = 40 };
            List<GraphicTokens> slotTokens = new List<GraphicTokens>();
            for (int i = 0; i < SlotSetups.Count; i++)
            {
                GraphicTokens tokens = new GraphicTokens { Name = "slotGraphicTokens" + i, SlotSetup = SlotSetups[i], AutoSize = false, Size = new Size(120, 30) };
                tokens.Tokens = i < Tokens.Count ? new List<SyntaxInputInfo> { Tokens[i] }
                    : new List<SyntaxInputInfo> { new SyntaxInputInfo(new Cake.Indexer.InputInfo(null, SlotSetups[i].SlotRestrictions.Select(r => r.GetFormattedString()).FirstOrDefault(), null, null)) };
                slotTokens.Add(tokens);
                tokensPanel.Controls.Add(tokens);
            }
            GraphicRshp graphicRshp = new GraphicRshp { Name = "graphicRshp", Dock = DockStyle.Fill };
            graphicRshp.Init(dataStore);
            graphicRshp.GetSlotIndex = tokens => tokens != null && tokens.SlotSetup != null ? SlotSetups.IndexOf(tokens.SlotSetup) : (int?)null;
            content.Controls.Add(graphicRshp);
            content.Controls.Add(tokensPanel);

            Rshp_PatternSlotSetup relationship = Relationships.FirstOrDefault();
            if (relationship != null)
            {
                foreach (Rshp_PatternSlotBitSetup side in new[] { relationship.VerbSide }.Concat(relationship.LeftSides).Concat(relationship.RightSides).Where(side => side != null))
                {
                    side.GraphicTokens = slotTokens.FirstOrDefault(tokens => tokens.SlotSetup == side.SlotSetup);
                }
                graphicRshp.LoadRshp(relationship);
            }
            return control =>
            {
                content.Tag = graphicRshp;
                if (graphicRshp.IsEmpty())
                {
                    if (Relationships.Count > 0)
                    {
                        Relationships.RemoveAt(0);
                    }
                    return null;
                }
                Rshp_PatternSlotSetup drawn = graphicRshp.GetRshpSetup(1);
                if (drawn == null || !drawn.IsValid())
                {
                    return Resources.COULD_NOT_VALIDATE_RSHPS;
                }
                if (Relationships.Count > 0)
                {
                    Relationships[0] = drawn;
                }
                else
                {
                    Relationships.Add(drawn);
                }
                return null;
            };
        }

        /// <summary>
        /// Step 4: a metaproperty of the rule whose value is one of its slots: the attribute's name and the slot
        /// (017's slot value editor). Left blank, the rule gets no metaproperty; an attribute without a slot is
        /// refused. Finish writes the rule.
        /// </summary>
        private Func<Control, string> BuildMetapropertyStep(Control content)
        {
            SlotRestrictionSetup_MetapropertyInfo metaproperty = Metaproperties.FirstOrDefault(meta => meta.VALUE_As_Pattern_SLOT != null)
                ?? new SlotRestrictionSetup_MetapropertyInfo();
            Label attributeLabel = new Label { Name = "attributeLabel", Text = Resources.Attribute, Location = new Point(8, 12), AutoSize = true };
            TextBox attributeTextBox = new TextBox { Name = "attributeTextBox", Location = new Point(144, 8), Width = 400, Text = metaproperty.ATTRIBUTE_As_String ?? string.Empty };
            AttributeSlotTypeUserControl valueSlot = new AttributeSlotTypeUserControl { Name = "valueSlotUserControl", Location = new Point(0, 40), Width = 560 };
            valueSlot.Init(dataStore, Description, metaproperty, SlotRestrictionSetups, metaproperty.VALUE_As_Pattern_SLOT != null, false);
            content.Controls.Add(attributeLabel);
            content.Controls.Add(attributeTextBox);
            content.Controls.Add(valueSlot);
            return control =>
            {
                metaproperty.ATTRIBUTE_As_String = attributeTextBox.Text.Trim();
                Metaproperties.Remove(metaproperty);
                if (valueSlot.PatternSlot != null)
                {
                    // The slot the value editor holds (its picker sets it on the metaproperty it was given too).
                    metaproperty.VALUE_As_Pattern_SLOT = valueSlot.PatternSlot;
                    metaproperty.RepetitiveValue = valueSlot.RepetitiveSlot;
                    metaproperty.ValueType = METAPROPERTIESIndexValueType.Terminology_Element_Bookmark_Enumeration;
                }
                if (metaproperty.ATTRIBUTE_As_String.Length > 0 || metaproperty.VALUE_As_Pattern_SLOT != null)
                {
                    if (metaproperty.ATTRIBUTE_As_String.Length == 0)
                    {
                        content.Tag = attributeTextBox;
                        return Resources.Attribute;
                    }
                    if (!valueSlot.ValidateSlotTextBox())
                    {
                        content.Tag = valueSlot;
                        return Resources.CANNOT_SELECT_SLOT;
                    }
                    Metaproperties.Insert(0, metaproperty);
                }
                content.Tag = null;
                return CreatePattern(GetType()) != null ? null : Resources.CANNOT_INSERT_PATTERN;
            };
        }
    }
}
