using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class SlotRestrictionSetup_MetapropertyInfo
    {
        public string ATTRIBUTE_As_String { get; set; }

        public string VALUE_As_String { get; set; }

        public METAPROPERTIESIndexValueType ValueType { get; set; }

        public CAKEOperation OperationType { get; set; }

        /// <summary>
        /// The values that share a group id make one complex metaproperty; null for a simple one.
        /// </summary>
        public int? ComplexMetaId { get; set; }

        /// <summary>
        /// The place of the value within its complex metaproperty.
        /// </summary>
        public int Position { get; set; }

        public int PatternInstanceStartIndex { get; set; }

        /// <summary>
        /// The engine's metaproperty the value was read from (or written to); null for a value not yet stored.
        /// </summary>
        public Meta OriginalMeta { get; set; }

        /// <summary>
        /// Whether the indexer's configuration post-processes this attribute.
        /// </summary>
        public bool BelongsToAnIndexerConfigurationPostProcessProperty { get; set; }

        /// <summary>
        /// Whether another pattern produces this attribute as well.
        /// </summary>
        public bool UsedInAnotherPattern { get; set; }

        /// <summary>
        /// Whether the other value stands for the same metaproperty: same attribute (any case), value, operation
        /// and group.
        /// </summary>
        public bool CompareWith(SlotRestrictionSetup_MetapropertyInfo other)
        {
            return other != null &&
                string.Equals(ATTRIBUTE_As_String, other.ATTRIBUTE_As_String, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(VALUE_As_String, other.VALUE_As_String, StringComparison.Ordinal) &&
                OperationType == other.OperationType &&
                ComplexMetaId == other.ComplexMetaId;
        }

        /// <summary>
        /// What is wrong with the value as the user entered it: the attribute and the value must be given, and a
        /// number type needs a number.
        /// </summary>
        public MetapropertyValueError Check()
        {
            if (string.IsNullOrWhiteSpace(ATTRIBUTE_As_String))
            {
                return MetapropertyValueError.EmptyAttribute;
            }
            if (string.IsNullOrWhiteSpace(VALUE_As_String))
            {
                return MetapropertyValueError.EmptyValue;
            }
            if ((ValueType == METAPROPERTIESIndexValueType.Integer || ValueType == METAPROPERTIESIndexValueType.Decimal ||
                ValueType == METAPROPERTIESIndexValueType.Double) &&
                !double.TryParse(VALUE_As_String, NumberStyles.Float, CultureInfo.CurrentCulture, out _))
            {
                return MetapropertyValueError.NotNumeric;
            }
            return MetapropertyValueError.None;
        }

        /// <summary>
        /// Writes the value into the artifact as a new metaproperty, in the group when it is part of a complex
        /// one; the value then refers to it.
        /// </summary>
        public Meta ToMeta(Artifact artifact, bool inComplexMeta, int complexMetaID)
        {
            Meta meta = new Meta(artifact, true, ATTRIBUTE_As_String, VALUE_As_String, OperationType);
            meta.ComplexMetaID = inComplexMeta ? complexMetaID : (int?)null;
            meta.PatternInstanceStartIndex = PatternInstanceStartIndex;
            OriginalMeta = meta;
            return meta;
        }

        /// <summary>
        /// The values of the metaproperties that are not deleted, in their order; a value in a group is complex
        /// (multi when others share the group) and has its place in the group.
        /// </summary>
        public static List<SlotRestrictionSetup_MetapropertyInfo> GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(ICollection<Meta> metas)
        {
            List<SlotRestrictionSetup_MetapropertyInfo> result = new List<SlotRestrictionSetup_MetapropertyInfo>();
            if (metas == null)
            {
                return result;
            }
            List<Meta> live = metas.Where(meta => meta != null && meta.State != CAKEElementState.Deleted).ToList();
            Dictionary<int, int> groupSizes = live.Where(meta => meta.ComplexMetaID.HasValue).GroupBy(meta => meta.ComplexMetaID.Value)
                .ToDictionary(group => group.Key, group => group.Count());
            Dictionary<int, int> nextPositions = new Dictionary<int, int>();
            foreach (Meta meta in live)
            {
                SlotRestrictionSetup_MetapropertyInfo info = new SlotRestrictionSetup_MetapropertyInfo
                {
                    ATTRIBUTE_As_String = meta.TagAsTerm != null ? meta.TagAsTerm.Name : meta.TagAsString,
                    VALUE_As_String = meta.ValueAsTerm != null ? meta.ValueAsTerm.Name : meta.ValueAsString,
                    OperationType = meta.OperationType,
                    ComplexMetaId = meta.ComplexMetaID,
                    PatternInstanceStartIndex = meta.PatternInstanceStartIndex,
                    OriginalMeta = meta,
                    ComplexType = MetadataType.Simple
                };
                if (meta.ComplexMetaID.HasValue)
                {
                    int group = meta.ComplexMetaID.Value;
                    info.ComplexType = groupSizes[group] > 1 ? MetadataType.ComplexMulti : MetadataType.ComplexSingle;
                    nextPositions.TryGetValue(group, out int position);
                    info.Position = position;
                    nextPositions[group] = position + 1;
                }
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// The artifact's metaproperties as rows: a simple one alone, a complex one with all its values (in their
        /// places), where its first value stands.
        /// </summary>
        public static ObservableCollection<List<SlotRestrictionSetup_MetapropertyInfo>> GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(Artifact artifact)
        {
            ObservableCollection<List<SlotRestrictionSetup_MetapropertyInfo>> rows = new ObservableCollection<List<SlotRestrictionSetup_MetapropertyInfo>>();
            if (artifact == null)
            {
                return rows;
            }
            List<SlotRestrictionSetup_MetapropertyInfo> values = GetSlotRestrictionSetups_MetapropertyInfo_From_MetasV17(artifact.MetaProperties);
            HashSet<int> groupsDone = new HashSet<int>();
            foreach (SlotRestrictionSetup_MetapropertyInfo value in values)
            {
                if (!value.ComplexMetaId.HasValue)
                {
                    rows.Add(new List<SlotRestrictionSetup_MetapropertyInfo> { value });
                }
                else if (groupsDone.Add(value.ComplexMetaId.Value))
                {
                    rows.Add(values.Where(other => other.ComplexMetaId == value.ComplexMetaId).OrderBy(other => other.Position).ToList());
                }
            }
            return rows;
        }
    }
}
