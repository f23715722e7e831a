using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class MetapropertiesRepository
    {
        /// <summary>
        /// Whether a group of the artifact's metaproperties (those sharing a complex id) has all the names as its
        /// attributes (a term's formatted name or a text; blank names are not asked for); existingMetaKeys gets the
        /// metaproperties of every such group.
        /// </summary>
        public bool ExistsComplexMetaKeyInArtifact(Artifact artifact, SortedSet<string> metapropertyNames, out List<Meta> existingMetaKeys)
        {
            existingMetaKeys = new List<Meta>();
            List<string> names = (metapropertyNames ?? new SortedSet<string>()).Where(name => !string.IsNullOrWhiteSpace(name)).ToList();
            if (artifact == null || names.Count == 0)
            {
                return false;
            }
            foreach (IGrouping<int, Meta> group in artifact.MetaProperties.Where(meta => meta.State != CAKEElementState.Deleted && meta.ComplexMetaID.HasValue).GroupBy(meta => meta.ComplexMetaID.Value))
            {
                HashSet<string> tags = new HashSet<string>(group.Select(meta => meta.TagAsTerm != null ? meta.TagAsTerm.NormalizedNameFormat : meta.TagAsString));
                if (names.All(tags.Contains))
                {
                    existingMetaKeys.AddRange(group);
                }
            }
            return existingMetaKeys.Count > 0;
        }

        /// <summary>
        /// Adds to the artifact a metaproperty of the complex group complexMetaID: its attribute a term or a text
        /// (attributeType), its operation, and its value: a range "[initial, final]" of two numbers, or the text,
        /// also kept as a number, date or yes/no when valueType says it is one. Nothing is added (null) for a value
        /// marked not valid.
        /// </summary>
        public static Meta CreateMetaproperty_Generic(Artifact artifact, bool isValid, int metaID, int complexMetaID, METAPROPERTIESIndexValueType attributeType,
            Term attributeAsTerm, string attributeAsString, CAKEOperation operation, METAPROPERTIESIndexValueType valueType, Term valueAsTerm, string valueAsString,
            RangeType? initialValueRangeType, double? initialValueNumerical, double? finalValueNumerical, RangeType? finalValueRangeType,
            MetadataType metadataType, int? orderIndex, int? additionalInfo, Pattern pattern)
        {
            if (artifact == null || !isValid)
            {
                return null;
            }
            Meta meta = new Meta(artifact, true, attributeType == METAPROPERTIESIndexValueType.TERM ? null : attributeAsString, valueAsString, operation);
            meta.TagAsTerm = attributeType == METAPROPERTIESIndexValueType.TERM ? attributeAsTerm : null;
            meta.ValueAsTerm = valueAsTerm;
            meta.ComplexMetaID = complexMetaID;
            meta.AdditionalInfo = additionalInfo;
            meta.Pattern = pattern;
            if (valueType == METAPROPERTIESIndexValueType.RANGE)
            {
                meta.ValueAsString = string.Format(CultureInfo.InvariantCulture, "[{0}, {1}]", initialValueNumerical, finalValueNumerical);
                meta.ValueAsDouble = initialValueNumerical ?? 0;
            }
            else if (valueType == METAPROPERTIESIndexValueType.NUMERIC)
            {
                meta.ValueAsDouble = double.Parse(valueAsString);
            }
            else if (valueType == METAPROPERTIESIndexValueType.DATE)
            {
                meta.ValueAsDate = DateTime.Parse(valueAsString);
            }
            else if (valueType == METAPROPERTIESIndexValueType.BOOLEAN)
            {
                meta.ValueAsBoolean = bool.Parse(valueAsString);
            }
            return meta;
        }
    }
}
