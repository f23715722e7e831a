// Example host's thesaurus part (stands in for 017 knowledgeManager's main window opening the thesaurus statistics
// and export): relates terms in the thesaurus of an engine in memory, opens the statistics form on it and writes
// the alphabetical and SKOS reports the export screen offers.
using System;
using System.IO;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Statistics;
using Cake.Engine;
using Cake.ThesaurusLibrary;

namespace KnowledgeManagerExample
{
    public static class ThesaurusExample
    {
        /// <summary>
        /// `thesaurus [screenshot.png]`
        /// </summary>
        public static int Run(string[] args)
        {
            string screenshot = args.Length > 1 ? args[1] : null;
            SessionEngine engine = new SessionEngine();
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Equivalence", null);
            SemanticItem narrower = engine.AddSemanticItem("Narrower", null);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            ThesaurusRepository thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            Term vehicle = engine.AddTerm("vehicle", engine.NounType);
            Term car = engine.AddTerm("car", engine.NounType);
            thesaurus.RSHP_Add(narrower, null, 0, vehicle, car, false, "1", "1");
            thesaurus.RSHP_Add(narrower, null, 0, vehicle, engine.AddTerm("truck", engine.NounType), false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_EquivalenceType, null, 0, car, engine.AddTerm("automobile", engine.NounType), false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_AssociationType, null, 0, car, engine.AddTerm("road", engine.NounType), false, "1", "1");

            string folder = Path.Combine(Path.GetTempPath(), "thesaurus-example");
            Directory.CreateDirectory(folder);
            string alphabetical = Path.Combine(folder, "alphabetical.txt"), skos = Path.Combine(folder, "skos.rdf");
            string message = string.Empty;
            thesaurus.Export_Alphabetical(alphabetical, null);
            thesaurus.Export_SkosRdfXml(skos, null, "http://example.org/thesaurus", ref message);
            Console.WriteLine("Alphabetical report ({0}):{1}{2}", alphabetical, Environment.NewLine, File.ReadAllText(alphabetical));
            Console.WriteLine("SKOS report: {0} ({1} bytes)", skos, new FileInfo(skos).Length);

            using (StatisticsForm form = new StatisticsForm())
            {
                Console.WriteLine("StatisticsForm.Init: {0}", form.Init(dataStore));
                form.StartPosition = FormStartPosition.CenterScreen;
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    foreach (string name in new[] { "totalConceptosLabel", "numberTopTerms", "numberChildren", "numberAverangeSynonymsForTerm", "numberAverangeRelationshipsForTerm" })
                    {
                        Console.WriteLine("{0}: {1}", name, form.Controls.Find(name, true)[0].Text);
                    }
                    Program.Screenshot(form, screenshot);
                    ((Button)form.Controls.Find("acceptButton", true)[0]).PerformClick();
                };
                timer.Start();
                form.ShowDialog();
                Console.WriteLine("Statistics form closed by Accept");
            }
            return 0;
        }
    }
}
