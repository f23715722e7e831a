/*
 * Exercises presentation objects of the knowledge manager against in-memory engines:
 * change-preview rows, validation in the relationship editor, thesaurus relationship rules,
 * feature-model variant terms and the synonym question dialog. Each test builds its own engine,
 * adds terms, semantic items and relationships, then checks the values these objects derive from
 * them. The XDisplay class fixture is shared by every test in the class, and the last test creates
 * a Windows Forms control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.ThesaurusLibrary;
using Cake.Utilities;
using KnowledgeManager.PL.Acc;
using KnowledgeManager.PL.Properties;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Thesaurus.RelationshipEdition;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class ChangesTests : IClassFixture<XDisplay>
    {
        [Fact]
        public void ATermAddedInARelationshipShowsTheRelationshipSidesAndIsSentAtFirst()
        {
            CAKEEngine engine = new CAKEEngine();
            Term vehicle = engine.AddTerm("Vehicle", engine.NounType);
            Term car = engine.AddTerm("Car", engine.NounType);
            car.AddCluster(engine.AddSemanticItem("Transport", null));
            // Two KEs join this relationship: car, the added element, and vehicle on the other
            // side.
            RSHP rshp = new RSHP(null, false, engine.Semantics_Acc_MetadataCatalog, null, 0, false, false, 0, false, false, false, false, 0, 0, 1);
            KE added = new KE(rshp, car, 2, 0, 0, 0, 2);
            new KE(rshp, vehicle, 1, 0, 0, 0, 1);

            // A row for a new term lower-cases names. The breadcrumb runs from vehicle to car, the
            // cluster comes from the term, and the semantic comes from the relationship's semantic
            // item. A new term has no change text.
            ChangeForPreview change = new ChangeForPreview(added, ExcelExportUtilities.NEW_TERM_IN_TAXONOMY, engine.Semantics_Acc_MetadataCatalog.NameFormat);

            Assert.Equal(new[] { "car", "Transport", "vehicle > car", "Metadata catalog", "" }, new[] { change.Element, change.Cluster, change.Breadcrumb, change.Semantic, change.Changes });
            // A new row starts checked.
            Assert.True(change.IsChecked);
            // Unchecking the row must raise PropertyChanged with the name IsChecked.
            string raised = null;
            ((INotifyPropertyChanged)change).PropertyChanged += (s, e) => raised = e.PropertyName;
            change.IsChecked = false;
            Assert.Equal("IsChecked", raised);
        }

        [Fact]
        public void AModifiedTermListsWhatChangedFromTheComparedTerm()
        {
            CAKEEngine engine = new CAKEEngine();
            CAKEEngine compared = new CAKEEngine();
            Term pump = engine.AddTerm("Pump", engine.NounType);
            pump.Parents.Add(engine.AddTerm("Machine", engine.NounType));
            Term oldPump = compared.AddTerm("Pumps", compared.NounType);

            // The compared term comes from another engine, is named Pumps and has no parent, so
            // both its name and its path differ. Comparing the term with itself gives no changes.
            ChangeForPreview change = new ChangeForPreview(pump, new ModifiedCMElement(pump, oldPump), ExcelExportUtilities.UPDATED_TERM, "view");
            ChangeForPreview same = new ChangeForPreview(pump, new ModifiedCMElement(pump, pump), ExcelExportUtilities.UPDATED_TERM, "view");

            // Each change reads "Field: old -> new" in lower case, and changes are joined by "; ".
            // The path is the breadcrumb of parents that ends in the term.
            Assert.Equal("Name: pumps -> pump; Path: pumps -> machine > pump", change.Changes);
            Assert.Equal("machine > pump", change.Breadcrumb);
            Assert.Equal(string.Empty, same.Changes);
        }

        [Fact]
        public void ARelationshipNeedsOrderedCardinalitiesAndTwoDifferentSides()
        {
            CAKEEngine engine = new CAKEEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            RelationshipWindowViewModel model = new RelationshipWindowViewModel();
            // The indexer returns the validation error for a property name, or an empty string
            // when that property is valid. A new model starts valid.
            Assert.Equal(string.Empty, model["MinimumCardinality"]);

            // A minimum of 2 against the default maximum flags both fields as out of order. A
            // maximum of "n" clears that, while a non-numeric minimum gets its own message.
            model.MinimumCardinality = "2";
            Assert.Equal(Resources.ERROR_MESSAGE_VALIDATE_CARDINALITY_MIN_MAX, model["MinimumCardinality"]);
            Assert.Equal(Resources.ERROR_MESSAGE_VALIDATE_CARDINALITY_MAX_MIN, model["MaximumCardinality"]);
            model.MaximumCardinality = "n";
            Assert.Equal(string.Empty, model["MaximumCardinality"]);
            model.MinimumCardinality = "some";
            Assert.Equal(Resources.ERROR_MESSAGE_VALIDATE_MIN_CARDINALITY, model["MinimumCardinality"]);

            // Having the same term on both sides is refused through Term2Name, and a different
            // second term clears the error.
            model.Term1 = pump;
            model.Term2 = new List<Term> { pump };
            model.Term2Name = "pump";
            Assert.Equal(Resources.TERMS_ARE_EQUALS, model["Term2Name"]);
            model.Term2 = new List<Term> { engine.AddTerm("valve", engine.NounType) };
            Assert.Equal(string.Empty, model["Term2Name"]);
        }

        [Fact]
        public void TheThesaurusRelatesTermsWithTheirMultiplicityAndRefusesCyclesAndSynonymsOfItsOwnTerms()
        {
            SessionEngine engine = new SessionEngine();
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Equivalence", null);
            SemanticItem partOf = engine.AddSemanticItem("Part of", null);
            Term car = engine.AddTerm("car", engine.NounType);
            car.AddCluster(engine.AddSemanticItem("Vehicles", null));
            Term wheel = engine.AddTerm("wheel", engine.Unclassified_NounType);
            Term auto = engine.AddTerm("auto", engine.NounType);
            ThesaurusRepository thesaurus = new DataStore(engine, null).Vocabulary.ThesaurusRepository;

            // Adding car part-of wheel with "0" to "n" returns the relationship. The wheel side,
            // second in concept order, carries that multiplicity. The unclassified wheel is given
            // the noun kind and car's clusters.
            RSHP rshp = thesaurus.RSHP_Add(partOf, null, 0, car, wheel, true, "0", "n");
            KE wheelSide = rshp.KEs_OrderedByConceptOrder[1];
            Assert.Equal(new object[] { wheel, 0d, "n", engine.NounType, true }, new object[] { wheelSide.Term, wheelSide.MinimumMultiplicity, engine.SCM_GetTextValueFromMultiplicityDouble(wheelSide.MaximumMultiplicity), wheel.Kind, wheel.Clusters.SetEquals(car.Clusters) });
            // Only car, which starts a relationship, is listed as a root. Auto, which is not yet
            // in any relationship, is not listed.
            Assert.Equal(new[] { car }, thesaurus.RootTerms);
            // Adding the same relationship again returns null instead of a duplicate. The reverse
            // direction would form a cycle and throws InvalidRshpException. Making wheel, already
            // a term of the thesaurus, a synonym throws AlreadyExistingTermException.
            Assert.Null(thesaurus.RSHP_Add(partOf, null, 0, car, wheel, false, "1", "1"));
            Assert.Throws<InvalidRshpException>(() => thesaurus.RSHP_Add(partOf, null, 0, wheel, car, false, "1", "1"));
            Assert.Throws<AlreadyExistingTermException>(() => thesaurus.RSHP_Add(engine.Semantics_EquivalenceType, null, 0, auto, wheel, false, "1", "1"));

            // An equivalence makes auto a synonym of car. Removing auto marks it Deleted and drops
            // its relationship, so only car part-of wheel is left.
            thesaurus.RSHP_Add(engine.Semantics_EquivalenceType, null, 0, car, auto, false, "1", "1");
            Assert.True(auto.IsSynonym);
            Assert.True(thesaurus.Term_Remove(auto));
            Assert.Equal(Cake.Engine.Enums.CAKEElementState.Deleted, auto.State);
            Assert.Single(engine.DomainArtifact.RSHPs);
        }

        [Fact]
        public void FeatureModelRelationshipsJoinVariantsOfTheTerms()
        {
            CAKEEngine engine = new CAKEEngine();
            SemanticItem featureModel = engine.AddSemanticItem("Feature model", null);
            // Giving the root item FeatureModelJC marks it, and Optional below it, as part of a
            // feature model.
            featureModel.JC = SemanticItem.FeatureModelJC;
            SemanticItem optional = engine.AddSemanticItem("Optional", featureModel);
            Term engineTerm = engine.AddTerm("engine", engine.NounType);

            // The variant is a new term with the same name that points back to its original. A
            // variant made from the variant still points to the first original.
            Term variant = engineTerm.CreateVariabilityTermFromMe();

            // Only semantic items under the feature-model root require variability terms; the
            // association type does not.
            Assert.True(engine.MustUseVariabilityTerms(optional));
            Assert.False(engine.MustUseVariabilityTerms(engine.Semantics_AssociationType));
            Assert.True(variant.IsVariabilityTermOf(engineTerm));
            Assert.Same(engineTerm, variant.CreateVariabilityTermFromMe().OriginalTermOfVariability);
            Assert.Equal(engineTerm.Name, variant.Name);
        }

        [Fact]
        public void TheSynonymQuestionAsksOnlyAboutATermAndAName()
        {
            SessionEngine engine = new SessionEngine();
            Term car = engine.AddTerm("car", engine.NounType);
            DataStore dataStore = new DataStore(engine, null);
            using (NotValidNewSynonymQuestion question = new NotValidNewSynonymQuestion())
            {
                // Init returns false for a null term or a blank name, and true when both are
                // given.
                Assert.False(question.Init(dataStore, null, "auto"));
                Assert.False(question.Init(dataStore, car, " "));
                Assert.True(question.Init(dataStore, car, "auto"));
                // Once the merge button is disabled, the accept button is not an enabled button.
                question.SetMergeButtonIsEnabled(false);
                Assert.False(question.AcceptButton is System.Windows.Forms.Button merge && merge.Enabled);
            }
        }
    }
}
