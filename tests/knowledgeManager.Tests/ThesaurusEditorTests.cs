/*
 * Builds one engine per test with two relationship types and three terms, where vehicle
 * generalizes car and car is composed of wheel, and checks the per-type trees the editor draws
 * from that engine. xUnit constructs a fresh instance for each fact, so every fact starts from
 * this same small graph and no change made by one fact reaches another. The form facts show each
 * dialog, drive its controls by name and read back what it hands out. The settings facts first
 * point GenericLog's path at a new temp folder, so each run writes into a folder no earlier run
 * has used.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Browsers;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.ThesaurusLibrary;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the thesaurus editor's tree and selector rest on: the tree of one relationship type built from the engine
    /// (its roots and each element's children) as terms are related in it; the parent a merged term goes to; the
    /// tooltip options saved or dropped; the web search's engines kept and deleted.
    /// </summary>
    public class ThesaurusEditorTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly ThesaurusRepository thesaurus;
        private readonly Term vehicle, car, wheel;

        public ThesaurusEditorTests()
        {
            // Both semantic items are registered first and stored on the engine, so the facts can
            // name each relationship type through those properties.
            engine.Semantics_GeneralizationSpecialization = engine.AddSemanticItem("Generalization", null);
            engine.Semantics_Composition = engine.AddSemanticItem("Composition", null);
            // Only the vocabulary's repository is kept; the facts that open a form build a new
            // DataStore over the same engine.
            thesaurus = new DataStore(engine, null, null, null, System.DateTime.Now).Vocabulary.ThesaurusRepository;
            vehicle = engine.AddTerm("vehicle", engine.NounType);
            car = engine.AddTerm("car", engine.NounType);
            wheel = engine.AddTerm("wheel", engine.NounType);
            // The first term is the parent side (concept order 1) and the second the child side
            // (order 2); the trailing "1", "1" are the minimum and maximum multiplicity as text.
            thesaurus.RSHP_Add(engine.Semantics_GeneralizationSpecialization, null, 0, vehicle, car, false, "1", "1");
            // Car is a child under generalization but a parent under composition, which lets the
            // first fact show that each type keeps its own roots.
            thesaurus.RSHP_Add(engine.Semantics_Composition, null, 0, car, wheel, false, "1", "1");
        }

        [Fact]
        public void EachRelationshipTypeHasItsOwnRootsAndChildren()
        {
            SemanticItem generalization = engine.Semantics_GeneralizationSpecialization;
            // Root status is per type: car has a generalization parent, yet with no composition
            // parent it is a root there; wheel has no generalization relationship at all, so it is
            // not a root of that tree either.
            Assert.True(engine.SCM_TermIsRoot(generalization, vehicle));
            Assert.False(engine.SCM_TermIsRoot(generalization, car));
            Assert.True(engine.SCM_TermIsRoot(engine.Semantics_Composition, car));
            Assert.False(engine.SCM_TermIsRoot(generalization, wheel));

            // Single throws unless vehicle appears exactly once in the generalization set, so this
            // also checks that the tree holds it only once.
            KE vehicleKE = engine.SCM_GetKEsForRelationship_Type(generalization).Values.Single(ke => ke.Term == vehicle);
            KE carKE = vehicleKE.HierarchyChildrenTerms.Single();
            Assert.Same(car, carKE.Term);
            // Children are kept in a separate list for each type: wheel, related to car only by
            // composition, shows under CompositionChildrenTerms while HierarchyChildrenTerms stays
            // empty.
            Assert.Empty(carKE.HierarchyChildrenTerms);
            Assert.Same(wheel, carKE.CompositionChildrenTerms.Single().Term);
        }

        [Fact]
        public void ADeletedRelationshipLeavesTheTree()
        {
            RSHP rshp = engine.DomainArtifact.RSHPs.Single(r => r.Kind == engine.Semantics_Composition);
            // Only the state changes and the relationship stays in RSHPs, so the tree queries
            // below must skip Deleted relationships for the asserts to hold.
            rshp.State = CAKEElementState.Deleted;

            // With its only composition relationship deleted, the type has no elements at all and
            // car stops being its root, so root status needs a live relationship and not just the
            // term.
            Assert.Empty(engine.SCM_GetKEsForRelationship_Type(engine.Semantics_Composition));
            Assert.False(engine.SCM_TermIsRoot(engine.Semantics_Composition, car));
        }

        [Fact]
        public void ATermsImageBecomesASubArtifactOfItsRelationshipsArtifact()
        {
            KE carKE = engine.SCM_GetKEsForRelationship_Type(engine.Semantics_GeneralizationSpecialization).Values.Single(ke => ke.Term == car);
            // The two-byte payload is never checked; only the artifact's identity matters below.
            carKE.ArtifactAsReference = new Artifact(engine, "car", null, "car", null, null, false, null, false, null, null, null, null, new byte[] { 1, 2 }, 0);
            engine.KEBecomesSubArtifact(carKE);

            // The KE's artifact is expected to be the single sub-artifact of the engine's
            // DomainArtifact under the Father reference type.
            Assert.Same(carKE.ArtifactAsReference, engine.DomainArtifact.get_GetAllSubArtifacts(CAKEArtifactsReferenceType.Father).Values.Single());
        }

        [Fact]
        public void TheParentChooserHandsBackOnlyAParentPicked()
        {
            // Only vehicle's generalization element is a candidate, so index 0 is that element and
            // the chosen KE must be that same instance.
            var parents = new System.Collections.Generic.HashSet<KE>(engine.SCM_GetKEsForRelationship_Type(engine.Semantics_GeneralizationSpecialization).Values.Where(ke => ke.Term == vehicle));
            using (SelectParentThesaurusTerm form = new SelectParentThesaurusTerm())
            {
                Assert.True(form.Init(new DataStore(engine, null, null, null, System.DateTime.Now), parents));
                // Show is needed before driving the controls, because WinForms PerformClick does
                // nothing on a button that cannot be selected, and a button that is not visible or
                // not enabled cannot be.
                form.Show();
                ListBox list = (ListBox)form.Controls["parentsListBox"];
                Button accept = (Button)form.Controls["acceptButton"];
                // Accept starts disabled; setting SelectedIndex is what enables it, so the click
                // on the next lines only takes effect after that step.
                Assert.False(accept.Enabled);
                list.SelectedIndex = 0;
                accept.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Same(parents.Single(), form.SelectedKE);
            }
        }

        [Fact]
        public void TheTooltipOptionsSaveWhatIsAcceptedAndDropWhatIsCancelled()
        {
            // A GUID in the folder name keeps every run apart from earlier ones.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "k20a-tooltip-" + System.Guid.NewGuid())).FullName;
            GenericLog.GetInstance().LogPath = Path.Combine(folder, "Cake.Engine.log");
            // The cache is emptied so the values read below are not left over from another fact in
            // the same process.
            TermTooltipSettings.ClearTermToolTipSettingCache();
            // Opens the options dialog, inverts the synonyms box from whatever it shows and closes
            // it with the named button; Find with true also searches nested controls.
            void FlipSynonymsAnd(string button)
            {
                using (TooltipOptions form = new TooltipOptions())
                {
                    Assert.True(form.Init(new DataStore(engine, null, null, null, System.DateTime.Now)));
                    form.Show();
                    CheckBox synonyms = (CheckBox)form.Controls.Find("synonymsCheckBox", true).Single();
                    synonyms.Checked = !synonyms.Checked;
                    ((Button)form.Controls.Find(button, true).Single()).PerformClick();
                }
            }

            // Accepted: synonyms start shown, so one flip turns them off, and parents, never
            // touched, stay on.
            FlipSynonymsAnd("acceptButton");
            Assert.False(TermTooltipSettings.ShowSynonyms());
            Assert.True(TermTooltipSettings.ShowParents());
            // Cancelled: this flip back to shown is dropped, so synonyms stay off.
            FlipSynonymsAnd("cancelButton");
            Assert.False(TermTooltipSettings.ShowSynonyms());
        }

        [Fact]
        public void ATermsAscendantsDescendantsAndRootsAreReadFromItsTypesTreeAtEveryLevel()
        {
            SemanticItem generalization = engine.Semantics_GeneralizationSpecialization;
            Term taxi = engine.AddTerm("taxi", engine.NounType);
            // Taxi under car gives the generalization tree three levels: vehicle, car, taxi.
            thesaurus.RSHP_Add(generalization, null, 0, car, taxi, false, "1", "1");

            // Ascendants are collected through every level above taxi, car and then vehicle; names
            // are sorted so the comparison does not depend on the result's order.
            Assert.Equal(new[] { "car", "vehicle" }, engine.SCM_GetAscendantsForTermAndRelationshipType(taxi, generalization).Select(ke => ke.Term.Name).OrderBy(n => n));
            Assert.Equal(new[] { "car", "taxi" }, engine.SCM_GetAllDescendantsForTermAndRelationshipType(vehicle, generalization).Select(ke => ke.Term.Name).OrderBy(n => n));
            // Unlike GetAllDescendants, GetDescendants returns direct children only: car, but not
            // taxi.
            Assert.Equal(new[] { "car" }, engine.SCM_GetDescendantsForTermAndRelationship_Type(vehicle, generalization).Select(ke => ke.Term.Name));
            Assert.Equal(new[] { vehicle }, engine.SCM_RootTermsForTermAndRelationship_Type(taxi, generalization));
            // Car is both a parent (of taxi) and a child (of vehicle); vehicle is never a child
            // and taxi never a parent.
            Assert.True(engine.TermIsParentBySemantic(car, generalization) && engine.TermIsChildBySemantic(car, generalization));
            Assert.False(engine.TermIsChildBySemantic(vehicle, generalization) || engine.TermIsParentBySemantic(taxi, generalization));
            // Wheel has no generalization relationship, so its ascendants come back empty rather
            // than failing.
            Assert.Empty(engine.SCM_GetAscendantsForTermAndRelationshipType(wheel, generalization));
            // Vehicle, car and taxi count; wheel, present only in composition, does not.
            Assert.Equal(3, engine.SCM_TermsCount(generalization));
        }

        [Fact]
        public void ATermDraggedMovesOrCopiesUnderTheTargetAndItsBreadCrumbsFollow()
        {
            SemanticItem generalization = engine.Semantics_GeneralizationSpecialization;
            Term taxi = engine.AddTerm("taxi", engine.NounType);
            Term transport = engine.AddTerm("transport", engine.NounType);
            thesaurus.RSHP_Add(generalization, null, 0, car, taxi, false, "1", "1");
            thesaurus.RSHP_Add(generalization, null, 0, transport, engine.AddTerm("bus", engine.NounType), false, "1", "1");
            // Node picks a term's element on the child side (order 2), Root its element on the
            // parent side (order 1); First is used because a term can have more than one such
            // element.
            KE Node(Term term) => engine.SCM_GetKEsForRelationship_Type(generalization).Values.First(ke => ke.Term == term && ke.Concept_order == 2);
            KE Root(Term term) => engine.SCM_GetKEsForRelationship_Type(generalization).Values.First(ke => ke.Term == term && ke.Concept_order == 1);
            // Each breadcrumb is a path of elements from a root down to the element, shown as
            // names joined with "/"; several paths are joined with " | ".
            string Crumbs(KE ke) => string.Join(" | ", thesaurus.GetBreadCrumb(ke).Select(path => string.Join("/", path.Select(k => k.Term.Name))));

            Assert.Equal("vehicle/car/taxi", Crumbs(Node(taxi)));
            // With a source parent given, MoveTerm moves: taxi leaves car and hangs under
            // transport, and the returned relationship's child element carries the new single
            // path.
            RSHP moved = thesaurus.MoveTerm(generalization, Node(car), Node(taxi), Root(transport));
            Assert.Equal("transport/taxi", Crumbs(moved.get_KEsForConceptOrder(2).Single()));
            Assert.DoesNotContain(car, taxi.Parents);

            // With no source parent the term is copied: car keeps vehicle and gains transport, so
            // its new element has two paths, sorted here for a fixed order.
            RSHP copied = thesaurus.MoveTerm(generalization, null, Node(car), Root(transport));
            Assert.Equal("transport/car | vehicle/car", string.Join(" | ", thesaurus.GetBreadCrumb(copied.get_KEsForConceptOrder(2).Single())
                .Select(path => string.Join("/", path.Select(k => k.Term.Name))).OrderBy(p => p)));
            // Copying car under transport a second time returns null instead of adding a second
            // relationship.
            Assert.Null(thesaurus.MoveTerm(generalization, null, Node(car), Root(transport)));
            // GetAllChildren reaches past direct children and across types: wheel comes in through
            // car's composition relationship, and after the copy car is still under vehicle.
            Assert.Equal(new[] { "car", "wheel" }, thesaurus.GetAllChildren(vehicle).Values.Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void ASearchEngineAddedWithItsAddressIsOfferedUntilDeleted()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "k20a-browsers-" + System.Guid.NewGuid())).FullName;
            // Points the log path, and with it the browser file's folder, at a new folder so the
            // file starts with no engines.
            GenericLog.GetInstance().LogPath = Path.Combine(folder, "Cake.Engine.log");
            string added = null;
            // Fills the add dialog, clicks accept and reports whether it closed with OK; the
            // handler records the last name the dialog hands out.
            bool Add(string name, string address)
            {
                using (AddBrowser form = new AddBrowser())
                {
                    form.addNewBrowser += browser => added = browser;
                    form.Init(null);
                    form.Show();
                    form.Controls.Find("nameTextBox", true).Single().Text = name;
                    form.Controls.Find("addressTextBox", true).Single().Text = address;
                    ((Button)form.Controls.Find("acceptButton", true).Single()).PerformClick();
                    return form.DialogResult == DialogResult.OK;
                }
            }

            // Refused: a name containing "=" and an address of only whitespace; neither raises
            // addNewBrowser, so added stays null.
            Assert.False(Add("a=b", "http://localhost/search?q="));
            Assert.False(Add("Local", " "));
            Assert.Null(added);
            Assert.True(Add("Local", "http://localhost/search?q="));
            Assert.True(Add("Other", "http://127.0.0.1/?q="));
            Assert.Equal("Other", added);
            // Accepted engines are stored as name-to-address settings in the file GenericLog names
            // for web browsers.
            Assert.Equal("http://localhost/search?q=", TooltipSettings.GetSetting(GenericLog.GetWebBrowserFileName(), "Local"));

            using (DeleteBrowser form = new DeleteBrowser())
            {
                // The delete dialog is filled from the stored engines and lists them in the order
                // they were added.
                form.Init(ThesaurusWebSearchBrowsers.GetBrowsers(GenericLog.GetWebBrowserFileName()));
                CheckedListBox list = (CheckedListBox)form.Controls.Find("browsersListBox", true).Single();
                Assert.Equal(new[] { "Local", "Other" }, list.Items.Cast<string>());
                list.SetItemChecked(0, true);
                // SelectedBrowsers holds only the ticked names; the test then removes that name
                // itself through DeleteSetting.
                Assert.Equal(new[] { "Local" }, form.SelectedBrowsers);
            }
            TooltipSettings.DeleteSetting(GenericLog.GetWebBrowserFileName(), "Local");
            Assert.Equal(new[] { "Other" }, ThesaurusWebSearchBrowsers.GetBrowsers(GenericLog.GetWebBrowserFileName()).Keys);
        }
    }
}
