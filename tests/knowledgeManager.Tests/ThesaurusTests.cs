/*
 * Builds a thesaurus where vehicle is over car through a "Narrower" item made here, car has auto
 * as an equivalent and wheel as an associated term, and road tyre stands alone. The facts read it
 * back through the statistics form, through Term_Modify and through the alphabetical, SKOS,
 * indexed-hierarchy and KWOC exports, each written to a temp file and read again. Because the
 * fixture is rebuilt for every fact, a rename or merge in one fact never shows in another fact's
 * export.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Statistics;
using Cake.Engine;
using Cake.ThesaurusLibrary;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// What the thesaurus screens rest on: terms related, merged and renamed as the editor does it, the statistics screen's
    /// figures and the exports written and read back.
    /// </summary>
    public class ThesaurusTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;
        private readonly ThesaurusRepository thesaurus;
        private readonly Term vehicle, car, auto, wheel, tyre;

        public ThesaurusTests()
        {
            engine.Semantics_EquivalenceType = engine.AddSemanticItem("Equivalence", null);
            dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
            thesaurus = dataStore.Vocabulary.ThesaurusRepository;
            // Narrower is a new item and not the engine's generalization, yet the exports below
            // show it as the broader/narrower pair (BT and NT).
            SemanticItem narrower = engine.AddSemanticItem("Narrower", null);
            vehicle = engine.AddTerm("vehicle", engine.NounType);
            car = engine.AddTerm("car", engine.NounType);
            auto = engine.AddTerm("auto", engine.NounType);
            wheel = engine.AddTerm("wheel", engine.NounType);
            tyre = engine.AddTerm("road tyre", engine.NounType);
            thesaurus.RSHP_Add(narrower, null, 0, vehicle, car, false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_EquivalenceType, null, 0, car, auto, false, "1", "1");
            thesaurus.RSHP_Add(engine.Semantics_AssociationType, null, 0, car, wheel, false, "1", "1");
        }

        [Fact]
        public void TheStatisticsScreenShowsTheThesaurusFigures()
        {
            // One suggestion is put straight into the engine's list so the suggested-terms figure
            // is not zero.
            engine.Suggestions.Add(1, new Suggestion { Term1 = tyre });
            using (Statistics statistics = new Statistics())
            {
                Assert.True(statistics.Init(dataStore));
                string Label(string name) => statistics.Controls.Find(name, true).Single().Text;
                // Expected figures: three concepts, one top term, one suggested term and no
                // suggested relationships.
                Assert.Equal("3", Label("totalConceptosLabel"));
                Assert.Equal("1", Label("numberTopTerms"));
                Assert.Equal("1", Label("numberSuggestionsTerms"));
                Assert.Equal("0", Label("numberSuggestionRelationships"));
            }
        }

        [Fact]
        public void ATermRenamedInTheDetailsKeepsItsRelationsAndNotAnotherTermsNameOrCode()
        {
            Term result;
            // When the new name and code are free, Term_Modify returns true and hands back the
            // same term object, and the export then lists the new name as NT under vehicle.
            Assert.True(thesaurus.Term_Modify(car, "automobile", "C1", "a road vehicle", null, null, null, null, null, car.Gender, car.Number,
                false, false, null, out result, null, null, null, null, null, false));
            Assert.Same(car, result);
            Assert.Equal("automobile", car.Name);
            Assert.Equal("C1", car.ClassificationCode);
            Assert.Contains("  NT: automobile", RenamedExport());

            // A name matching an existing term regardless of case is refused: the call returns
            // false, hands back that term and leaves wheel's name unchanged.
            Assert.False(thesaurus.Term_Modify(wheel, "Vehicle", null, null, null, null, null, null, null, wheel.Gender, wheel.Number,
                false, false, null, out result, null, null, null, null, null, false));
            Assert.Same(vehicle, result);
            Assert.Equal("wheel", wheel.Name);
            // Codes are also compared without case: "c1" clashes with car's "C1" and throws.
            Assert.Throws<ClassificationCodeAlreadyExistsInTheThesaususException>(() => thesaurus.Term_Modify(wheel, "wheel", "c1", null, null,
                null, null, null, null, wheel.Gender, wheel.Number, false, false, null, out result, null, null, null, null, null, false));
        }

        /// <summary>
        /// Writes the whole alphabetical export to a new temp file and returns its lines.
        /// </summary>
        private string[] RenamedExport()
        {
            string file = Path.GetTempFileName();
            thesaurus.Export_Alphabetical(file, null);
            return File.ReadAllLines(file);
        }

        [Fact]
        public void TheAlphabeticalExportListsBroaderNarrowerRelatedAndUsedForTerms()
        {
            string file = Path.GetTempFileName();
            thesaurus.Export_Alphabetical(file, null);
            string[] lines = File.ReadAllLines(file);
            // Entries are sorted by term, each followed by its indented relations; road tyre, with
            // no relations, and auto, shown only as UF under car, get no entry of their own.
            Assert.Equal(new[] { "car", "  BT: vehicle", "  RT: wheel", "  UF: auto", "vehicle", "  NT: car", "wheel", "  RT: car" }, lines);

            // Passing vehicle limits the export to that term's part, so no "wheel" entry line is
            // written.
            thesaurus.Export_Alphabetical(file, vehicle);
            Assert.DoesNotContain("wheel", File.ReadAllLines(file));
        }

        [Fact]
        public void AMergedTermLeavesTheSkosExportAndItsRelationsMoveToTheMainTerm()
        {
            // Tyre is first related to wheel, so it has a relationship to hand on when merged.
            thesaurus.RSHP_Add(engine.Semantics_AssociationType, null, 0, tyre, wheel, false, "1", "1");
            Assert.True(thesaurus.MergeTerms(thesaurus.KEOfTerm(tyre), thesaurus.KEOfTerm(car), false, out string error), error);

            string file = Path.GetTempFileName();
            string message = string.Empty;
            thesaurus.Export_SkosRdfXml(file, null, "http://example.org/t", ref message);
            XNamespace skos = "http://www.w3.org/2004/02/skos/core#";
            var concepts = XDocument.Load(file).Root.Elements(skos + "Concept").ToDictionary(c => c.Element(skos + "prefLabel").Value);
            // Only car, vehicle and wheel remain as concepts: road tyre is gone after the merge,
            // and auto appears only as car's altLabel.
            Assert.Equal(new[] { "car", "vehicle", "wheel" }, concepts.Keys.OrderBy(k => k));
            Assert.Equal("auto", concepts["car"].Element(skos + "altLabel").Value);
            // Car still has exactly one broader link after taking on the merged term's
            // relationships.
            Assert.Single(concepts["car"].Elements(skos + "broader"));
        }

        [Fact]
        public void TheIndexedHierarchyNumbersTheTreeAndKwocGroupsByWord()
        {
            string file = Path.GetTempFileName();
            string message = string.Empty;
            thesaurus.Export_IndexedHierarchy(file, null, false, ref message);
            // Vehicle is numbered 1 and its child car 1.1, indented by two spaces.
            Assert.Equal(new[] { "1 vehicle", "  1.1 car" }, File.ReadAllLines(file).Take(2));

            thesaurus.RSHP_Add(engine.Semantics_AssociationType, null, 0, wheel, tyre, false, "1", "1");
            // The path is passed by ref, and the lines are read from whatever the variable names
            // after the call.
            thesaurus.Export_Kwoc(ref file, null);
            string[] kwoc = File.ReadAllLines(file);
            // Each KWOC keyword is an uppercase heading followed by the indented terms containing
            // it; here TYRE is followed by road tyre.
            Assert.Equal("  road tyre", kwoc[kwoc.ToList().IndexOf("TYRE") + 1]);
        }
    }
}
