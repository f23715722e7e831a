using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Indexer.HPIA;
using Xunit;

namespace Cake.Indexer.Tests
{
    public class HpiaTests
    {
        [Fact]
        public void HpiaPreFilterKeepsThePatternThatMatches()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            Pattern statement = f.Engine.AddPattern("<noun> <verb> <noun>");
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Pattern verbs = f.Engine.AddPattern("<verb> <verb>");
            verbs.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            verbs.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("The pump supply fuel").Single()));

            Assert.Equal(new[] { statement }, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
        }

        [Fact]
        public void HpiaPreFilterKeepsAPatternThatStartsWithAOneWordSubPattern()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            Pattern noun = f.Engine.AddPattern("<noun>");
            noun.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Pattern statement = f.Engine.AddPattern("<<noun>> <verb> <noun>");
            statement.AddSLOT(new Pattern_SLOT { PatternRestriction = noun });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("The pump supply fuel").Single()));

            Assert.Contains(statement, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
            HPIA_18dic hpia18 = new HPIA_18dic();
            hpia18.LoadPatternsStructure_TestByWeightASC_18dic(new List<Pattern> { noun, statement }, indexer.PatternsTree, f.Engine);
            Assert.Contains(statement.InternalCode, hpia18.HPIA_IndexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.VerbType, f.Engine.NounType }));
        }

        [Fact]
        public void SubPatternUsedByTwoPatternsKeepsEachPatternsOwnPath()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            Pattern nounOptionalVerb = f.Engine.AddPattern("<noun> [<verb>]");
            nounOptionalVerb.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            nounOptionalVerb.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType, Optional_SLOT = true });
            Pattern verb = f.Engine.AddPattern("<verb>");
            verb.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            Pattern joined = f.Engine.AddPattern("<noun [verb]> <verb>");
            joined.AddSLOT(new Pattern_SLOT { PatternRestriction = nounOptionalVerb });
            joined.AddSLOT(new Pattern_SLOT { PatternRestriction = verb });
            Pattern apart = f.Engine.AddPattern("<noun [verb]> <noun> <verb>");
            apart.AddSLOT(new Pattern_SLOT { PatternRestriction = nounOptionalVerb });
            apart.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            apart.AddSLOT(new Pattern_SLOT { PatternRestriction = verb });
            Indexer indexer = f.NewIndexer();
            List<Pattern> byWeight = new List<Pattern> { nounOptionalVerb, verb, joined, apart };
            HPIA_Final hpia = new HPIA_Final();
            hpia.LoadPatternsStructure_TestByWeightASC(byWeight, indexer.PatternsTree, f.Engine);
            HPIA_18dic hpia18 = new HPIA_18dic();
            hpia18.LoadPatternsStructure_TestByWeightASC_18dic(byWeight, indexer.PatternsTree, f.Engine);

            foreach (Func<List<Term_Tag>, HashSet<int>> indexText in new Func<List<Term_Tag>, HashSet<int>>[] { hpia.HPIA_IndexText, hpia18.HPIA_IndexText })
            {
                // "noun verb verb" fulfils the first pattern but not the second, which needs a
                // noun between the two sub-patterns.
                HashSet<int> candidates = indexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.VerbType, f.Engine.VerbType });

                Assert.Contains(joined.InternalCode, candidates);
                Assert.DoesNotContain(apart.InternalCode, candidates);
                Assert.Contains(apart.InternalCode, indexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.VerbType, f.Engine.NounType, f.Engine.VerbType }));
            }
        }

        [Fact]
        public void HpiaPreFilterKeepsAOneWordPattern()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            Pattern noun = f.Engine.AddPattern("<noun>");
            noun.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("pump").Single()));

            Assert.Equal(new[] { noun }, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
        }

        [Fact]
        public void HpiaPreFilterKeepsAPatternWithAWildcardSlot()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            Pattern wildcard = f.Engine.AddPattern("<noun> * <noun>");
            wildcard.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            wildcard.AddSLOT(new Pattern_SLOT { Wildcard = true });
            wildcard.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Pattern statement = f.Engine.AddPattern("<noun> <verb> <noun>");
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("The pump supply fuel").Single()));

            // "supply" fills the wildcard slot as well as the verb slot of the other pattern.
            Assert.Contains(wildcard, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
            HPIA_18dic hpia18 = new HPIA_18dic();
            hpia18.LoadPatternsStructure_TestByWeightASC_18dic(new List<Pattern> { wildcard, statement }, indexer.PatternsTree, f.Engine);
            Assert.Contains(wildcard.InternalCode, hpia18.HPIA_IndexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.VerbType, f.Engine.NounType }));
        }

        [Fact]
        public void HpiaPathThroughAWildcardSlotIsFoundWhereTheWordsTagHasANode()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            Pattern wildcard = f.Engine.AddPattern("<noun> * <noun>");
            wildcard.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            wildcard.AddSLOT(new Pattern_SLOT { Wildcard = true });
            wildcard.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Pattern statement = f.Engine.AddPattern("<noun> <verb> <noun>");
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            List<Pattern> byWeight = new List<Pattern> { wildcard, statement };
            List<Term_Tag> nounVerbNoun = new List<Term_Tag> { f.Engine.NounType, f.Engine.VerbType, f.Engine.NounType };

            HPIA_Final hpia = new HPIA_Final();
            HPIA_18dic hpia18 = new HPIA_18dic();

            // The second level has a verb node (of the other pattern) beside the wildcard node.
            Assert.True(hpia.ExistPath(hpia.LoadPatternsStructure_TestByWeightASC(byWeight, indexer.PatternsTree, f.Engine), wildcard.InternalCode, nounVerbNoun));
            Assert.True(hpia18.ExistPath_18dic(hpia18.LoadPatternsStructure_TestByWeightASC_18dic(byWeight, indexer.PatternsTree, f.Engine), wildcard.InternalCode, nounVerbNoun));
        }

        [Fact]
        public void HpiaPreFilterKeepsAPatternWithAWordSlot()
        {
            EngineFixture f = new EngineFixture();
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("The pump shall supply fuel").Single()));

            // "shall" has no term and is read as an unclassified noun; its slot asks only for the word.
            Assert.Contains(f.Requirement, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
            HPIA_18dic hpia18 = new HPIA_18dic();
            hpia18.LoadPatternsStructure_TestByWeightASC_18dic(new List<Pattern> { f.Requirement }, indexer.PatternsTree, f.Engine);
            Assert.Contains(f.Requirement.InternalCode, hpia18.HPIA_IndexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.Unclassified_NounType, f.Engine.VerbType, f.Engine.NounType }));
        }

        [Fact]
        public void HpiaPreFilterKeepsAPatternWhoseClusterHoldsNounsAndVerbs()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            SemanticItem action = f.Engine.AddSemanticItem("Action", null);
            f.Supply.AddCluster(action);
            f.Engine.AddTerm("delivery", f.Engine.NounType).AddCluster(action);
            Pattern pattern = f.Engine.AddPattern("<noun> <action>");
            pattern.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            pattern.AddSLOT(new Pattern_SLOT { SemanticRestriction = action });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("The pump delivery").Single()));

            // "delivery" is a noun of the cluster, whose other term "supply" is a verb.
            Assert.Contains(pattern, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
            HPIA_18dic hpia18 = new HPIA_18dic();
            hpia18.LoadPatternsStructure_TestByWeightASC_18dic(new List<Pattern> { pattern }, indexer.PatternsTree, f.Engine);
            Assert.Contains(pattern.InternalCode, hpia18.HPIA_IndexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.NounType }));
            Assert.Contains(pattern.InternalCode, hpia18.HPIA_IndexText(new List<Term_Tag> { f.Engine.NounType, f.Engine.VerbType }));
        }
    }
}
