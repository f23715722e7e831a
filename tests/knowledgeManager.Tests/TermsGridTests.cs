/*
 * Tests the rules behind the DevExpress term grid on a fresh engine. They cover which language
 * TermsViewModel filters and whether rows can be added, the Vocabulary deletion check for a term,
 * and consolidation codes. They also cover copying grouped attributes between containers and
 * attributes entered as tab-separated text. The view model only needs its Engine set; the other
 * checks go through the DataStore, Term or Artifact directly and read the results back from the
 * engine.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Terminology.DevExpressV18;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The rules the DevExpress term grid's view model and commands rest on: the language it shows, the terms'
    /// deletion check, their consolidation codes and the attributes typed by hand into their containers.
    /// </summary>
    public class TermsGridTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;

        public TermsGridTests()
        {
            dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
        }

        [Fact]
        public void NewRowsAreTypedOnlyInOneLanguageAndThePivotIsKnown()
        {
            TermsViewModel viewModel = new TermsViewModel { Engine = engine };

            // With no language filter, new rows can't be added. Any single language enables
            // adding, and IsPivotLanguage is true only when that language is the engine's pivot.
            Assert.False(viewModel.CanAddNewRowsInList);
            Assert.False(viewModel.IsPivotLanguage);
            viewModel.LanguageToFilter = engine.EspanyolLanguage;
            Assert.True(viewModel.CanAddNewRowsInList);
            Assert.False(viewModel.IsPivotLanguage);
            viewModel.LanguageToFilter = engine.PivotLanguage;
            Assert.True(viewModel.IsPivotLanguage);
        }

        [Fact]
        public void ATermNamedByASentenceOrContractionIsNotDeleted()
        {
            Term pump = engine.AddTerm("pump", engine.NounType);
            // This sentence contains pumps but not the word pump, and it doesn't stop the
            // deletion.
            engine.AddSpecialSentence("the pumps and valves", 1);
            List<Special_Sentence> sentences = null;
            List<Contraction> contractions = null;
            List<S_Exception> exceptions = null;
            List<ClarifierRule> rules = null;
            List<Pattern_SLOT> boilerplates = null;
            List<Qualification> qualifications = null;
            List<Suggestion> suggestions = null;
            List<Term> subArtifactsTerms = null;
            string quarinorMessage = null;

            // The lists are passed by ref and filled with whatever holds the term. A true result
            // means nothing does.
            Assert.True(dataStore.Vocabulary.ValidateDeleting(pump, ref sentences, ref contractions, ref exceptions, ref rules, ref boilerplates,
                ref qualifications, ref suggestions, ref subArtifactsTerms, ref quarinorMessage));

            // A sentence with Pump in another case and a contraction pointing at pump each block
            // the deletion. They come back in sentences and contractions, while suggestions is
            // returned empty rather than null.
            Special_Sentence sentence = engine.AddSpecialSentence("check the Pump daily", 1);
            engine.Contractions.Add(900, new Contraction(engine, 900, "pmp", pump));
            Assert.False(dataStore.Vocabulary.ValidateDeleting(pump, ref sentences, ref contractions, ref exceptions, ref rules, ref boilerplates,
                ref qualifications, ref suggestions, ref subArtifactsTerms, ref quarinorMessage));
            Assert.Equal(new[] { sentence }, sentences);
            Assert.Single(contractions);
            Assert.Empty(suggestions);
        }

        [Fact]
        public void ConsolidationGivesTheNextFreeCodeOfTheLanguage()
        {
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term valve = engine.AddTerm("valve", engine.NounType);
            Term bomba = engine.AddTerm("bomba", engine.NounType);
            bomba.Language = engine.EspanyolLanguage;
            bomba.MC = 7;
            pump.MC = 3;

            // Codes are counted per language. Bomba's 7 is Spanish and doesn't count, so valve
            // takes 4, one above pump's 3, and pump keeps the 3 it already had.
            valve.Consolidate();
            pump.Consolidate();

            Assert.Equal(4, valve.MC);
            Assert.Equal(3, pump.MC);
            Assert.True(valve.IsConsolidated && pump.IsConsolidated);
        }

        [Fact]
        public void SynchronizedAttributesKeepTheirGroupsUnderNewIds()
        {
            Artifact source = engine.AddArtifact("pump container");
            Artifact target = engine.AddArtifact("bomba container");
            new Meta(target, true, 0) { TagAsString = "Owner", ComplexMetaID = 1 };
            Meta material = new Meta(source, true, 0) { TagAsString = "Material", ComplexMetaID = 5 };
            Meta grade = new Meta(source, true, 0) { TagAsString = "Grade", ComplexMetaID = 5 };
            Meta pressure = new Meta(source, true, 0) { TagAsString = "Pressure", ComplexMetaID = 8 };
            Dictionary<int, int> oldNewCatIds = new Dictionary<int, int>();

            // oldNewCatIds maps source group ids to target ones. The target already uses 1, so
            // group 5 becomes 2 for both Material and Grade, and group 8 becomes 3. The target
            // ends with Owner plus three copies, 4 in all.
            Assert.Equal(2, Artifact.CopyMetaToArtifact(material, target, null, oldNewCatIds).ComplexMetaID);
            Assert.Equal(2, Artifact.CopyMetaToArtifact(grade, target, null, oldNewCatIds).ComplexMetaID);
            Assert.Equal(3, Artifact.CopyMetaToArtifact(pressure, target, null, oldNewCatIds).ComplexMetaID);
            Assert.Equal(4, target.MetaProperties.Count);
        }

        [Fact]
        public void AttributesTypedByHandGoIntoTheTermsContainerWithoutTheLinesThatHaveNoTag()
        {
            Term pump = engine.AddTerm("pump", engine.NounType);

            // Each line is a tag, a tab, then a value. The line whose tag is blank is skipped. The
            // other two come back as tuples whose third and fourth items are the tag and the
            // value, and they are stored in the term's container in the same order.
            Assert.Equal(new[] { "Material=steel", "Pressure=10 bar" },
                pump.AddZALDATIXProperties("Material\tsteel\n\t orphan\nPressure\t10 bar").Select(added => added.Item3 + "=" + added.Item4));
            Assert.Equal(new[] { "Material=steel", "Pressure=10 bar" }, engine.GetContainerFromTermInsideOfLanguageContainer(pump, false, false)
                .MetaProperties.Select(meta => meta.TagAsString + "=" + meta.ValueAsString));
        }
    }
}
