/*
 * Tests the term merge dialog, the filter behind the terms grid, deleting terms through the
 * vocabulary, and duplicating terms. The Thesaurus helper builds a small part-of hierarchy:
 * vehicle above car and above auto, and auto above wheel. Merging auto into car can then be
 * checked by where wheel ends up and by what remains around vehicle. Each MergeTerms dialog is
 * disposed at the end of its using block. The deletion test answers the confirmation question
 * through a callback.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.ThesaurusLibrary;
using KnowledgeManager.PL.Terminology;
using KnowledgeManager.PL.Thesaurus.Terms;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class TermsGridTests : IClassFixture<XDisplay>
    {
        /// <summary>
        /// Returns the data store over a fresh engine and hands back the four terms through out
        /// parameters, so each test gets its own hierarchy.
        /// </summary>
        private static DataStore Thesaurus(out Term vehicle, out Term car, out Term auto, out Term wheel)
        {
            SessionEngine engine = new SessionEngine();
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Equivalence", null);
            SemanticItem partOf = engine.AddSemanticItem("Part of", null);
            vehicle = engine.AddTerm("vehicle", engine.NounType);
            car = engine.AddTerm("car", engine.NounType);
            auto = engine.AddTerm("auto", engine.NounType);
            wheel = engine.AddTerm("wheel", engine.NounType);
            DataStore dataStore = new DataStore(engine, null);
            ThesaurusRepository thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            thesaurus.RSHP_Add(partOf, null, 0, vehicle, car, false, "1", "1");
            thesaurus.RSHP_Add(partOf, null, 0, vehicle, auto, false, "1", "1");
            thesaurus.RSHP_Add(partOf, null, 0, auto, wheel, false, "1", "n");
            return dataStore;
        }

        [Fact]
        public void TheMergeDialogMergesATermIntoAnotherThatTakesItsRelationshipsAndKeepsItAsSynonym()
        {
            Term vehicle, car, auto, wheel;
            DataStore dataStore = Thesaurus(out vehicle, out car, out auto, out wheel);
            ThesaurusRepository thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            using (MergeTerms merge = new MergeTerms())
            {
                // The first KE becomes SynonymKE and the second MainKE, as the next assertion
                // checks.
                merge.Init(dataStore, thesaurus.KEOfTerm(auto), thesaurus.KEOfTerm(car), true, false);
                Assert.True(merge.Accept());
                Assert.Equal(new[] { auto, car }, new[] { merge.SynonymKE.Term, merge.MainKE.Term });
            }
            // The term merged away passes its child to the main term, loses its own parent, and
            // stays as a synonym whose head term is car.
            Assert.Equal(new[] { car }, wheel.Parents);
            Assert.True(auto.IsSynonym);
            Assert.Equal(car, auto.FirstHeadTerm());
            Assert.Empty(auto.Parents);
            // Auto does not become a root after losing its parent; vehicle stays the only root.
            Assert.Equal(new[] { vehicle }, thesaurus.RootTerms);
            // After the merge, vehicle is in exactly one relationship: its link to car remains and
            // its link to auto is gone.
            Assert.Equal(1, thesaurus.Artifact.RSHPs.Count(r => r.KEs.Any(ke => ke.Term == vehicle)));
        }

        [Fact]
        public void TheMergeDialogRefusesATermMergedIntoItselfAndAMissingChoice()
        {
            Term vehicle, car, auto, wheel;
            DataStore dataStore = Thesaurus(out vehicle, out car, out auto, out wheel);
            ThesaurusRepository thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            using (MergeTerms merge = new MergeTerms())
            {
                // Merging a term into itself is refused, and MainKE is left null.
                merge.Init(dataStore, thesaurus.KEOfTerm(car), thesaurus.KEOfTerm(car));
                Assert.False(merge.Accept());
                Assert.Null(merge.MainKE);
            }
            using (MergeTerms merge = new MergeTerms())
            {
                // With only one KE given, there is nothing to merge into, and Accept returns
                // false.
                merge.Init(dataStore, thesaurus.KEOfTerm(car));
                Assert.False(merge.Accept());
            }
            string error;
            // The repository refuses the self-merge on its own too, and car keeps its parent.
            Assert.False(thesaurus.MergeTerms(thesaurus.KEOfTerm(car), thesaurus.KEOfTerm(car), false, out error));
            Assert.Equal(new[] { vehicle }, car.Parents);
        }

        [Fact]
        public void TheGridListsTheTermsThatMeetEveryFilterSet()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("water pump", engine.NounType);
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term loose = engine.AddTerm("pumping", engine.Unclassified_NounType);
            Term gone = engine.AddTerm("pump", engine.NounType);
            // The deleted term matches the name filter but must never appear in the results below.
            gone.State = CAKEElementState.Deleted;
            pump.Flag1 = true;
            valve.Revised = true;

            // The default filter skips the deleted term but still lists the engine's
            // GenericNumberTerm.
            Assert.Equal(new[] { engine.GenericNumberTerm, loose, valve, pump }, new TermsFilter().Apply(engine.Terms.Values));
            // The name filter ignores case and matches part of a name: "PUMP" finds both "pumping"
            // and "water pump".
            Assert.Equal(new[] { loose, pump }, new TermsFilter { Term = "PUMP" }.Apply(engine.Terms.Values));
            // UnclassifiedTerms keeps only the terms tagged with the unclassified noun tag.
            Assert.Equal(new[] { loose }, new TermsFilter { UnclassifiedTerms = true }.Apply(engine.Terms.Values));
            // Filters combine: a term must meet the name, tag and flag filters together.
            Assert.Equal(new[] { pump }, new TermsFilter { Term = "pump", SelectedTermTag = engine.NounType, Flag1 = true }.Apply(engine.Terms.Values));
            // The test expects Flag4 to pick the term with Revised set, and IdentifierGreaterThan
            // to keep only codes above pump's.
            Assert.Equal(new[] { valve }, new TermsFilter { Flag4 = true, IdentifierGreaterThan = pump.InternalCode }.Apply(engine.Terms.Values));
        }

        [Fact]
        public void DeletingTermsAsksBeforeTakingThemOutOfTheThesaurusAndKeepsTheOnesInUse()
        {
            Term vehicle, car, auto, wheel;
            DataStore dataStore = Thesaurus(out vehicle, out car, out auto, out wheel);
            Pattern pattern = dataStore.Engine.AddPattern("requirement");
            Term valve = dataStore.Engine.AddTerm("valve", dataStore.Engine.NounType);
            // A slot restricted to valve puts valve in use, so deleting it is refused.
            pattern.AddSLOT(new Pattern_SLOT { TermRestriction = valve });
            bool cancel, removedFromThesaurus;
            string message;

            // A callback that answers false cancels the deletion: the call returns false, cancel
            // is set, and wheel keeps its parent.
            Assert.False(dataStore.Vocabulary.DeleteTerms(new List<Term> { wheel }, out cancel, out removedFromThesaurus, null, null, null, null, null, question => false, out message));
            Assert.True(cancel);
            Assert.Equal(new[] { auto }, wheel.Parents);

            // When the callback answers true, wheel is taken out of the thesaurus and marked
            // Deleted. Valve is kept and reported as "valve: in use". The call still returns
            // false.
            Assert.False(dataStore.Vocabulary.DeleteTerms(new List<Term> { wheel, valve }, out cancel, out removedFromThesaurus, null, null, null, null, null, question => true, out message));
            Assert.Equal(new object[] { false, true, CAKEElementState.Deleted, "valve: in use" }, new object[] { cancel, removedFromThesaurus, wheel.State, message.Trim() });
            Assert.Contains(valve, dataStore.Engine.Terms.Values);
        }

        [Fact]
        public void ADuplicatedTermTakesTheFirstFreeNameAndAClassifiedTermLeavesItsUnclassifiedTag()
        {
            SessionEngine engine = new SessionEngine();
            DataStore dataStore = new DataStore(engine, null);
            Term pump = engine.AddTerm("pump", engine.Unclassified_NounType);
            pump.ScopeNote = "moves water";
            // "pump (2)" is already taken, so the duplicate must take the next free number.
            engine.AddTerm("pump (2)", engine.Unclassified_NounType);
            Term copy;

            // The copy gets "pump (3)" and keeps the tag and scope note of the original.
            Assert.True(dataStore.Vocabulary.DuplicateTerm(pump, out copy));
            Assert.Equal(new object[] { "pump (3)", engine.Unclassified_NounType, "moves water" }, new object[] { copy.NormalizedName, copy.Kind, copy.ScopeNote });
            Assert.True(pump.IsUnclassifiedTerm());
            // ClassifyTerm moves a term from the unclassified noun tag to NounType.
            pump.ClassifyTerm();
            Assert.Equal(engine.NounType, pump.Kind);
            Assert.False(pump.IsUnclassifiedTerm());
        }
    }
}
