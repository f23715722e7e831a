/*
 * Tests configuration management of the ontology. A baseline is made from the engine, the engine
 * is changed, and a second engine prepared from the baseline is diffed against it. CreateBaseline
 * and DiffAgainst wrap engine calls that report through ref parameters and a boolean result and
 * assert their success, so each test states only the change and what the diff must report.
 */
using System.Diagnostics;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// Configuration management: an ontology baseline created and the engine compared with it.
    /// </summary>
    public class BaselineTests
    {
        /// <summary>
        /// A fresh engine per test, since xUnit creates a new instance for each.
        /// </summary>
        private readonly SessionEngine engine = new SessionEngine();

        private int CreateBaseline()
        {
            // The stopwatches and the error only receive results through ref; the test reads just
            // the new baseline's id.
            Stopwatch total = new Stopwatch();
            Stopwatch metrics = new Stopwatch();
            int id = 0;
            string error = null;
            Assert.True(engine.CM_CreateBaseline("ana", "Before review", false, false, ref total, ref metrics, ref id, ref error));
            return id;
        }

        private ChangesOnCMElements DiffAgainst(int baselineId)
        {
            CAKEEngine baselineEngine = null;
            string error = null;
            // Builds a separate engine holding the baseline's content; error serves as the
            // assertion message, so a failure shows the reason.
            Assert.True(engine.CM_PrepareEngineFromBaselineId(baselineId, ref baselineEngine, ref error), error);
            // The diff window's header for the baseline's side: the baseline in baseline mode, else its repository (none).
            Assert.Equal(new[] { engine.Baselines[baselineId].Identifier, string.Empty },
                new[] { CMElement.CM_WhereItComesFrom(baselineEngine, true), CMElement.CM_WhereItComesFrom(baselineEngine, false) });
            ChangesOnCMElements changes = null;
            // Compares the live engine with the baseline's engine and baseline record; the
            // remaining arguments are null.
            Assert.True(engine.CM_GetDifferencesForCAKEElements(baselineEngine, engine.Baselines[baselineId], null, null, ref changes, ref error, null));
            return changes;
        }

        [Fact]
        public void DiffAgainstABaselineListsTheOneChangedTerm()
        {
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term pump = engine.AddTerm("pump", component);
            engine.AddTerm("valve", component);
            int id = CreateBaseline();

            // Only pump's kind changes after the baseline, so it is the one modified term, and its
            // compared element still carries Component.
            pump.Kind = engine.Unclassified_NounType;
            ChangesOnCMElements changes = DiffAgainst(id);

            Ontology_Baseline baseline = engine.Baselines[id];
            Assert.Equal(new object[] { "Before review", "ana" }, new object[] { baseline.Identifier, baseline.CreatedBy });
            ModifiedCMElement changed = Assert.Single(changes.ModifiedTerms).Value;
            Assert.Same(pump, changed.Element);
            Assert.Equal("Component", ((Term)changed.ComparedElement).Kind.Description);
        }

        [Fact]
        public void RelationshipsAddedAndRemovedSinceTheBaselineAreListed()
        {
            SemanticItem partOf = engine.AddSemanticItem("part of", null);
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term seal = engine.AddTerm("seal", engine.NounType);
            RSHP old = engine.AddRSHP(engine.DomainArtifact, partOf, pump, valve);
            int id = CreateBaseline();

            // Removing pump-valve and adding pump-seal gives one removed and one added
            // relationship; the KE with concept order 2 holds the second term, which tells them
            // apart, and no term changes.
            engine.DomainArtifact.RSHPs.Remove(old);
            engine.AddRSHP(engine.DomainArtifact, partOf, pump, seal);
            ChangesOnCMElements changes = DiffAgainst(id);

            Assert.Equal("seal", Assert.Single(changes.SCM_AddedRSHPs).KEs.Single(ke => ke.Concept_order == 2).Term.Name);
            Assert.Equal("valve", Assert.Single(changes.SCM_RemovedRSHPs).KEs.Single(ke => ke.Concept_order == 2).Term.Name);
            Assert.Empty(changes.ModifiedTerms);
        }

        [Fact]
        public void AnUnknownBaselineIsRefused()
        {
            CAKEEngine baselineEngine = null;
            string error = null;

            // An id with no baseline gives false with a non-empty error.
            Assert.False(engine.CM_PrepareEngineFromBaselineId(999, ref baselineEngine, ref error));
            Assert.False(string.IsNullOrEmpty(error));
        }
    }
}
