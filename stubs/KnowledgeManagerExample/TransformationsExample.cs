// Example host (stands in for 017 knowledgeManager's main window) for the transformations area: fills an engine in
// memory with a requirement pattern and two target patterns, stores a transformation as the links editor leaves it
// (slot-to-slot links as grouped metaproperties, term links in its terms artifact) and tests it on sentences as the
// run screen does (its WPF screen doesn't run under Mono); then a transformation whose source is another database.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.Engine;
using Cake.Indexer;

namespace KnowledgeManagerExample
{
    public static class TransformationsExample
    {
        public static int Run(string[] args)
        {
            SessionEngine engine = new SessionEngine();
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("valve", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            Term supply = engine.AddTerm("supply", engine.VerbType);
            Term supplied = engine.AddTerm("supplied", engine.VerbType);
            engine.AddTerm("the", engine.StopWordType);
            DataStore dataStore = new DataStore(engine, null, null, null, DateTime.Now);

            int code = 9000;
            Pattern requirement = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT subject = requirement.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });
            requirement.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "shall" });
            Pattern_SLOT action = requirement.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.VerbType });
            Pattern_SLOT obj = requirement.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });

            Pattern passive = engine.AddPattern("<noun> must be <verb> by the <noun>.");
            Pattern_SLOT passiveObject = passive.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });
            passive.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "must be" });
            Pattern_SLOT passiveAction = passive.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.VerbType });
            passive.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "by the" });
            Pattern_SLOT passiveSubject = passive.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });
            passive.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "." });

            Pattern timed = engine.AddPattern("<noun> delivers <noun> within <number> seconds.");
            Pattern_SLOT timedSubject = timed.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });
            timed.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "delivers" });
            Pattern_SLOT timedObject = timed.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NounType });
            timed.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "within" });
            timed.AddSLOT(new Pattern_SLOT(engine, ++code) { TermTagRestriction = engine.NumberType });
            timed.AddSLOT(new Pattern_SLOT(engine, ++code) { NameRestriction = "seconds." });

            // The transformation as the links editor stores it: one group of metaproperties per slot link (source
            // path / target path, the patterns' names, examples and slots), and its terms artifact.
            Artifact transformation = new Artifact(engine, "Requirement to passive", engine.SlotsGenerationAndTranslationArtifactType,
                null, null, null, false, null, false, null, null, null, null, null, (string)null);
            engine.Artifacts.Add(transformation.InternalCode, transformation);
            int group = 0;
            foreach (Tuple<Pattern_SLOT, Pattern_SLOT> link in new[]
            {
                Tuple.Create(obj, passiveObject), Tuple.Create(action, passiveAction), Tuple.Create(subject, passiveSubject),
                Tuple.Create(subject, timedSubject), Tuple.Create(obj, timedObject),
            })
            {
                group++;
                AddLinkMeta(transformation, group, link.Item1.Pattern.InternalCode + "/" + link.Item1.InternalCode, link.Item2.Pattern.InternalCode + "/" + link.Item2.InternalCode);
                AddLinkMeta(transformation, group, link.Item1.Pattern.Description, link.Item2.Pattern.Description);
                AddLinkMeta(transformation, group, "The pump shall supply fuel.", string.Empty);
                AddLinkMeta(transformation, group, link.Item1.ToString(), link.Item2.ToString());
            }
            Artifact terms = new Artifact(engine, "Requirement to passive: terms", engine.TermsGenerationAndTranslationArtifactType,
                null, null, null, false, transformation, false, null, null, null, null, null, (string)null);
            engine.Artifacts.Add(terms.InternalCode, terms);
            new Meta(terms, true, supplied.InternalCode.ToString(), supply.InternalCode.ToString(), 0);
            Console.WriteLine("Transformation \"{0}\": {1} slot links from \"{2}\" to \"{3}\" and \"{4}\", term link {5} -> {6}",
                transformation.Name, transformation.ComplexMetaProperties.Count, requirement.Description, passive.Description, timed.Description, supply.Name, supplied.Name);

            using (Generator generator = new Generator(dataStore, new Transformation(transformation), 0, 0, Cake.DomainReuser.Properties.Resources.ISEMPTY, false))
            {
                foreach (string sentence in new[] { "The pump shall supply fuel.", "Check the valve." })
                {
                    StringBuilder corrections = null;
                    int errorCode = 0;
                    List<List<InputInfo>> result = generator.Generate(sentence, true, ref corrections, ref errorCode);
                    Console.WriteLine("Test \"{0}\": error code {1}", sentence, errorCode);
                    foreach (List<InputInfo> generated in result)
                    {
                        Console.WriteLine("  -> {0}", string.Join(" ", generated.Select(token => token.InputText).Where(text => text != Environment.NewLine)));
                    }
                    if (corrections != null)
                    {
                        Console.WriteLine("  not transformed: {0}", corrections.ToString().Trim());
                    }
                }
            }

            // A transformation whose source texts are another database's: its connection, stored in its comments,
            // is opened under the engine licence, which the licence server stand-in refuses (the engine tests' database
            // and account, tests/Cake.EngineManagement.Tests/engine_tests.sql).
            RqsConnectionsDataSet connection = new RqsConnectionsDataSet();
            RqsConnectionsDataSet.RqsConnectionsRow row = (RqsConnectionsDataSet.RqsConnectionsRow)connection.RqsConnections.NewRow();
            row.Id = 1;
            row.DbType = CAKEDBConnectionType.MySQL;
            row.DbServer = "127.0.0.1";
            row.DbName = "quality_issue12";
            row.DbUser = "engine12";
            row.DbPassword = string.Empty;
            row.UseWindowsAuthentication = false;
            connection.RqsConnections.Rows.Add(row);
            transformation.Comments = connection.GetXml();
            Console.WriteLine("Source connection stored: {0}", InverseIndexerStaticFunctions.GetConnectionName(transformation.Comments));
            try
            {
                new Generator(dataStore, transformation, 0, 0, Cake.DomainReuser.Properties.Resources.ISEMPTY, false).Dispose();
                Console.WriteLine("Source engine opened");
            }
            catch (InvalidOperationException ex)
            {
                Console.WriteLine("Source engine not opened: {0}", ex.Message);
            }
            return 0;
        }

        private static void AddLinkMeta(Artifact transformation, int group, string source, string target)
        {
            new Meta(transformation, true, source, target, 0) { ComplexMetaID = group };
        }
    }
}
