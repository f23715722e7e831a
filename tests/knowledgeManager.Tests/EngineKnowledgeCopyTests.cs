/*
 * Checks that three ways of copying an engine's knowledge reproduce it. Knowledge fills an engine
 * with a term tag, terms, a four-slot pattern that generates one relationship, a metaproperty, a
 * pattern group, an Abc rule and a disabled clarifier rule. AssertSameKnowledge finds each of
 * these again by name or value in another engine. It then indexes Sentence to prove the pattern
 * still yields its relationship. Both helpers are internal because EngineRepositoryTests reuses
 * them. The copy tests feed Source into a complete copy, a library import or a baseline revert.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The engine's copies of its knowledge (the complete copy of the copy-database wizard, a library import, a baseline
    /// revert) leave the same knowledge: a pattern with its relationship, metaproperty and group, a tokenization rule
    /// and a tagging rule; the pattern still produces its relationship on a sentence. Imported knowledge is the
    /// library's, locked, and goes with it.
    /// </summary>
    public class EngineKnowledgeCopyTests
    {
        /// <summary>
        /// The sentence matches the pattern: pump fills the Component slot, shall is the fixed
        /// word, supply is the verb and fuel is the noun.
        /// </summary>
        private const string Sentence = "The pump shall supply fuel.";

        private static SessionEngine Source()
        {
            return Knowledge(new SessionEngine());
        }

        /// <summary>
        /// The engine given the knowledge the tests copy (and EngineRepositoryTests save).
        /// </summary>
        internal static SessionEngine Knowledge(SessionEngine engine)
        {
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term pump = engine.AddTerm("pump", component);
            engine.AddTerm("fuel", engine.NounType);
            // The verb's RSHP_Type gives the generated relationship its kind name, supplies.
            engine.AddTerm("supply", engine.VerbType).RSHP_Type = engine.AddSemanticItem("supplies", null);
            Pattern rule = engine.AddPattern("<component> shall <verb> <noun>");
            Pattern_SLOT subject = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = component });
            rule.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Pattern_SLOT action = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            // Only the last slot has Propagate_Children set, and the copy check reads it at index
            // 3.
            Pattern_SLOT target = rule.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType, Propagate_Children = true });
            // All three entries belong to relationship 1. The verb slot supplies the kind, and
            // ConceptOrderOfTheSLOT puts the subject first and the target second, which yields
            // "supplies pump fuel".
            rule.AddRSHPToGenerate(new List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = target, RoleOfTheSLOT = PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1, ConceptOrderOfTheSLOT = 2 },
            });
            rule.AddMETAPROPERTY(new Pattern_METAPROPERTY_Info { ATTRIBUTE_As_String = "owner", VALUE_As_Pattern_SLOT = subject });
            // Group 900 holds the pattern with value 3, and AssertSameKnowledge looks the pattern
            // up by that value.
            engine.Pattern_Groups.Add(900, new Pattern_Group(engine, 900, "Requirements"));
            engine.Pattern_Groups[900].AddPattern(rule, 3);
            engine.AddAbc("A", "B", 1, "[0-9]+-[0-9]+", "Ranges");
            ClarifierRule tagging = engine.AddClarifierRule("pump is a component");
            tagging.Enabled = false;
            engine.AddClarifierRule_BIT(tagging).Term = pump;
            return engine;
        }

        internal static void AssertSameKnowledge(CAKEEngine engine)
        {
            Pattern rule = engine.Pattern_Groups.Values.Single(g => g.Name == "Requirements").AllPatterns().Single(p => p.Value == 3).Key;
            // The middle slot has no tag restriction, so its description is null; the other slots
            // are compared by their Term_Tag Description.
            Assert.Equal(new[] { "Component", null, "Verb", "Noun" }, rule.Pattern_SLOTs.Select(s => s.TermTagRestriction?.Description));
            Assert.True(rule.Pattern_SLOTs[3].Propagate_Children);
            // Assert.Same checks that the metaproperty points at the copied first slot itself, not
            // at an equal object.
            Assert.Same(rule.Pattern_SLOTs[0], rule.METAPROPERTIES(false).Single(m => m.ATTRIBUTE_As_String == "owner").VALUE_As_Pattern_SLOT);
            Assert.Equal("Ranges", engine.Abcs.Values.Single(a => a.RegularExpression == "[0-9]+-[0-9]+").Description);
            Assert.Equal("pump", engine.ClarifierRules.Values.Single(r => r.Name == "pump is a component").Bits.Single().Term.Name);

            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            // The patterns tree is refreshed before indexing so the copied pattern is among those
            // the indexer can apply.
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            Artifact artifact = engine.AddArtifact("sentence");
            indexer.IndexText(Sentence, artifact);
            // Each relationship is rendered as its kind followed by its concept KEs in
            // Concept_order. KEs with order 0 are left out.
            Assert.Contains("supplies pump fuel", artifact.RSHPs.Select(r => r.Kind.Name + " " + string.Join(" ", r.KEs.Where(ke => ke.Concept_order > 0).OrderBy(ke => ke.Concept_order).Select(ke => ke.Term.Name))));
        }

        private static Library Import(SessionEngine engine, CAKEEngine library)
        {
            int processed;
            string error;
            Stopwatch timer;
            // The whole library is imported as Definitions under the identifier hydraulics. Single
            // then requires that this is the engine's only library.
            Assert.True(engine.ImportLibrary(library, true, LibType.Definitions, "hydraulics", null, 1, 1, null, false, out processed, out error, out timer, true), error);
            return engine.Libraries.Values.Single();
        }

        [Fact]
        public void TheCompleteCopy_LeavesTheSameKnowledge()
        {
            SessionEngine target = new SessionEngine();
            NotOntologySourceAndTargetCorrespondence correspondence = new NotOntologySourceAndTargetCorrespondence();

            // The correspondence is passed by ref; only the copy's result and the target's content
            // are checked.
            Assert.True(Source().CopyTo_CompleteV18(target, false, false, ref correspondence));

            AssertSameKnowledge(target);
        }

        [Fact]
        public void ALibraryImport_LeavesTheSameKnowledge()
        {
            SessionEngine target = new SessionEngine();

            Import(target, Source());

            AssertSameKnowledge(target);
        }

        [Fact]
        public void ARevertToABaseline_LeavesTheSameKnowledge()
        {
            SessionEngine engine = Source();
            Stopwatch total = null, metrics = null;
            int baseline = 0;
            string error = null;
            // The baseline id is returned in baseline. After that, the pattern is removed from its
            // group and the Abcs are cleared, so the revert must bring them back.
            Assert.True(engine.CM_CreateBaseline("tester", "before", false, false, ref total, ref metrics, ref baseline, ref error), error);
            engine.Pattern_Groups[900].RemovePattern(engine.Patterns.Values.Single());
            engine.Abcs.Clear();

            CAKEEngine baselineEngine = null;
            // The baseline is first prepared as an engine of its own, and that engine is then
            // handed to the revert.
            Assert.True(engine.CM_PrepareEngineFromBaselineId(baseline, ref baselineEngine, ref error), error);
            Assert.NotNull(engine.CM_RevertToBaseline(baselineEngine, ref error));

            AssertSameKnowledge(engine);
        }

        [Fact]
        public void ImportedKnowledge_IsTheLibrarysAndLocked_AndGoesWithIt()
        {
            SessionEngine engine = new SessionEngine();
            Library library = Import(engine, Source());
            Term pump = engine.Term("pump", false, false).Values.Single();

            Assert.Same(library, pump.MyLibrary);
            // The imported term is tied to its library and can't be changed. The built-in noun
            // type is not marked as coming from the library.
            Assert.False(pump.CanChangeElement_TakingIntoAccountLibrary());
            Assert.False(engine.NounType.ComesFromLibrary);

            // Removing the library takes its terms, patterns and groups with it, leaving none of
            // them in the engine.
            Assert.True(engine.RemoveLibrary(library));
            Assert.Empty(engine.Term("pump", false, false));
            Assert.Empty(engine.Patterns.Values);
            Assert.Empty(engine.Pattern_Groups.Values);
        }
    }
}
