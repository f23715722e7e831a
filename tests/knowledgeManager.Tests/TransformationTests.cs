/*
 * Builds a small engine in memory with terms, an active source pattern and a passive target
 * pattern. It links their slots the way the links editor stores them and runs the generator over
 * sentences. The Transformation helper is the shared fixture: each test calls it on a fresh
 * SessionEngine, then generates from it, rewrites its term link in the grouped stored form, or
 * feeds a sentence only partly matched. Model generation and the stored source connection are
 * tested separately, each with its own engine or data set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.InverseIndexer;
using Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks;
using Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// Transformations as the run screen tests them: the generator reads the links the links editor stores (grouped
    /// metaproperties, the terms artifact) and writes a sentence matched by a source pattern again as its target
    /// patterns; model generation from input values; the source engine opened from the stored connection.
    /// </summary>
    public class TransformationTests
    {
        /// <summary>
        /// Source of slot internal codes: each Slot call pre-increments it, so the first slot in a
        /// test gets 9001 and every slot in one test has a distinct code. xUnit creates a new
        /// instance for each test, so the count starts over.
        /// </summary>
        private int code = 9000;

        /// <summary>
        /// Appends the slot to the pattern in call order, which must follow the order the pattern
        /// text lists its parts. A tag restricts the term kind, a word restricts the name, and
        /// optional marks a slot that may stay unfilled.
        /// </summary>
        private Pattern_SLOT Slot(Pattern pattern, Term_Tag tag, string word = null, bool optional = false)
        {
            return pattern.AddSLOT(new Pattern_SLOT(pattern.Engine, ++code) { TermTagRestriction = tag, NameRestriction = word, Optional_SLOT = optional });
        }

        /// <summary>
        /// A slot link stored as the links editor stores it (its group of four metaproperties).
        /// </summary>
        private static void Link(Artifact transformation, SlotLinkedInformation link)
        {
            // The fresh DataStore wraps the transformation's own engine, so the stored
            // metaproperties land on that engine. The artifact is passed by ref because the called
            // method takes it that way.
            ManagmentPatternsLinksUserControl.CreateComplexMetaFromSlotLinkedInformation(new DataStore((SessionEngine)transformation.Engine, null, null, null, DateTime.Now), ref transformation, link);
        }

        private static void Link(Artifact transformation, Pattern_SLOT source, Pattern_SLOT target)
        {
            // Slot-to-slot link: each side carries its pattern and slot, plus a one-item list
            // holding that slot's internal code.
            Link(transformation, new SlotLinkedInformation(source.Pattern, target.Pattern, source, target, new List<int> { source.InternalCode }, new List<int> { target.InternalCode }));
        }

        private static void Link(Artifact transformation, string input, Pattern_SLOT target)
        {
            // Input-to-slot link used by model generation: a fixed input text feeds the target
            // slot, and there is no source pattern.
            Link(transformation, new SlotLinkedInformation(target.Pattern, input, target, new List<int> { target.InternalCode }));
        }

        private static string Text(List<InputInfo> tokens)
        {
            // Joins one sentence's tokens with single spaces and drops new-line tokens, so a
            // result compares as plain text. The new-line token that ends each sentence is checked
            // separately.
            return string.Join(" ", tokens.Select(token => token.InputText).Where(text => text != Environment.NewLine));
        }

        /// <summary>
        /// "&lt;noun&gt; shall &lt;verb&gt; &lt;noun&gt;" linked to "&lt;noun&gt; must be &lt;verb&gt; by &lt;noun&gt;
        /// [&lt;number&gt; s]", supply linked to supplied.
        /// </summary>
        private Artifact Transformation(SessionEngine engine, out Pattern_SLOT[] target)
        {
            // The sentences begin with "The", which is added here as a stop word rather than as a
            // noun.
            engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            Term supply = engine.AddTerm("supply", engine.VerbType);
            Term supplied = engine.AddTerm("supplied", engine.VerbType);
            engine.AddTerm("the", engine.StopWordType);
            // Source pattern with four slots in text order: subject, the fixed word shall, the
            // verb and the object. Only subject, action and obj are kept for linking.
            Pattern requirement = engine.AddPattern("<noun> shall <verb> <noun>");
            Pattern_SLOT subject = Slot(requirement, engine.NounType);
            Slot(requirement, null, "shall");
            Pattern_SLOT action = Slot(requirement, engine.VerbType);
            Pattern_SLOT obj = Slot(requirement, engine.NounType);
            Pattern passive = engine.AddPattern("<noun> must be <verb> by <noun> [<number> s]");
            // Seven target slots: indexes 0, 2 and 4 are linked below, and 1 and 3 are fixed
            // words. Index 5 is an optional number slot and index 6 a required one; neither is
            // linked, so the first test expects the optional one to be dropped and the required
            // one to get the empty text.
            target = new[]
            {
                Slot(passive, engine.NounType), Slot(passive, null, "must be"), Slot(passive, engine.VerbType), Slot(passive, null, "by"),
                Slot(passive, engine.NounType), Slot(passive, engine.NumberType, null, true), Slot(passive, engine.NumberType),
            };

            // Slot-translation artifact that holds the slot links; it is registered in
            // engine.Artifacts under its internal code.
            Artifact transformation = new Artifact(engine, "passive", engine.SlotsGenerationAndTranslationArtifactType, null, null, null, false, null, false, null, null, null, null, null, (string)null);
            engine.Artifacts.Add(transformation.InternalCode, transformation);
            // The links swap the roles: obj goes to the passive subject (slot 0), action to the
            // verb (slot 2), and subject to the agent after "by" (slot 4). Traced on "The pump
            // shall supply fuel", the linked slots get fuel, supply and pump.
            Link(transformation, obj, target[0]);
            Link(transformation, action, target[2]);
            Link(transformation, subject, target[4]);
            // Terms artifact whose father is the transformation (the eighth argument); the next
            // test finds it again through the Father reference.
            Artifact terms = new Artifact(engine, "terms", engine.TermsGenerationAndTranslationArtifactType, null, null, null, false, transformation, false, null, null, null, null, null, (string)null);
            engine.Artifacts.Add(terms.InternalCode, terms);
            // A simple link stored as text: the tag is supplied's code and the value is supply's
            // code, so supply in a sentence is written out as supplied. The next test reads the
            // codes back in this order.
            new Meta(terms, true, supplied.InternalCode.ToString(), supply.InternalCode.ToString(), 0);
            return transformation;
        }

        [Fact]
        public void SentenceIsWrittenAgainAsTheLinkedTargetPattern()
        {
            SessionEngine engine = new SessionEngine();
            Pattern_SLOT[] target;
            Artifact transformation = Transformation(engine, out target);
            StringBuilder corrections = null;
            // Starts at -1, so the assert below proves Generate set it to 0 rather than leaving it
            // untouched.
            int errorCode = -1;

            // Passes the artifact wrapped in a Transformation, while the other tests pass the bare
            // artifact. "<empty>" is the text a required slot gets when it has no value.
            using (Generator generator = new Generator(new DataStore(engine, null, null, null, DateTime.Now), new Transformation(transformation), 0, 0, "<empty>", false))
            {
                // Returns one inner token list per generated sentence; this input holds one
                // sentence.
                List<List<InputInfo>> result = generator.Generate("The pump shall supply fuel.", true, ref corrections, ref errorCode);

                Assert.Equal(0, errorCode);
                Assert.Null(corrections);
                // Linked slots take the source words (supply through its term link), fixed words stay, the optional
                // unlinked slot is left out and the required one takes the empty text.
                Assert.Equal("fuel must be supplied by pump <empty>", Text(result.Single()));
                // Every generated sentence ends with a new-line token, which Text leaves out.
                Assert.Equal(Environment.NewLine, result.Single().Last().InputText);
            }
        }

        [Fact]
        public void TermLinkKeptAsTheTermTransformationEditorWritesItIsUsed()
        {
            SessionEngine engine = new SessionEngine();
            Pattern_SLOT[] target;
            Artifact transformation = Transformation(engine, out target);
            // Reads back the simple link written by the fixture: the value parses to supply's code
            // and the tag to supplied's code.
            Artifact terms = transformation.get_GetAllSubArtifacts(CAKEArtifactsReferenceType.Father).Values.Single();
            Meta stored = terms.MetaProperties.Single();
            Term supply = engine.TermFromCode(int.Parse(stored.ValueAsString));
            Term supplied = engine.TermFromCode(int.Parse(stored.TagAsString));
            // The simple form is removed first, so only the grouped form written below can produce
            // "supplied".
            stored.Remove();
            // Both metaproperties below share one complex ID, which makes them a single link
            // group. One is tagged with the kind code of supply and the other with its own term
            // code; both hold supplied as value and differ only in AdditionalInfo.
            int id = Artifact.GetNewComplexMetaID(terms);
            new Meta(terms) { TagAsInteger = supply.Kind.InternalCode, ValueAsTerm = supplied, ComplexType = MetadataType.Link, ComplexMetaID = id, AdditionalInfo = -2 };
            new Meta(terms) { TagAsInteger = supply.InternalCode, ValueAsTerm = supplied, ComplexType = MetadataType.Link, ComplexMetaID = id, AdditionalInfo = -4 };
            StringBuilder corrections = null;
            int errorCode = -1;

            using (Generator generator = new Generator(new DataStore(engine, null, null, null, DateTime.Now), transformation, 0, 0, "<empty>", false))
            {
                Assert.Equal("fuel must be supplied by pump <empty>", Text(generator.Generate("The pump shall supply fuel.", true, ref corrections, ref errorCode).Single()));
            }
        }

        [Fact]
        public void SentenceMatchingNoLinkedPatternIsReported()
        {
            SessionEngine engine = new SessionEngine();
            Pattern_SLOT[] target;
            Artifact transformation = Transformation(engine, out target);
            StringBuilder corrections = null;
            // Starts at 0, so the assert proves Generate set the code.
            int errorCode = 0;

            using (Generator generator = new Generator(new DataStore(engine, null, null, null, DateTime.Now), transformation, 0, 0, "<empty>", false))
            {
                // The first sentence matches no linked source pattern; the second still matches.
                List<List<InputInfo>> result = generator.Generate("Check the pump. The pump shall supply fuel.", true, ref corrections, ref errorCode);

                Assert.Equal(Generator.NoLinkedPatternMatched, errorCode);
                // Generate creates the corrections builder, which started null, and writes the
                // unmatched sentence into it without its period.
                Assert.Equal("Check the pump", corrections.ToString().Trim());
                // Only the matched sentence yields output.
                Assert.Single(result);
            }
        }

        [Fact]
        public void ModelGenerationFillsSlotsWithGivenOrStoredInputs()
        {
            SessionEngine engine = new SessionEngine();
            Pattern alarm = engine.AddPattern("<noun> shall alarm");
            Pattern_SLOT component = Slot(alarm, engine.NounType);
            Slot(alarm, null, "shall alarm");
            // Model-generation artifact: its slot values come from linked input texts instead of a
            // source sentence. Unlike the fixture, it is not added to engine.Artifacts.
            Artifact transformation = new Artifact(engine, "alarms", engine.ModelGenerationArtifactType, null, null, null, false, null, false, null, null, null, null, null, (string)null);
            Link(transformation, "pump", component);
            // Second input for the same slot; the test expects the stored inputs to list only
            // "pump", so this one is not listed.
            Link(transformation, "broken/path", component);
            StringBuilder corrections = null;

            using (Generator generator = new Generator(new DataStore(engine, null, null, null, DateTime.Now), transformation, 0, 0, "<empty>", false))
            {
                List<string> inputs = null;
                // GetInputsAsString fills the list even though it is passed in as null.
                Assert.True(generator.GetInputsAsString(ref inputs));
                Assert.Equal(new[] { "pump" }, inputs);
                // With an empty value list the stored input fills the slot, and a value given for
                // the slot overrides it. With the flag false the stored input is not used, and the
                // slot gets the empty text.
                Assert.Equal("pump shall alarm", Text(generator.Generate(new List<Tuple<string, Pattern_SLOT>>(), null, true, ref corrections).Single()));
                Assert.Equal("valve shall alarm", Text(generator.Generate(new List<Tuple<string, Pattern_SLOT>> { Tuple.Create("valve", component) }, null, true, ref corrections).Single()));
                Assert.Equal("<empty> shall alarm", Text(generator.Generate(new List<Tuple<string, Pattern_SLOT>>(), null, false, ref corrections).Single()));
            }
        }

        [Fact]
        public void SerializedSourceConnectionKeepsTheNameTheServerGaveIt()
        {
            // The row gets only server, database name, display name and last-use date before it is
            // serialized.
            RqsConnectionsDataSet.RqsConnectionsRow row = new RqsConnectionsDataSet().RqsConnections.NewRqsConnectionsRow();
            row.DbServer = "127.0.0.1";
            row.DbName = "km_source";
            row.ConnectionName = "Source requirements";
            row.LastUsageDate = new DateTime(2026, 12, 14);
            // The name read back is the display name the row carried, not one built from server
            // and database.
            Assert.Equal("Source requirements", InverseIndexerStaticFunctions.GetConnectionName(RqsConnectionsDataSet.SerializeRqsConnectionV16_AsString(row)));
        }

        [Fact]
        public void StoredSourceConnectionIsNamedAndAnUnreachableOneRefused()
        {
            RqsConnectionsDataSet connection = new RqsConnectionsDataSet();
            // A full row is added to the table, so GetXml holds exactly one connection. The server
            // value carries a port where the test expects no database to answer.
            RqsConnectionsDataSet.RqsConnectionsRow row = (RqsConnectionsDataSet.RqsConnectionsRow)connection.RqsConnections.NewRow();
            row.Id = 1;
            row.DbType = CAKEDBConnectionType.MySQL;
            row.DbServer = "127.0.0.1:1";
            row.DbName = "km_source";
            row.DbUser = "km";
            row.DbPassword = string.Empty;
            connection.RqsConnections.Rows.Add(row);
            CAKEEngine target = new SessionEngine();
            CAKEEngine source = null;
            string error = null;

            // With no display name set, the name is built as the database name followed by the
            // server in parentheses.
            Assert.Equal("km_source (127.0.0.1:1)", InverseIndexerStaticFunctions.GetConnectionName(connection.GetXml()));
            // Text that is not connection XML gives an empty name.
            Assert.Equal(string.Empty, InverseIndexerStaticFunctions.GetConnectionName("not a connection"));
            // Loading fails and leaves source null. The error's first single-quoted part is the
            // database name.
            Assert.False(InverseIndexerStaticFunctions.LoadEngineFromString(connection.GetXml(), ref target, ref source, 0, 0, ref error));
            Assert.Null(source);
            Assert.Equal("km_source", error.Split('\'')[1]);
        }
    }
}
