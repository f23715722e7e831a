/*
 * Checks static helpers used by the data grids: finding the KE that holds a term on the second
 * concept-order side of a relationship, refusing to open or change elements that come from a
 * library, and collecting, clearing and restoring the check-box selection that each element stores
 * in its own flag.
 */
using System.Collections.Generic;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Extensions;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class DatagridRulesTests
    {
        [Fact]
        public void ConceptOrderTwoKEIsTheTermsTargetSideInTheDomainModel()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag noun = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term pump = engine.AddTerm("pump", noun);
            Term valve = engine.AddTerm("valve", noun);
            Term motor = engine.AddTerm("motor", noun);
            RSHP rshp = engine.AddRSHP(engine.DomainArtifact, null, pump, valve);
            KE pumpKE = rshp.KEs[0];
            KE lone = engine.AddKE(engine.DomainArtifact, motor);

            // In pump-to-valve the second KE holds valve, so that KE is returned for valve. Pump
            // sits only on the first side, which gives null.
            Assert.Same(rshp.KEs[1], DatagridWPFExtensions.GetKEWithTermInConceptOrder_2(valve));
            Assert.Null(DatagridWPFExtensions.GetKEWithTermInConceptOrder_2(pump));
            // The KE overload falls back to the KE it was given.
            Assert.Same(pumpKE, DatagridWPFExtensions.GetKEWithTermInConceptOrder_2(pumpKE));
            Assert.Same(lone, DatagridWPFExtensions.GetKEWithTermInConceptOrder_2(lone));
        }

        [Fact]
        public void LibraryElementsCanBeNeitherOpenedNorChanged()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag noun = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term own = engine.AddTerm("pump", noun);
            Term imported = engine.AddTerm("valve", noun);
            // Setting MyLibrary ties the term to a library, after which it can be neither changed
            // nor opened. A term with no library allows both.
            imported.MyLibrary = engine.AddLibrary("lib://standard");

            Assert.True(DatagridWPFExtensions.CanChangeElement_TakingIntoAccountLibrary(own));
            Assert.True(DatagridWPFExtensions.CanOpenElement_TakingIntoAccountLibrary(own));
            Assert.False(DatagridWPFExtensions.CanChangeElement_TakingIntoAccountLibrary(imported));
            Assert.False(DatagridWPFExtensions.CanOpenElement_TakingIntoAccountLibrary(imported));
        }

        [Fact]
        public void CheckBoxSelectionIsCollectedRestoredAndCleared()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag noun = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term pump = engine.AddTerm("pump", noun);
            Term valve = engine.AddTerm("valve", noun);
            // The selection is each element's SelectedCakeElement flag, which the helpers read and
            // write directly.
            pump.SelectedCakeElement = true;

            HashSet<Term> ticked = DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox(engine.Terms);
            Assert.Equal(new[] { pump }, ticked);

            // Clearing resets the flag on every element given, so nothing is collected afterwards.
            DatagridWPFExtensions.ClearPropertiesCheckboxInDataGrid(engine.Terms);
            Assert.Empty(DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox(engine.Terms));

            // Restoring sets the flag on the given set, so valve is now the only ticked term. A
            // null sequence gives an empty set instead of throwing.
            DatagridWPFExtensions.RecuperateCheckboxStatesDatagrid(new HashSet<Term> { valve });
            Assert.Equal(new[] { valve }, DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox(engine.Terms));
            Assert.Empty(DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox<Term>(null));
        }
    }
}
