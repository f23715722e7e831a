/*
 * Each fact builds its own engine with separator rules and runs the indexer over a sentence,
 * comparing the tokens and the results list that records which rule matched which text. Tokens
 * makes a new Indexer on the given engine for every call, takes the single sentence the text
 * yields and returns each token's input text.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The tokenization rules the text-transformations screen edits (class 14: separator symbols), applied
    /// to a sentence by the indexer.
    /// </summary>
    public class TokenizationRulesTests
    {
        private static List<string> Tokens(CAKEEngine engine, string text, out List<TokenizationResultsInfo> results)
        {
            // The indexer fills results through the ref argument.
            results = null;
            Indexer indexer = new Indexer(engine, new IndexerConfiguration(engine));
            return indexer.TokenizeTextWithResults(text, ref results).Single().Select(token => token.InputText).ToList();
        }

        [Fact]
        public void SeparatorRuleSplitsWordsAndReportsWhereItApplied()
        {
            CAKEEngine engine = new CAKEEngine();
            Abc hyphen = engine.AddAbc(null, null, 14, "-", "hyphen separates words");

            List<string> tokens = Tokens(engine, "The fuel-pump shall open.", out var results);

            // Tokens come out lowercased, with the final full stop dropped; the hyphen only
            // splits, it does not become a token.
            Assert.Equal(new[] { "the", "fuel", "pump", "shall", "open" }, tokens);
            // One result for the single place the rule applied, holding the original text and the
            // rule object itself.
            Assert.Equal("fuel-pump", results.Single().MatchedText);
            Assert.Same(hyphen, results.Single().Rule);
        }

        [Fact]
        public void DiscardedOrOtherClassRulesDoNotSplit()
        {
            CAKEEngine engine = new CAKEEngine();
            // A discarded separator rule is ignored.
            engine.AddAbc(null, null, 14, "-", "hyphen").State = CAKEElementState.Discarded;
            // A rule with the same symbol but another class does not split either.
            engine.AddAbc("1", "one", 9, "-", "a number word, not a separator");

            List<string> tokens = Tokens(engine, "The fuel-pump shall open", out var results);

            Assert.Contains("fuel-pump", tokens);
            Assert.Empty(results);
        }

        [Fact]
        public void RuleLikeAnExistingOneIsRefusedAndANewSeparatorSplits()
        {
            Cake.DomainReuser.BLL.SessionEngine engine = new Cake.DomainReuser.BLL.SessionEngine();
            engine.AddAbc(null, null, 14, "-", "hyphen");
            Cake.DomainReuser.BLL.DataStore dataStore = new Cake.DomainReuser.BLL.DataStore(engine, null, null, null, System.DateTime.Now);

            // ValidateAbc refuses a second rule with the same class and symbol, but allows the
            // same symbol in another class and a new symbol in the same class.
            Assert.False(dataStore.Abc.ValidateAbc(null, (int)ABCTypes.SeparatorSymbols, "", "", "-"));
            Assert.True(dataStore.Abc.ValidateAbc(null, (int)ABCTypes.British, "", "", "-"));
            Assert.True(dataStore.Abc.ValidateAbc(null, (int)ABCTypes.SeparatorSymbols, "", "", "'"));
            Abc apostrophe = dataStore.Abc.InsertAbc((int)ABCTypes.SeparatorSymbols, "", "", "'", "apostrophe", false);

            // InsertAbc puts the rule on the engine the indexer reads, so the apostrophe splits at
            // once: "pump's" gives "pump" and "s".
            Assert.Equal(new[] { "pump", "s", "seat" }, Tokens(engine, "pump's seat", out var results));
            Assert.Same(apostrophe, results.Single().Rule);
        }
    }
}
