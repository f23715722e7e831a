// Example host's indexer-configuration part (stands in for 017 knowledgeManager's main window opening the indexer
// configuration form): a new indexing configuration edited in the form (an empty name refused, relationships turned
// off), stored in the engine on OK, then loaded by the indexer (027), which indexes a sentence with it.
using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using IndexerForm = Cake.DomainReuser.Configuration.Configuration.Indexer.IndexerConfigurationForm;

namespace KnowledgeManagerExample
{
    public static class IndexerConfigExample
    {
        /// <summary>
        /// `indexer-config [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            Term_Tag of = engine.AddTerm_Tag("Preposition of", engine.StopWordType, 30);
            engine.AddTerm("of", of);
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("supply", engine.VerbType).RSHP_Type = engine.AddSemanticItem("supplies", null);
            engine.AddTerm("the", engine.StopWordType);
            Pattern rule = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT subject = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            rule.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Pattern_SLOT action = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            Pattern_SLOT obj = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            rule.AddRSHPToGenerate(new System.Collections.Generic.List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = Cake.Engine.Enums.PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = Cake.Engine.Enums.PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = obj, RoleOfTheSLOT = Cake.Engine.Enums.PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            Console.WriteLine("Default configuration: {0} relationship(s) in \"{1}\"", Index(engine, new IndexerConfiguration(engine)), Sentence);

            IndexerConfiguration edited = new IndexerConfiguration(engine) { Term_Tag_ToConnectNouns = of.InternalCode };
            using (IndexerForm form = new IndexerForm())
            {
                Console.WriteLine("IndexerConfigurationForm.Init: {0}", form.Init(dataStore, null, edited, null, true, false, false));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                int step = 0;
                timer.Tick += (s, e) =>
                {
                    Control name = form.Controls.Find("gbSemantics", true)[0];
                    Button ok = (Button)form.Controls["okButton"];
                    if (step == 0)
                    {
                        name.Text = string.Empty;
                        ok.PerformClick();
                        Console.WriteLine("Empty name: refused (dialog result {0}); stored configurations: {1}", form.DialogResult, engine.AIs.Count);
                    }
                    else if (step == 1)
                    {
                        name.Text = "No relationships";
                        ((CheckBox)form.Controls.Find("generateRshpCheckBox", true)[0]).Checked = false;
                        ((CheckBox)form.Controls.Find("useGenericNumbersInsteadOfNumbersCheckBox", true)[0]).Checked = true;
                        TabControl tabs = (TabControl)form.Controls.Find("indexerConfigurationTabControl", true)[0];
                        tabs.SelectedTab = (TabPage)form.Controls.Find("formalizationTabPage", true)[0];
                    }
                    else if (step == 2)
                    {
                        Program.Screenshot(form, screenshot);
                        ok.PerformClick();
                        timer.Stop();
                    }
                    step++;
                };
                timer.Start();
                form.ShowDialog();
                Console.WriteLine("Name 'No relationships', relationships off: dialog result {0}", form.DialogResult);
            }
            foreach (AI ai in engine.AIs.Values)
            {
                Console.WriteLine("Stored configuration {0}: '{1}' ({2}), GenerateRSHPs={3}, UseGenericNumbersInsteadOfNumbers={4}", ai.InternalCode, ai.Name, ai.Type,
                    ai.Parameters["GenerateRSHPs"], ai.Parameters["UseGenericNumbersInsteadOfNumbers"]);
                int code;
                IndexerConfiguration loaded = IndexerConfiguration.Load(engine, ai.InternalCode, out code);
                Console.WriteLine("Indexer loads configuration {0} '{1}': {2} relationship(s) in \"{3}\"", code, loaded.Name, Index(engine, loaded), Sentence);
            }
            return engine.AIs.Count == 1 ? 0 : 1;
        }

        private const string Sentence = "The pump shall supply fuel.";

        private static int Index(CAKEEngine engine, IndexerConfiguration configuration)
        {
            Indexer indexer = new Indexer(engine, configuration);
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            Artifact artifact = new Artifact(engine, 1, "requirements");
            indexer.IndexText(Sentence, artifact);
            return artifact.RSHPs.Count();
        }
    }
}
