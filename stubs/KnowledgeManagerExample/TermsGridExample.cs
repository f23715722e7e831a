// Example host (stands in for 017 knowledgeManager's main window): the DevExpress term grid is WPF, which Mono does
// not run, so this does the grid's jobs on an engine filled in memory through the same calls its commands make: a
// term's deletion refused by the check (a contraction names it) and another's accepted, the terms consolidated,
// attributes typed by hand added to a term, and the term sent to a ZALDATIX quality checker (the stand-in service's
// store in a temporary folder). Command: `mono KnowledgeManagerExample.exe terms-grid`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ZaldatixServiceReference;
using Cake.Engine;

namespace KnowledgeManagerExample
{
    public static class TermsGridExample
    {
        public static int Run(string[] args)
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term bomba = engine.AddTerm("bomba", engine.NounType);
            bomba.Language = engine.EspanyolLanguage;
            engine.BuildOrUpdateTranslation(pump, bomba, true, true);
            engine.Contractions.Add(engine.Terms.Count + 100, new Contraction(engine, engine.Terms.Count + 100, "pmp", pump));
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);
            Console.WriteLine("Engine: {0}", string.Join(", ", engine.Terms.Values.Select(t => t.NormalizedNameFormat)));

            // Delete: the grid checks each term first (ValidateDeleting), then deletes it (DeleteTerm).
            foreach (Term term in new[] { pump, valve })
            {
                List<Special_Sentence> sentences = null;
                List<Contraction> contractions = null;
                List<S_Exception> exceptions = null;
                List<ClarifierRule> rules = null;
                List<Pattern_SLOT> boilerplates = null;
                List<Qualification> qualifications = null;
                List<Suggestion> suggestions = null;
                List<Term> subArtifactsTerms = null;
                string quarinorMessage = null;
                bool ok = dataStore.Vocabulary.ValidateDeleting(term, ref sentences, ref contractions, ref exceptions, ref rules, ref boilerplates,
                    ref qualifications, ref suggestions, ref subArtifactsTerms, ref quarinorMessage);
                Console.WriteLine("Delete '{0}': {1}", term.NormalizedNameFormat, ok
                    ? "deleted " + dataStore.Vocabulary.DeleteTerm(term)
                    : "refused, contractions naming it: " + string.Join(", ", contractions));
            }
            Console.WriteLine("Terms left: {0}", string.Join(", ", engine.Terms.Values.Where(t => t.State != Cake.Engine.Enums.CAKEElementState.Deleted).Select(t => t.NormalizedNameFormat)));

            // Consolidate terms: each pending term gets its language's next master code.
            foreach (Term term in new[] { pump, bomba })
            {
                term.Consolidate();
                Console.WriteLine("Consolidated '{0}' ({1}): MC {2}", term.NormalizedNameFormat, term.Language?.WordLanguage, term.MC);
            }

            // Insert attributes: the table typed by hand (tag, tab, value) added to the term's container.
            foreach (Tuple<string, string, string, string> added in pump.AddZALDATIXProperties("Material\tsteel\nPressure\t10 bar"))
            {
                Console.WriteLine("Attribute added: {0} ({1}) {2} = {3}", added.Item1, added.Item2, added.Item3, added.Item4);
            }

            // Send terms to validate: the term's container as SRL, written as JSON, packed, stored for the quality checker.
            string store = Path.Combine(Path.GetTempPath(), "km-zaldatix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(store, "qualitycheckers.txt"), "7\t27\tTerminology board\n");
            ZaldatixSoapClient client = new ZaldatixSoapClient(store);
            SRL.Artifact sent = new Oslc.Km.Rshp2CakeParser.Visitor.Cake2OSLCRSHP(engine, false)
                .Visit(engine.GetContainerFromTermInsideOfLanguageContainer(pump, true, false));
            string json = Path.Combine(store, "terms.json");
            File.WriteAllText(json, Newtonsoft.Json.JsonConvert.SerializeObject(new List<SRL.Artifact> { sent }));
            string packed = null;
            SevenZipBase.CompressFileInTempFileName(json, ref packed);
            var checker = client.Zaldatix_GetQualityCheckers().Single();
            Console.WriteLine("Sent '{0}' to '{1}': {2}; to checker 99: {3}", sent.Name, checker.QualityCheckerName,
                client.StoreNewQualityRevision("author1", checker.Id, File.ReadAllBytes(packed)),
                client.StoreNewQualityRevision("author1", 99, File.ReadAllBytes(packed)));
            Console.WriteLine("Revisions stored: {0}", Directory.GetFiles(Path.Combine(store, "revisions"), "*", SearchOption.AllDirectories).Length);
            return 0;
        }
    }
}
