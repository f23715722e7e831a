/*
 * Runs the indexer end to end on the fixture engine. Indexing a sentence fills an Artifact with a
 * relationship, occurrences and a meta. Number words fold into one number token, and a compound
 * term is joined into one token. A token keeps its text and term through XML, and
 * WhyPatternIsNotMatching explains a failed slot.
 */
using System.Linq;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Xunit;

namespace Cake.Indexer.Tests
{
    public class IndexerTests
    {
        [Fact]
        public void SentenceMatchesThePatternAndFillsTheArtifact()
        {
            EngineFixture f = new EngineFixture();
            Artifact artifact = new Artifact(f.Engine, 1, "doc");

            // "to the engineer" comes after the pattern's last slot, so engineer stays outside the
            // relationship.
            var infos = f.NewIndexer().IndexText("The pump shall supply fuel to the engineer.", artifact);

            RestrictionInfo occurrence = infos.Single().ValidPatterns.Values.SelectMany(v => v).Single();
            Assert.Same(f.Requirement, occurrence.PatternFulfilled);
            // The match starts at pump: The fills no slot, and the words after fuel come after the
            // last one.
            Assert.Equal("pump shall supply fuel", occurrence.GetMatchingText());
            RSHP rshp = Assert.Single(artifact.RSHPs);
            Assert.Same(f.Supplies, rshp.Kind);
            Assert.Same(f.Requirement, rshp.PatternThatProducesThisRSHP);
            // The concept orders come from the fixture's relationship entries: 0 for the verb, and
            // 1 and 2 for the subject and object slots.
            Assert.Equal(new[] { "supply:0", "pump:1", "fuel:2" }, rshp.KEs.Select(k => k.Term.Name + ":" + k.Concept_order));
            // Words outside the relationship that are of a classifiable type become occurrences.
            Assert.Equal(new[] { "engineer" }, artifact.KEs.Select(k => k.Term.Name));
            // The meta comes from the Action slot, so its value is the term supply.
            Meta meta = Assert.Single(artifact.MetaProperties);
            Assert.Equal("action", meta.TagAsString);
            Assert.Same(f.Supply, meta.ValueAsTerm);
        }

        [Fact]
        public void NumberWordsBecomeTheirValue()
        {
            EngineFixture f = new EngineFixture();
            Indexer indexer = f.NewIndexer();

            // three hundred gives 300, since hundred multiplies the words before it. Adding twenty
            // and one then makes 321, all in the first token.
            var tokens = indexer.ProcessSentence(indexer.TokenizeText("three hundred twenty one pumps").Single());

            Assert.Equal("321", tokens[0].InputText);
            // The folded token is typed as a number rather than as a word.
            Assert.Same(f.Engine.NumberType, tokens[0].InputTerm_Tag);
        }

        [Fact]
        public void CompoundTermIsFoundByThePhraseIdentificator()
        {
            EngineFixture f = new EngineFixture();
            Indexer indexer = f.NewIndexer();

            // fuel pump is a term of its own, so fuel and pump join into one token. The second
            // fuel stays alone, which gives five tokens.
            var tokens = indexer.ProcessSentence(indexer.TokenizeText("The fuel pump shall supply fuel").Single());

            // A token with no term shows its text; shall is no term in the fixture.
            Assert.Equal(new[] { "the", "fuel pump", "shall", "supply", "fuel" }, tokens.Select(t => t.InputTerm != null ? t.InputTerm.Name : t.InputText));
            Assert.Same(f.FuelPump, tokens[1].InputTerm);
            Assert.True(tokens[1].CreatedThroughPhraseIdentificator);
        }

        [Fact]
        public void TokenXmlReadsBackWithItsTextAndTerm()
        {
            EngineFixture f = new EngineFixture();
            // The text holds &, quotes and braces, so ToXml must escape them and FromXml must give
            // them back unchanged.
            InputInfo token = new InputInfo(f.Pump, "R&D \"pump\" {v2}", "R&D \"pump\" {v2}", f.Engine.NounType);

            // The token is wrapped in SA and S elements so that FromXml reads one analysis holding
            // one sentence.
            SyntaxAnalysis[] analyses = SyntaxAnalysisExtensions.FromXml("<SA><S>" + token.ToXml() + "</S></SA>", f.Engine);

            InputInfo read = Assert.Single(Assert.Single(analyses).Tokens);
            Assert.Equal("R&D \"pump\" {v2}", read.InputText);
            Assert.Equal("R&D \"pump\" {v2}", read.OriginalInputText);
            // The term is found again in the engine, so the same Pump object comes back.
            Assert.Same(f.Pump, read.InputTerm);
        }

        [Fact]
        public void SlotRestrictionFailureIsExplainedInTheMatchingLog()
        {
            EngineFixture f = new EngineFixture();
            bool isMatch, tooManyChildren;
            string avoided;
            int avoidedSize;

            // engineer is a Noun but a Person, while Subject asks for a Noun that is a Component,
            // so the match fails at that word.
            MatchingLog log = f.NewIndexer().WhyPatternIsNotMatching("The engineer shall supply fuel", f.Requirement, out isMatch, out tooManyChildren, out avoided, out avoidedSize);

            Assert.False(isMatch);
            MatchingLogItem reason = log.Restrictions.Single(r => r.InputText == "engineer");
            Assert.False(reason.Success);
            // ExpectedText gives the slot's type and cluster, and FoundText gives those of the
            // word.
            Assert.Equal("Noun Component", reason.ExpectedText);
            Assert.Equal("Noun Person", reason.FoundText);
        }
    }
}
