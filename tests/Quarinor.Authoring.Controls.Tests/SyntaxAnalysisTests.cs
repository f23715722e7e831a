/*
 * Each test indexes one sentence with a new indexer over a shared engine. The engine knows four
 * terms and one pattern of four slots. Occurrence refreshes the patterns tree before indexing,
 * then returns the single valid pattern occurrence. The tests build nodes from that occurrence and
 * compare their text.
 */
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Xunit;

namespace Quarinor.Authoring.Controls.Tests
{
    /// <summary>
    /// The nodes that the sentence analysis tree (TestNLP) shows, built from what the indexer finds with an engine in memory.
    /// </summary>
    public class SyntaxAnalysisTests
    {
        private readonly CAKEEngine engine = new CAKEEngine();
        private readonly Term pump;
        private readonly Pattern requirement;

        /// <summary>
        /// The slots follow the pattern's order: a noun, the literal "shall", a verb, a noun. "the"
        /// is a stop word, so it stays outside the match.
        /// </summary>
        public SyntaxAnalysisTests()
        {
            pump = engine.AddTerm("pump", engine.NounType);
            engine.AddTerm("fuel", engine.NounType);
            engine.AddTerm("supply", engine.VerbType);
            engine.AddTerm("the", engine.StopWordType);
            requirement = engine.AddPattern("<noun> shall <verb> <noun>");
            requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
            requirement.AddSLOT(new Pattern_SLOT { NameRestriction = "shall" });
            requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.VerbType });
            requirement.AddSLOT(new Pattern_SLOT { TermTagRestriction = engine.NounType });
        }

        private RestrictionInfo Occurrence(string text)
        {
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            // Single fails the test unless the text gives exactly one indexed unit with exactly
            // one valid occurrence.
            return indexer.IndexText(text, new Artifact(engine, 1, "doc")).Single().ValidPatterns.Values.SelectMany(v => v).Single();
        }

        [Fact]
        public void PatternFoundByTheIndexerBecomesANodeOverItsTokens()
        {
            AppliedPattern node = new AppliedPattern(Occurrence("The pump shall supply fuel."));

            Assert.Same(requirement, node.Pattern);
            // The pattern node's children are one token node per matched word, in sentence order.
            Assert.Equal(new[] { "pump", "shall", "supply", "fuel" }, node.Children.Select(c => ((SyntaxInputInfo)c).GetText()));
            SyntaxInputInfo first = (SyntaxInputInfo)node.Children[0];
            Assert.Same(pump, first.InputInfo.InputTerm);
            // The formatted text is the pattern name, followed by the matched words in brackets.
            Assert.Equal("<noun> shall <verb> <noun> [pump shall supply fuel]", node.FormattedSemanticAnalysis);
        }

        [Fact]
        public void GroupShowsItsNodesInOrderAndSkipsEmptyOnes()
        {
            RestrictionInfo occurrence = Occurrence("The pump shall supply fuel.");
            SyntaxAnalysisComposite group = new SyntaxAnalysisComposite();
            // The first token of the input phrase, "The", is placed before the pattern node.
            group.Children.Add(new SyntaxInputInfo(occurrence.InputPhrase[0]));
            group.Children.Add(new SyntaxAnalysisComposite());
            group.Children.Add(new AppliedPattern(occurrence));
            group.Children.Add(new SyntaxInputInfo(null));

            // The empty group and the node with null input add nothing. The remaining parts are
            // joined by single spaces.
            Assert.Equal("The <noun> shall <verb> <noun> [pump shall supply fuel]", group.FormattedSemanticAnalysis);
        }
    }
}
