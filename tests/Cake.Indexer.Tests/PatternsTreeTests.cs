using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer.PatternsTree;
using Xunit;

namespace Cake.Indexer.Tests
{
    public class PatternsTreeTests
    {
        private static List<RestrictionInfo> Occurrences(Indexer indexer, string text, Pattern pattern)
        {
            AuthoringInfo info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText(text).Single()));
            return info.ValidPatterns.Values.SelectMany(v => v).Where(o => o.PatternFulfilled == pattern).ToList();
        }

        [Fact]
        public void SubPatternSideGivesTheTermOfTheSubPatternSlot()
        {
            EngineFixture f = new EngineFixture();
            Pattern component = f.Engine.AddPattern("<component>");
            Pattern_SLOT componentSlot = component.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType, SemanticRestriction = f.Component });
            Pattern outer = f.Engine.AddPattern("<component> shall <verb> <noun>");
            Pattern_SLOT subject = outer.AddSLOT(new Pattern_SLOT { PatternRestriction = component });
            outer.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            Pattern_SLOT action = outer.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            Pattern_SLOT obj = outer.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            outer.AddRSHPToGenerate(new List<Pattern_SLOT_RSHP_Info>
            {
                new Pattern_SLOT_RSHP_Info { PatternSLOT = action, RoleOfTheSLOT = PatternSLOTKind.VERBSide, RSHP_OfTheSLOT = 1 },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = subject, RoleOfTheSLOT = PatternSLOTKind.LeftSide, RSHP_OfTheSLOT = 1, SubPositionKindOfTheSLOT = RSHPSubPositionKind.SLOT, RSHP_Subpattern_Element_As_SLOT = componentSlot },
                new Pattern_SLOT_RSHP_Info { PatternSLOT = obj, RoleOfTheSLOT = PatternSLOTKind.RightSide, RSHP_OfTheSLOT = 1 },
            });
            f.Requirement.Indexable = false;
            Artifact artifact = new Artifact(f.Engine, 1, "doc");

            f.NewIndexer().IndexText("The fuel pump shall supply fuel", artifact);

            RSHP rshp = artifact.RSHPs.Single(r => r.PatternThatProducesThisRSHP == outer);
            Assert.Equal(new[] { "supply:0", "fuel pump:1", "fuel:2" }, rshp.KEs.Select(k => k.Term.Name + ":" + k.Concept_order));
        }

        [Fact]
        public void OptionalSlotMayBeAbsent()
        {
            EngineFixture f = new EngineFixture();
            Pattern optional = f.Engine.AddPattern("<noun> shall [not] <verb>");
            optional.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            optional.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            optional.AddSLOT(new Pattern_SLOT { NameRestriction = "not", Optional_SLOT = true });
            optional.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            Indexer indexer = f.NewIndexer();

            Assert.Equal("pump shall supply", Occurrences(indexer, "the pump shall supply", optional).Single().GetMatchingText());
            Assert.Equal("pump shall not supply", Occurrences(indexer, "the pump shall not supply", optional).Single().GetMatchingText());
            Assert.Empty(Occurrences(indexer, "the pump shall maybe supply", optional));
        }

        [Fact]
        public void ExcludedTermFailsTheSlotAndIsNamedInTheLog()
        {
            EngineFixture f = new EngineFixture();
            f.Object.ExcludedTerms = new CakeDictionary<string, Term> { { "engineer", f.Engineer } };
            bool isMatch, tooManyChildren;
            string avoided;
            int avoidedSize;
            Indexer indexer = f.NewIndexer();

            MatchingLog log = indexer.WhyPatternIsNotMatching("The pump shall supply engineer", f.Requirement, out isMatch, out tooManyChildren, out avoided, out avoidedSize);

            Assert.False(isMatch);
            MatchingLogItem reason = log.Restrictions.Single(r => r.InputText == "engineer");
            Assert.False(reason.Success);
            Assert.Contains("engineer", reason.ExpectedText);
            Assert.True(Occurrences(indexer, "The pump shall supply fuel", f.Requirement).Count == 1);
        }

        [Fact]
        public void NormalizationRuleFailsAWordWithNoTermAndNamesItInTheLog()
        {
            EngineFixture f = new EngineFixture();
            ClarifierRule rule = f.Engine.AddClarifierRule("plural");
            f.Object.Tag_Rules.Add(new ClarifierRule_BIT(f.Engine, 1000, rule, rule));
            bool isMatch, tooManyChildren;
            string avoided;
            int avoidedSize;

            MatchingLog log = f.NewIndexer().WhyPatternIsNotMatching("The pump shall supply gasket", f.Requirement, out isMatch, out tooManyChildren, out avoided, out avoidedSize);

            Assert.False(isMatch);
            MatchingLogItem reason = log.Restrictions.Single(r => r.InputText == "gasket");
            Assert.False(reason.Success);
            Assert.Contains("plural", reason.ExpectedText);
        }

        [Fact]
        public void SynonymPropagationLeavesTheSynonymsOwnMeaningGroups()
        {
            EngineFixture f = new EngineFixture();
            Term impeller = f.Engine.AddTerm("impeller", f.Engine.NounType);
            impeller.AddCluster(f.Person);
            impeller.HeadTerms.Add(f.Pump);
            Pattern component = f.Engine.AddPattern("<component>");
            component.AddSLOT(new Pattern_SLOT { SemanticRestriction = f.Component, Propagate_Synonyms = true });
            f.Requirement.Indexable = false;
            Indexer indexer = f.NewIndexer();

            Assert.Single(Occurrences(indexer, "impeller", component));
            Assert.Equal(new[] { f.Person }, impeller.Clusters);
        }

        [Fact]
        public void UserFormalizationIsCalledByReflection()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Formalization = new Formalization(f.Engine, 1, typeof(Formalizations).Assembly.Location, typeof(Formalizations).FullName, "NameAfterPhrase");
            Artifact artifact = new Artifact(f.Engine, 1, "doc");

            f.NewIndexer().IndexText("The pump shall supply fuel", artifact);

            Assert.Equal("The pump shall supply fuel", artifact.Name);
        }

        [Fact]
        public void FormalizationWithAnotherSignatureIsNotLoaded()
        {
            EngineFixture f = new EngineFixture();
            string creationLog, log = null;

            // A clarification must take (List<InputInfo>, CAKEEngine, ref string): this method does not.
            IO_Extension extension = new IO_Extension(f.Engine, typeof(Formalizations).Assembly.Location, typeof(Formalizations).FullName, "NameAfterPhrase", out creationLog);
            List<InputInfo> sentence = new List<InputInfo>();

            Assert.Contains("NameAfterPhrase", creationLog);
            Assert.Same(sentence, extension.InvokeExternalLibrary(sentence, f.Engine, ref log));
        }
    }
}
