/*
 * Sets up a generalization tree, vehicle over car and car over taxi and bus, with bus given
 * maximum multiplicity "n", and drives the repository operations the editor's dialogs use on it.
 * Children reads a term's direct generalization children as sorted, comma-joined names, so each
 * fact can compare a whole level in one string. The last fact repeats the delete dialogs' steps by
 * hand: to take a term out alone, every child is re-added under the term's parent with its
 * multiplicities, and then every relationship the term has in the type is deleted; to take a
 * branch out, descendants go first and then the term.
 */
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.ThesaurusLibrary;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The thesaurus editor's operations on the data store as the editor and its delete dialogs call them: two terms
    /// related (and not twice), a term merged into another, a term made a root, a term taken out of the tree alone or
    /// with its branch.
    /// </summary>
    public class ThesaurusOperationsTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly ThesaurusRepository thesaurus;
        private readonly SemanticItem generalization;
        private readonly Term vehicle, car, taxi, bus;

        public ThesaurusOperationsTests()
        {
            // A merged term ends up related to the main term by this equivalence kind, which the
            // merge fact checks by comparing against this property.
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Equivalence", null);
            // The engine's own generalization item is used as it is, without registering a new
            // one.
            generalization = engine.Semantics_GeneralizationSpecialization;
            thesaurus = new DataStore(engine, null, null, null, System.DateTime.Now).Vocabulary.ThesaurusRepository;
            vehicle = engine.AddTerm("vehicle", engine.NounType);
            car = engine.AddTerm("car", engine.NounType);
            taxi = engine.AddTerm("taxi", engine.NounType);
            bus = engine.AddTerm("bus", engine.NounType);
            thesaurus.RSHP_Add(generalization, null, 0, vehicle, car, false, "1", "1");
            thesaurus.RSHP_Add(generalization, null, 0, car, taxi, false, "1", "1");
            // Bus is the only child with maximum multiplicity "n", which the last fact checks
            // survives the move to a new parent.
            thesaurus.RSHP_Add(generalization, null, 0, car, bus, false, "1", "n");
        }

        private string Children(Term term) =>
            string.Join(",", engine.SCM_GetDescendantsForTermAndRelationship_Type(term, generalization).Select(ke => ke.Term.Name).OrderBy(n => n));

        [Fact]
        public void TwoTermsAreRelatedWithTheDestinationsArtifactOnceAndASecondTimeIsRefused()
        {
            Term wheel = engine.AddTerm("wheel", engine.NounType);
            // The one-byte payload is never checked; only the artifact's identity is.
            Artifact drawing = new Artifact(engine, "wheel", null, "wheel", null, null, false, null, false, null, null, null, null, new byte[] { 1 }, 0);

            // The long overload also takes the destination's artifact: it becomes the child
            // element's ArtifactAsReference, and the relationship's own artifact becomes its
            // FatherArtifact.
            RSHP rshp = thesaurus.RSHP_Add(generalization, null, 0, car, wheel, false, "1", "1", drawing, false, false, 0, false, false, false, false, false);

            Assert.Equal("bus,taxi,wheel", Children(car));
            Assert.Contains(car, wheel.Parents);
            Assert.Same(drawing, rshp.get_KEsForConceptOrder(2).Single().ArtifactAsReference);
            Assert.Same(rshp.Artifact, drawing.FatherArtifact);
            // Relating the same two terms again in the same type throws, and wheel still has
            // exactly one relationship afterwards.
            Assert.Throws<RshpBetweenTermsAlreadyExisitingException>(() =>
                thesaurus.RSHP_Add(generalization, null, 0, car, wheel, false, "1", "1", null, false, false, 0, false, false, false, false, false));
            Assert.Single(thesaurus.GetRSHPs(wheel).Values);
        }

        [Fact]
        public void ATermMergedIntoAnotherByNameHandsItItsRelationshipsAndStaysItsSynonym()
        {
            Term automobile = engine.AddTerm("automobile", engine.NounType);
            Term limousine = engine.AddTerm("limousine", engine.NounType);
            thesaurus.RSHP_Add(generalization, null, 0, vehicle, automobile, false, "1", "1");
            thesaurus.RSHP_Add(generalization, null, 0, automobile, limousine, false, "1", "1");

            // The name picks the term that survives: car already exists, so automobile's child
            // limousine moves to car, automobile leaves vehicle, and automobile stays only as
            // car's synonym through one equivalence relationship.
            Assert.True(thesaurus.Term_Merge(automobile, vehicle, "car", true, false, out _, out _, out _, out _, out _, out string error), error);

            Assert.Equal("bus,limousine,taxi", Children(car));
            Assert.Equal("car", Children(vehicle));
            Assert.Equal(new[] { car }, limousine.Parents);
            Assert.Equal(new[] { car }, automobile.HeadTerms);
            Assert.Equal(new[] { engine.Semantics_EquivalenceType }, thesaurus.GetRSHPs(automobile).Values.Select(r => r.Kind));
            // Merging taxi into car under the new name lorry is refused, and the call returns
            // false.
            Assert.False(thesaurus.Term_Merge(taxi, car, "lorry", true, false, out _, out _, out _, out _, out _, out error));
        }

        [Fact]
        public void ATermMadeARootLeavesItsParentAndKeepsItsChildren()
        {
            // MakeRootTerm cuts only the link to the parent: car becomes a generalization root,
            // vehicle has no children left, and taxi and bus stay under car.
            thesaurus.MakeRootTerm(car, false);

            Assert.True(engine.SCM_TermIsRoot(generalization, car));
            Assert.DoesNotContain(vehicle, car.Parents);
            Assert.Equal("bus,taxi", Children(car));
            Assert.Equal("", Children(vehicle));
        }

        [Fact]
        public void ATermTakenOutAloneHandsItsChildrenToItsParentAndWithItsBranchTakesThemAlong()
        {
            Term boat = engine.AddTerm("boat", engine.NounType);
            Term ferry = engine.AddTerm("ferry", engine.NounType);
            thesaurus.RSHP_Add(generalization, null, 0, vehicle, boat, false, "1", "1");
            thesaurus.RSHP_Add(generalization, null, 0, boat, ferry, false, "1", "1");
            // Deletes each distinct relationship the term takes part in within the type; ToList
            // takes them all before the first delete, so the loop never reads a set it is
            // changing.
            void RemoveFromView(Term term)
            {
                foreach (RSHP rshp in engine.SCM_GetKEsForATermInRSHPType(term, generalization, out KE _).Select(ke => ke.RSHP).Distinct().ToList())
                    thesaurus.RSHP_Delete(rshp, false);
            }

            // Alone (DeleteTerm, RemoveIt): each child goes to the term's parent, then the term leaves the tree.
            engine.SCM_GetKEsForATermInRSHPType(car, generalization, out KE carAsChild);
            // The out value is car's element on the child side; the order-1 element of its
            // relationship is car's parent, vehicle.
            Term parent = carAsChild.RSHP.get_KEsForConceptOrder(1).Single().Term;
            // ToList is needed here too, because each child's relationship is deleted inside the
            // loop.
            foreach (KE child in engine.SCM_GetDescendantsForTermAndRelationship_Type(car, generalization).ToList())
            {
                thesaurus.RSHP_Delete(child.RSHP, false);
                // Multiplicities are turned back into text before re-adding, so bus keeps its "n"
                // maximum.
                thesaurus.RSHP_Add(generalization, null, 0, parent, child.Term, false, child.MinimumMultiplicity.ToString(),
                    engine.SCM_GetTextValueFromMultiplicityDouble(child.MaximumMultiplicity));
            }
            RemoveFromView(car);
            // Boat was already there; taxi and bus now sit beside it, and car has left the tree.
            Assert.Equal("boat,bus,taxi", Children(vehicle));
            Assert.Equal(new[] { vehicle }, taxi.Parents);
            Assert.Empty(engine.SCM_GetKEsForATermInRSHPType(car, generalization, out _));
            Assert.Equal("n", engine.SCM_GetTextValueFromMultiplicityDouble(engine.SCM_GetDescendantsForTermAndRelationship_Type(vehicle, generalization)
                .Single(ke => ke.Term == bus).MaximumMultiplicity));

            // With its branch (RemoveEntire, Family): its descendants, then the term.
            foreach (KE descendant in engine.SCM_GetAllDescendantsForTermAndRelationshipType(boat, generalization).ToList())
                RemoveFromView(descendant.Term);
            // The term goes last, after every descendant, here ferry, has been taken out.
            RemoveFromView(boat);
            Assert.Equal("bus,taxi", Children(vehicle));
            Assert.Empty(engine.SCM_GetKEsForATermInRSHPType(ferry, generalization, out _));
            // Taking a term out of the tree deletes relationships only: ferry and car are still
            // terms of the thesaurus.
            Assert.Contains(ferry, thesaurus.AllTerms().Values);
            Assert.Contains(car, thesaurus.AllTerms().Values);
        }
    }
}
