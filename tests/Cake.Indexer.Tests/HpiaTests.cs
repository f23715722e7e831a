/*
 * Checks that with UseHPIA on, the pre-filter keeps exactly the patterns a sentence fulfils. It
 * covers a noun-verb-noun pattern next to a verb-verb pattern that cannot match, and a one-slot
 * noun pattern. The fixture's Requirement is made not indexable first, so only the patterns added
 * here are candidates.
 */
using System.Linq;
using Cake.Engine;
using Xunit;

namespace Cake.Indexer.Tests
{
    public class HpiaTests
    {
        [Fact]
        public void HpiaPreFilterKeepsThePatternThatMatches()
        {
            EngineFixture f = new EngineFixture();
            // Taken out of the tree, so the result holds only the patterns added in this test.
            f.Requirement.Indexable = false;
            Pattern statement = f.Engine.AddPattern("<noun> <verb> <noun>");
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            statement.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            // A decoy: the sentence has one verb only, so the filter must drop this pattern.
            Pattern verbs = f.Engine.AddPattern("<verb> <verb>");
            verbs.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            verbs.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.VerbType });
            // The indexer is built by hand to turn UseHPIA on, and the tree must then be
            // refreshed, as NewIndexer would do.
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            // Single requires that the text gives exactly one sentence. ProcessSentence turns it
            // into tokens, which MatchPhrase runs through the tree.
            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("The pump supply fuel").Single()));

            // After flattening every key of ValidPatterns, exactly one occurrence must remain, and
            // it must come from statement.
            Assert.Equal(new[] { statement }, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
        }

        [Fact]
        public void HpiaPreFilterKeepsAOneWordPattern()
        {
            EngineFixture f = new EngineFixture();
            f.Requirement.Indexable = false;
            // A single slot is the smallest pattern, and the pre-filter must still keep it.
            Pattern noun = f.Engine.AddPattern("<noun>");
            noun.AddSLOT(new Pattern_SLOT { TermTagRestriction = f.Engine.NounType });
            Indexer indexer = new Indexer(f.Engine, new IndexerConfiguration(f.Engine) { UseHPIA = true });
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();

            var info = indexer.PatternsTree.MatchPhrase(indexer.ProcessSentence(indexer.TokenizeText("pump").Single()));

            Assert.Equal(new[] { noun }, info.ValidPatterns.Values.SelectMany(v => v).Select(o => o.PatternFulfilled));
        }
    }
}
