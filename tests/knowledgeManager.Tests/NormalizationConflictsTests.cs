/*
 * Tests the indexer's search for vocabulary terms it reads as the same word, which the
 * normalization-conflict list shows, and the thesaurus synonym filter. Conflicts come back as a
 * map from each term to the others it clashes with.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The terms the normalization-conflict list shows: those the indexer reads as the same word.
    /// </summary>
    public class NormalizationConflictsTests
    {
        [Fact]
        public void TermsReadAsTheSameWordConflictAndTheSynonymFilterSeesSynonyms()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            Term resume = engine.AddTerm("resume", engine.VerbType);
            Term resumeNoun = engine.AddTerm("Résumé", engine.NounType);
            Term pump = engine.AddTerm("pump", engine.NounType);

            Dictionary<Term, List<Term>> conflicts = new Indexer(engine, new IndexerConfiguration(engine)).FindVocabularySimilarities(engine);

            // resume and Résumé differ only in case and accents, conflict in both directions, and
            // pump gets no entry.
            Assert.Equal(new[] { resumeNoun }, conflicts[resume]);
            Assert.Equal(new[] { resume }, conflicts[resumeNoun]);
            Assert.False(conflicts.ContainsKey(pump));
            // Giving Résumé a head term makes it the one synonym the thesaurus lists.
            resumeNoun.HeadTerms.Add(pump);
            Assert.Equal(new[] { resumeNoun }, dataStore.Vocabulary.ThesaurusRepository.SynonymsTerms.Values);
        }

        [Fact]
        public void DeletedTermsAndTermsOfAnotherLanguageDoNotConflict()
        {
            CAKEEngine engine = new CAKEEngine();
            engine.AddTerm("valve", engine.NounType);
            engine.AddTerm("Valve", engine.NounType).State = CAKEElementState.Deleted;
            // The deleted Valve and the term set to another language are both left out, so the
            // remaining valve has nothing to conflict with.
            engine.AddTerm("valve ", engine.NounType).Language = engine.EspanyolLanguage;

            Assert.Empty(new Indexer(engine, new IndexerConfiguration(engine)).FindVocabularySimilarities(engine));
        }
    }
}
