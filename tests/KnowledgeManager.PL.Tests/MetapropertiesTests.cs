/*
 * Tests metaproperties on artifacts: writing values as simple or grouped metas, reading them back
 * as rows, numbering complex groups, validating values, deleting metas and artifacts, and keeping
 * the last value per post-processed attribute in the indexer. A row is a list of
 * SlotRestrictionSetup_MetapropertyInfo that holds one simple value or all values sharing a
 * complex meta id.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Xunit;

namespace KnowledgeManager.PL.Tests
{
    public class MetapropertiesTests
    {
        /// <summary>
        /// Builds an unsaved value from an attribute name and a value text.
        /// </summary>
        private static SlotRestrictionSetup_MetapropertyInfo Value(string attribute, string value)
        {
            return new SlotRestrictionSetup_MetapropertyInfo { ATTRIBUTE_As_String = attribute, VALUE_As_String = value };
        }

        [Fact]
        public void ValuesWrittenToAnArtifactAreReadBackAsSimpleAndComplexRows()
        {
            CAKEEngine engine = new CAKEEngine();
            Artifact artifact = new Artifact(engine, "pump", engine.SCMArtifactType, "pump", null, engine.WorkingLanguage, false, null, false, null, null, null, null, null, 0);
            // A simple value is written with false and no group id.
            Value("Colour", "red").ToMeta(artifact, false, -1);
            // On an artifact without grouped metas, the first new group id is 1.
            int group = Artifact.GetNewComplexMetaID(artifact);
            SlotRestrictionSetup_MetapropertyInfo min = Value("Range", "10");
            // Both range values go into the same group. ToMeta records the meta it creates as
            // OriginalMeta, and the row read back returns that same meta.
            min.ToMeta(artifact, true, group);
            Value("Range", "20").ToMeta(artifact, true, group);

            // The rows come out with the simple value first, then the group with its values in the
            // order they were written, each marked ComplexMulti.
            List<List<SlotRestrictionSetup_MetapropertyInfo>> rows = SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(artifact).ToList();

            Assert.Equal(1, group);
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r.Count));
            Assert.Equal(MetadataType.Simple, rows[0][0].ComplexType);
            Assert.Equal(new[] { "10", "20" }, rows[1].Select(v => v.VALUE_As_String));
            Assert.All(rows[1], v => Assert.Equal(MetadataType.ComplexMulti, v.ComplexType));
            Assert.Same(min.OriginalMeta, rows[1][0].OriginalMeta);
            // The tag lookup uses the upper-cased attribute name. With true no meta is found,
            // since the colour was written as a simple value.
            Assert.Equal("red", artifact.get_MetaPropertiesByTagFirstMeta("COLOUR", false).Value);
            Assert.Null(artifact.get_MetaPropertiesByTagFirstMeta("COLOUR", true));
            // The next id is one above the highest group now in use.
            Assert.Equal(2, Artifact.GetNewComplexMetaID(artifact));
        }

        [Fact]
        public void OnlyAnIdSharedBySeveralValuesIsAGroup()
        {
            CAKEEngine engine = new CAKEEngine();
            Artifact artifact = new Artifact(engine, 1, "valve");
            // A single meta with id 7 does not form a group, so the grouped maximum stays 0 and
            // the meta reads back as ComplexSingle.
            new Meta(artifact, true, "Alone", "x", 0).ComplexMetaID = 7;
            Assert.Equal(0, artifact.GetMaxComplexMetaIDFromGrouped());
            Assert.Equal(MetadataType.ComplexSingle, SlotRestrictionSetup_MetapropertyInfo.GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(artifact.MetaProperties)[0].ComplexType);

            // Two metas sharing id 3 form a group, so the grouped maximum becomes 3. The new id is
            // still 8, one above the highest id on any meta, the lone 7 included.
            new Meta(artifact, true, "Pair", "a", 0).ComplexMetaID = 3;
            new Meta(artifact, true, "Pair", "b", 0).ComplexMetaID = 3;
            Assert.Equal(3, artifact.GetMaxComplexMetaIDFromGrouped());
            Assert.Equal(8, Artifact.GetNewComplexMetaID(artifact));
        }

        [Fact]
        public void EmptyOrNonNumericValuesAreRefused()
        {
            // Check reports a blank attribute, an empty value and, for an integer value type, a
            // value that is not numeric; "12" passes.
            Assert.Equal(MetapropertyValueError.EmptyAttribute, Value(" ", "red").Check());
            Assert.Equal(MetapropertyValueError.EmptyValue, Value("Colour", "").Check());
            SlotRestrictionSetup_MetapropertyInfo weight = Value("Weight", "heavy");
            weight.ValueType = METAPROPERTIESIndexValueType.Integer;
            Assert.Equal(MetapropertyValueError.NotNumeric, weight.Check());
            weight.VALUE_As_String = "12";
            Assert.Equal(MetapropertyValueError.None, weight.Check());
        }

        [Fact]
        public void ADeletedValueLeavesItsArtifactAndTheDeletedArtifactItsKes()
        {
            CAKEEngine engine = new CAKEEngine();
            Term pump = engine.AddTerm("Pump", engine.NounType);
            RSHP rshp = new RSHP(engine.DomainArtifact, true, engine.AddSemanticItem("is a", null), null, 0, false, false, 0, false, false, false, false, 0, 0, 1);
            KE ke = new KE(rshp, pump, 1, 0, 0, 0, 2);
            // The KE has no artifact yet, so the term has no sub-artifacts, and
            // SCM_FirstKEinSCMForASemantic finds this KE for the term.
            Assert.False(pump.HasSubArtifactsInSCM);
            Assert.Same(ke, engine.SCM_FirstKEinSCMForASemantic(pump, new[] { pump }));

            Artifact artifact = new Artifact(engine, 3, "pump");
            // Linking the artifact to the KE gives the term sub-artifacts, and the artifact lists
            // the KE as its first reference.
            ke.ArtifactAsReference = artifact;
            Meta colour = Value("Colour", "red").ToMeta(artifact, false, -1);
            Assert.True(pump.HasSubArtifactsInSCM);
            Assert.Same(ke, artifact.KEsAsReferenceFirstItem.MySelf);

            // Deleting a meta removes it from its artifact and marks it Deleted.
            colour.Delete();
            Assert.Empty(artifact.MetaProperties);
            Assert.Equal(CAKEElementState.Deleted, colour.State);

            // Deleting the artifact unlinks it from the KE, so the term loses its sub-artifacts. A
            // null artifact returns false.
            Assert.True(new ArtifactsRepository().DeleteArtifact(artifact));
            Assert.Null(ke.ArtifactAsReference);
            Assert.False(pump.HasSubArtifactsInSCM);
            Assert.False(new ArtifactsRepository().DeleteArtifact(null));
        }

        [Fact]
        public void TheIndexerKeepsTheLastValueOfEachPostProcessedAttribute()
        {
            SlotRestrictionSetup_MetapropertyInfo first = Value("Colour", "red");
            SlotRestrictionSetup_MetapropertyInfo last = Value("colour", "blue");
            SlotRestrictionSetup_MetapropertyInfo shared = Value("Size", "big");
            SlotRestrictionSetup_MetapropertyInfo plain = Value("Weight", "5");
            // Three values belong to a post-process property. Size is also used in another
            // pattern, and Weight belongs to no such property.
            foreach (SlotRestrictionSetup_MetapropertyInfo value in new[] { first, last, shared })
            {
                value.BelongsToAnIndexerConfigurationPostProcessProperty = true;
            }
            shared.UsedInAnotherPattern = true;

            // "Colour" and "colour" count as one attribute, so only the later blue value is kept.
            // Size is left out because another pattern uses it, and Weight because it is not
            // post-processed.
            Assert.Equal(new[] { last }, new IndexationConfigurator().GetLastSimilarMetaProperty(new List<SlotRestrictionSetup_MetapropertyInfo> { first, last, shared, plain }));

            List<SlotRestrictionSetup_MetapropertyInfo> row = new List<SlotRestrictionSetup_MetapropertyInfo> { first, last };
            // DeleteMetaproperty removes the value from the row passed by ref, leaving only the
            // other value.
            Assert.True(new MetapropertiesRepository().DeleteMetaproperty(first, ref row));
            Assert.Equal(new[] { last }, row);
        }
    }
}
