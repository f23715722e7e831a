// Example host (stands in for 017 knowledgeManager's main window) for the inference-rule area: fills an engine in
// memory and opens the new-rule wizard (017's NewStandardBoilerPlateWizardControllerInForms) as the main window's
// "add rule" button does, then does the user's part in its WinForms steps: the sentence typed, a slot cleared (the
// syntax step refuses it, screenshot), the sentence taken again, the stop word's slot deleted, the relationship drawn between the slots' tokens
// (GraphicRshp), a metaproperty whose value is the verb slot; the rule "<noun> shall <verb> <noun>" is written into the
// engine and then matches a sentence through the indexer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.Rshp;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using KnowledgeManager.PL.Patterns.Wizard.GraphicToken;

namespace KnowledgeManagerExample
{
    public static class RulesExample
    {
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;

            SessionEngine engine = new SessionEngine();
            SemanticItem supplies = engine.AddSemanticItem("supplies", null);
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("valve", engine.NounType);
            Term supply = engine.AddTerm("supply", engine.VerbType);
            supply.RSHP_Type = supplies;
            engine.AddTerm("the", engine.StopWordType);
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            DataStore dataStore = new DataStore(engine, null, indexer, indexer.IndexConfiguration, DateTime.Now);
            const string sentence = "The pump shall supply fuel.";

