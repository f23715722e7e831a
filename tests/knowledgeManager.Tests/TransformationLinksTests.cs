/*
 * Builds patterns and slots on bare engines and checks the texts and paths a SlotLinkedInformation
 * gives the links grid, how a slot's additional-info artifact is replaced by a copy on save, which
 * operations and value types a slot offers for its restriction, and when two LinkBetweenTerms
 * count as equal. Slot is a helper that makes a slot with a code, its pattern and a name
 * restriction.
 */
using System.Collections.Generic;
using Cake.DomainReuser.InverseIndexer.PL.PatternSlotLiked;
using Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_UserControl;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer.AdditionalInfoInverseIndexer;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The transformations' pattern-to-pattern slot links (what the links grid shows and stores). The transformation
    /// list's author and description columns are WPF converters (PresentationFramework does not load under Mono).
    /// </summary>
    public class TransformationLinksTests
    {
        private static Pattern_SLOT Slot(CAKEEngine engine, Pattern pattern, int code, string name)
        {
            return new Pattern_SLOT(engine, code) { Pattern = pattern, NameRestriction = name };
        }

        [Fact]
        public void SlotLinkNamesBothSidesAndWritesPatternAndSlotPaths()
        {
            CAKEEngine engine = new CAKEEngine();
            Pattern source = new Pattern(engine, 10, "the SYSTEM shall VERB");
            Pattern target = new Pattern(engine, 20, "VERB by SYSTEM");
            Pattern subject = new Pattern(engine, 30, "subject");
            Pattern_SLOT sourceSlot = new Pattern_SLOT(engine, 5) { Pattern = source, PatternRestriction = subject };
            Pattern_SLOT targetSlot = Slot(engine, target, 7, "agent");

            // Each slot path is the index list joined with "/" after a leading "/", so { 2, 0, 5 }
            // gives "/2/0/5", and each pattern link is the pattern's code followed by ",$".
            SlotLinkedInformation link = new SlotLinkedInformation(source, target, sourceSlot, targetSlot, new List<int> { 2, 0, 5 }, new List<int> { 7 });

            // Each side is named by its pattern text and its slot's restriction: the pattern
            // restriction's text for the source slot, the name restriction for the target.
            Assert.Equal("the SYSTEM shall VERB,subject <--> VERB by SYSTEM,agent", link.ToString());
            Assert.Equal("10,$", link.PatternLink1);
            Assert.Equal("20,$", link.PatternLink2);
            Assert.Equal("/2/0/5", link.SlotLink1);
            Assert.Equal("/7", link.SlotLink2);
            // Link stays null, as nothing here sets it.
            Assert.Null(link.Link);
        }

        [Fact]
        public void IncompleteSlotLinkHasNoTexts()
        {
            CAKEEngine engine = new CAKEEngine();
            Pattern target = new Pattern(engine, 20, "VERB by SYSTEM");

            // Without a source pattern and slot the link yields no texts: ToString and SlotLink2
            // are null even though the target side and its index list are given.
            SlotLinkedInformation link = new SlotLinkedInformation(null, target, null, Slot(engine, target, 7, "agent"), null, new List<int> { 7 });
            // The four-argument form links plain input text to a slot: the text stands on the left
            // of ToString, the empty index list gives an empty SlotLink2, and with no source
            // pattern PatternLink1 is null.
            SlotLinkedInformation input = new SlotLinkedInformation(target, "the pump", Slot(engine, target, 7, "agent"), new List<int>());

            Assert.Null(link.ToString());
            Assert.Null(link.SlotLink2);
            Assert.Equal("the pump <--> VERB by SYSTEM,agent", input.ToString());
            Assert.Equal(string.Empty, input.SlotLink2);
            Assert.Null(input.PatternLink1);
        }

        [Fact]
        public void SlotAdditionalInfoIsEditedThroughACopyAndTheOldOneLeavesOnSave()
        {
            CAKEEngine engine = new CAKEEngine();
            Pattern target = new Pattern(engine, 20, "VERB by SYSTEM");
            Pattern_SLOT slot = Slot(engine, target, 7, "agent");
            ArtifactType type = engine.AdditionalInformationPatternSLOTArtifactType;
            Artifact info = new Artifact(engine, "Artifact for agent", type, null, null, null, false, null, false, null, null, null, null, null, (string)null);
            // Built against info, the Meta becomes part of info's MetaProperties, which the copy
            // takes on below.
            new Meta(info, true, "Assignment", "pump", CAKEOperation.ADD);
            info.SaveIncremental();
            slot.Artifact = info;

            // Editing works on a copy: CopyTo_WithCreatedArtifact fills it with new Meta objects,
            // so changes made on the copy never touch the original.
            Artifact copy = new Artifact(engine, info.Name, type, string.Empty, null, null, false, null, false, null, null, null, null, null, 0);
            info.CopyTo_WithCreatedArtifact(ref copy, true, true);
            copy.SaveIncremental();
            // Delete only hides the old artifact; it stays in engine.Artifacts until its next
            // SaveIncremental removes it.
            slot.Artifact.Delete();

            Assert.Same(type, engine.AdditionalInformationPatternSLOTArtifactType);
            Meta copied = Assert.Single(copy.MetaProperties);
            Assert.NotSame(info.MetaProperties[0], copied);
            Assert.Equal("Assignment = pump", copied.ToString());
            Assert.Equal(CAKEElementState.Hidden, info.State);
            Assert.True(engine.Artifacts.ContainsKey(info.InternalCode));

            info.SaveIncremental();

            Assert.False(engine.Artifacts.ContainsKey(info.InternalCode));
            Assert.Same(copy, engine.Artifacts[copy.InternalCode]);
            // The copy is Loaded after its own save and is the object stored under its code.
            Assert.Equal(CAKEElementState.Loaded, copy.State);
        }

        [Fact]
        public void NumberSlotOffersArithmeticOperationsAndTextSlotConcatenations()
        {
            CAKEEngine engine = new CAKEEngine();
            Pattern target = new Pattern(engine, 20, "within NUMBER seconds");
            Pattern_SLOT number = new Pattern_SLOT(engine, 8) { Pattern = target, TermTagRestriction = engine.NumberType };
            AdditionalInfoForSLOT info = new AdditionalInfoForSLOT();

            Dictionary<string, List<METAPROPERTIESIndexValueType>> numberTypes = info.GetTypeOfValuesFromSLOT(number);
            Dictionary<string, List<METAPROPERTIESIndexValueType>> textTypes = info.GetTypeOfValuesFromSLOT(Slot(engine, target, 7, "seconds"));

            // A slot restricted to the number tag offers arithmetic operations, each taking a
            // decimal; a slot with only a name restriction gets the text operations, where
            // MultipleAssignment takes a multiple-or-fixed string and Assignment a plain string; a
            // null slot gives none.
            Assert.Equal(new[] { "Assignment", "Sum", "Substraction", "Multiplication", "Division", "Propagation" }, info.GetOperationFromSLOT(number));
            Assert.Equal(METAPROPERTIESIndexValueType.Decimal, Assert.Single(numberTypes["Sum"]));
            Assert.Equal(new[] { "Assignment", "BeforeConcatenation", "AfterConcatenation", "MultipleAssignment", "Propagation" }, textTypes.Keys);
            Assert.Equal(METAPROPERTIESIndexValueType.MultipleOrFixedString, Assert.Single(textTypes["MultipleAssignment"]));
            Assert.Equal(METAPROPERTIESIndexValueType.String, Assert.Single(textTypes["Assignment"]));
            Assert.Empty(info.GetOperationFromSLOT(null));
        }

        [Fact]
        public void TermLinkIsTheSameOnlyForTheSameTermsFromTheSameSource()
        {
            CAKEEngine engine = new CAKEEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            Term engineTerm = engine.AddTerm("engine", engine.NounType);
            List<LinkBetweenTerms> links = new List<LinkBetweenTerms> { new LinkBetweenTerms(pump, engineTerm, string.Empty, new List<Meta>(), "A", "B") };

            // Equality compares the two terms in order and the connection text, treating null and
            // empty alike, while the last two strings play no part.
            Assert.Contains(new LinkBetweenTerms(pump, engineTerm, null, new List<Meta>(), "C", "D"), links);
            Assert.DoesNotContain(new LinkBetweenTerms(pump, engineTerm, "<connection/>", new List<Meta>(), "A", "B"), links);
            Assert.DoesNotContain(new LinkBetweenTerms(engineTerm, pump, string.Empty, new List<Meta>(), "A", "B"), links);
        }
    }
}
