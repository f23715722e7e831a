// Example host (stands in for 017 knowledgeManager's main window) for the inference-rule area: fills an engine in
// memory, builds the rule "<noun> shall <verb> <noun>" with its slots and relationship as the wizard's syntax steps
// leave it, runs the wizard's WinForms metaproperty step (017's AttributeSlotTypeUserControl) on it -- an empty slot
// refused, the verb slot taken -- and then matches a sentence through the indexer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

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
            Term supply = engine.AddTerm("supply", engine.VerbType);
            supply.RSHP_Type = supplies;
            engine.AddTerm("the", engine.StopWordType);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            // The wizard's syntax steps (017's SyntaxSetup) are not in the build: the rule gets the slots and the
            // relationship those steps set up.
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT subject = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            rule.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Pattern_SLOT action = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            Pattern_SLOT obj = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            rule.AddRSHPToGenerate(new List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = obj, RoleOfTheSLOT = PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            List<SlotRestrictionSetup> slots = rule.Pattern_SLOTs.Select(SlotRestrictionSetup.FromPatternSlot).ToList();
            Console.WriteLine("Rule \"{0}\": {1} slots ({2})", rule.Description, slots.Count, string.Join(" | ", slots.Select(slot => slot.GetFormattedString())));

            // The metaproperty step: the value of "action" is a slot of the rule.
            SlotRestrictionSetup_MetapropertyInfo metaproperty = new SlotRestrictionSetup_MetapropertyInfo { ATTRIBUTE_As_String = "action" };
            using (Form form = new Form { Text = "New inference rule: metaproperty value", ClientSize = new Size(560, 60) })
            using (AttributeSlotTypeUserControl step = new AttributeSlotTypeUserControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(step);
                step.Init(dataStore, rule.Description, metaproperty, slots, false, false);
                // On load the step opens 029's slot picker (a WPF window): under Mono WPF does not load, so the step
                // stays without a slot.
                Console.WriteLine("Metaproperty step shown; its WPF slot picker does not load under Mono");
                form.Show();
                bool accepted = step.ValidateSlotTextBox();
                Console.WriteLine("Metaproperty step with no slot: {0}", accepted ? "accepted" : "refused (empty slot)");
                if (accepted)
                {
                    return 1;
                }

                // The slot picker (029's WPF slot tree window) does not load under Mono: the step is given the verb slot
                // as the picker hands it back, and opened again in edit mode.
                metaproperty.VALUE_As_Pattern_SLOT = slots[2];
                step.Init(dataStore, rule.Description, metaproperty, slots, true, false);
                accepted = step.ValidateSlotTextBox();
                Console.WriteLine("Metaproperty step with slot \"{0}\": {1}", step.Controls.Find("attributeSlotTextBox", true).Single().Text, accepted ? "accepted" : "refused");
                if (!accepted)
                {
                    return 1;
                }
            }
            rule.AddMETAPROPERTY(new Pattern_METAPROPERTY_Info { ATTRIBUTE_As_String = metaproperty.ATTRIBUTE_As_String, VALUE_As_Pattern_SLOT = metaproperty.VALUE_As_Pattern_SLOT.OriginalPatternSlot });

            // A number metaproperty step (no picker on load): blank text refused, a number taken; its screenshot.
            SlotRestrictionSetup_MetapropertyInfo weight = new SlotRestrictionSetup_MetapropertyInfo { ATTRIBUTE_As_String = "weight" };
            using (Form form = new Form { Text = "New inference rule: metaproperty value", ClientSize = new Size(560, 60) })
            using (ValueNumberTypeUserControl step = new ValueNumberTypeUserControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(step);
                step.Init(dataStore, weight);
                form.Show();
                step.ValueNumber = " ";
                Console.WriteLine("Number step with blank text: {0}", step.ValidateNumberTextBox() ? "accepted" : "refused");
                step.ValueNumber = "10";
                Console.WriteLine("Number step with \"10\": {0} (integer: {1})", step.ValidateNumberTextBox() && step.ValidationNumberDouble() ? "accepted" : "refused", step.IsInteger);
                Application.DoEvents();
                if (screenshot != null)
                {
                    using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
                    {
                        form.DrawToBitmap(bitmap, new Rectangle(0, 0, form.Width, form.Height));
                        bitmap.Save(screenshot, ImageFormat.Png);
                    }
                    Console.WriteLine("Screenshot: {0}", screenshot);
                }
            }

            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            Artifact artifact = new Artifact(engine, 1, "requirements");
            const string sentence = "The pump shall supply fuel.";
            RestrictionInfo match = indexer.IndexText(sentence, artifact).SelectMany(info => info.ValidPatterns.Values.SelectMany(v => v)).FirstOrDefault();
            if (match == null)
            {
                Console.WriteLine("\"{0}\": no rule matched", sentence);
                return 1;
            }
            Console.WriteLine("\"{0}\" matches \"{1}\" on \"{2}\"", sentence, match.PatternFulfilled.Description, match.GetMatchingText());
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
    }
}