            NewStandardBoilerPlateWizardControllerInForms controller = new NewStandardBoilerPlateWizardControllerInForms(dataStore);
            controller.PatternCompleted += (c, pattern, type) => Console.WriteLine("Wizard: rule \"{0}\" written", pattern.Description);
            controller.SetStatusNeeded += status => { };
            // On loading, the metaproperty step's value editor opens 029's slot picker, a WPF window: under Mono no WPF
            // window is shown, and the editor warns that the slot cannot be selected; the example answers the warning.
            bool failed = false;
            int action = 0;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form warning = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
                if (warning != null)
                {
                    Console.WriteLine("Slot picker not shown: warning answered");
                    warning.Close();
                    return;
                }
                Form step = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Name.StartsWith("NewInferenceRuleWizardStep"));
                if (step == null)
                {
                    return;
                }
                Func<string, Control> find = name => step.Controls.Find(name, true).Single();
                Action<string> click = name => ((Button)find(name)).PerformClick();
                string message = find("messageLabel").Text;
                switch (action++)
                {
                    case 0:
                        // Step 1: a sentence without its full stop.
                        find("sentenceTextBox").Text = "The pump shall supply fuel";
                        click("nextButton");
                        break;
                    case 1:
                        Console.WriteLine("Syntax step: slots {0}; description \"{1}\"", SlotsText(step), find("descriptionTextBox").Text);
                        // The "pump" slot is cleared: Next is refused.
                        click("slotClearButton1");
                        click("nextButton");
                        message = find("messageLabel").Text;
                        Console.WriteLine("Slot 2 cleared, Next: {0}", step.DialogResult == DialogResult.OK ? "accepted" : "refused (" + message + ")");
                        failed |= step.DialogResult == DialogResult.OK;
                        break;
                    case 2:
                        // The refused step, as shown.
                        Program.Screenshot(step, screenshot);
                        click("backButton");
                        break;
                    case 3:
                        // Step 1 again: the sentence taken again is analysed again.
                        find("sentenceTextBox").Text = sentence;
                        click("nextButton");
                        break;
                    case 4:
                        // The stop word's slot is deleted: the step shows the slots left.
                        click("slotDeleteButton0");
                        break;
                    case 5:
                        Console.WriteLine("Slot 1 (\"The\") deleted; syntax step: slots {0}; description \"{1}\"", SlotsText(step), find("descriptionTextBox").Text);
                        click("nextButton");
                        Console.WriteLine("Next: {0}", step.DialogResult == DialogResult.OK ? "accepted" : "refused (" + find("messageLabel").Text + ")");
                        failed |= step.DialogResult != DialogResult.OK;
                        break;
                    case 6:
                        // Step 3: the user drags "supply" onto the verb side, "pump" onto the left and "fuel" onto the
                        // right side; the example hands GraphicRshp the relationship those drags make.
                        GraphicRshp graphicRshp = (GraphicRshp)find("graphicRshp");
                        List<GraphicTokens> tokens = Enumerable.Range(0, controller.SlotSetups.Count).Select(i => (GraphicTokens)find("slotGraphicTokens" + i)).ToList();
                        Rshp_PatternSlotSetup drawn = new Rshp_PatternSlotSetup
                        {
                            VerbSide = new Rshp_PatternSlotBitSetup(tokens[2].SlotSetup, new Pattern_SLOT_RSHP_Info { RoleOfTheSLOT = PatternSLOTKind.VERBSide }, tokens[2]),
                        };
                        drawn.LeftSides.Add(new Rshp_PatternSlotBitSetup(tokens[0].SlotSetup, new Pattern_SLOT_RSHP_Info { RoleOfTheSLOT = PatternSLOTKind.LeftSide, ConceptOrderOfTheSLOT = 1 }, tokens[0]));
                        drawn.RightSides.Add(new Rshp_PatternSlotBitSetup(tokens[3].SlotSetup, new Pattern_SLOT_RSHP_Info { RoleOfTheSLOT = PatternSLOTKind.RightSide, ConceptOrderOfTheSLOT = 2 }, tokens[3]));
                        Console.WriteLine("Relationship step: drawn {0}, editor valid {1}", graphicRshp.LoadRshp(drawn), graphicRshp.IsValid());
                        click("nextButton");
                        Console.WriteLine("Next: {0}", step.DialogResult == DialogResult.OK ? "accepted" : "refused (" + find("messageLabel").Text + ")");
                        failed |= step.DialogResult != DialogResult.OK;
                        break;
                    case 7:
                        // Step 4: attribute "action" without a slot is refused; the slot picker (029's WPF slot tree)
                        // does not load under Mono, so the example gives the value editor the verb slot as the picker
                        // hands it back.
                        find("attributeTextBox").Text = "action";
                        click("finishButton");
                        Console.WriteLine("Metaproperty \"action\" without a slot, Finish: {0}", step.DialogResult == DialogResult.OK ? "accepted" : "refused (" + find("messageLabel").Text + ")");
                        failed |= step.DialogResult == DialogResult.OK;
                        AttributeSlotTypeUserControl valueSlot = (AttributeSlotTypeUserControl)find("valueSlotUserControl");
                        List<SlotRestrictionSetup> slots = controller.SlotRestrictionSetups;
                        valueSlot.Init(dataStore, controller.Description, new SlotRestrictionSetup_MetapropertyInfo { VALUE_As_Pattern_SLOT = slots[2] }, slots, true, false);
                        click("finishButton");
                        Console.WriteLine("Metaproperty \"action\" = slot \"{0}\", Finish: {1}", slots[2].GetFormattedString(), step.DialogResult == DialogResult.OK ? "accepted" : "refused (" + find("messageLabel").Text + ")");
                        failed |= step.DialogResult != DialogResult.OK;
                        timer.Stop();
                        break;
                }
                if (failed && !step.IsDisposed && step.Visible)
                {
                    click("cancelButton");
                    timer.Stop();
                }
            };
            timer.Start();
            DialogResult result = controller.ShowWizard();
            timer.Stop();
            Console.WriteLine("Wizard: {0}", result);
            Pattern rule = controller.EditingInferenceRule;
            if (failed || result != DialogResult.OK || rule == null)
            {
                return 1;
            }
            Console.WriteLine("Engine rule \"{0}\" (example \"{1}\"): slots {2}; {3} relationship(s), {4} metaproperty(ies)", rule.Description, rule.Example,
                string.Join(" | ", rule.Pattern_SLOTs.Select(slot => SlotRestrictionSetup.FromPatternSlot(slot).GetFormattedString())), rule.RSHPsToGenerate().Count, rule.METAPROPERTIES(false).Count);

            // The rule opened again for edition (as the rules screens do): its slots and its relationship come back in
            // the steps; Cancel leaves it as it is.
            NewStandardBoilerPlateWizardControllerInForms edition = new NewStandardBoilerPlateWizardControllerInForms(dataStore);
            int editionStep = 0;
            Timer editionTimer = new Timer { Interval = 300 };
            editionTimer.Tick += (s, e) =>
            {
                Form step = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Name.StartsWith("NewInferenceRuleWizardStep"));
                if (step == null)
                {
                    return;
                }
                if (editionStep++ == 0)
                {
                    Console.WriteLine("Edition, syntax step: slots {0}", SlotsText(step));
                    ((Button)step.Controls.Find("nextButton", true).Single()).PerformClick();
                }
                else
                {
                    Console.WriteLine("Edition, relationship step: relationship loaded {0}", ((GraphicRshp)step.Controls.Find("graphicRshp", true).Single()).IsValid());
                    ((Button)step.Controls.Find("cancelButton", true).Single()).PerformClick();
                    editionTimer.Stop();
                }
            };
            editionTimer.Start();
            Console.WriteLine("Edition: {0}; the engine holds {1} rule(s)", edition.ShowWizardForPattern(rule, WizardOption.EDITION), engine.Patterns.Count);
            editionTimer.Stop();

            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            Artifact artifact = new Artifact(engine, 1, "requirements");
            const string requirement = "The valve shall supply fuel.";
            RestrictionInfo match = indexer.IndexText(requirement, artifact).SelectMany(info => info.ValidPatterns.Values.SelectMany(v => v)).FirstOrDefault();
            if (match == null)
            {
                Console.WriteLine("\"{0}\": no rule matched", requirement);
                return 1;
            }
            Console.WriteLine("\"{0}\" matches \"{1}\" on \"{2}\"", requirement, match.PatternFulfilled.Description, match.GetMatchingText());
            foreach (RSHP rshp in artifact.RSHPs)
            {
                Console.WriteLine("Relationship {0}: {1}", rshp.Kind.Name, string.Join(", ", rshp.KEs.Select(ke => ke.Term.Name + ":" + ke.Concept_order)));
            }
            foreach (Meta meta in artifact.MetaProperties)
            {
                Console.WriteLine("Metaproperty {0} = {1}", meta.TagAsString, meta.ValueAsTerm != null ? meta.ValueAsTerm.Name : meta.ValueAsString);
            }
            return 0;
        }

        private static string SlotsText(Form step)
        {
            return string.Join(" | ", step.Controls.Find("contentPanel", true).Single().Controls.OfType<TextBox>()
                .Where(box => box.Name.StartsWith("slotRestrictionTextBox")).Select(box => box.Text));
        }
    }
}
