// 027: the operations (of AdditionalInfoOperationType) a pattern slot's additional information may hold, which 017's
// slot-link window offers to the slot's metaproperties editor.
using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.Indexer.AdditionalInfoInverseIndexer
{
    public class AdditionalInfoForSLOT
    {
        private static readonly AdditionalInfoOperationType[] NumberOperations =
        {
            AdditionalInfoOperationType.Assignment, AdditionalInfoOperationType.Sum, AdditionalInfoOperationType.Substraction,
            AdditionalInfoOperationType.Multiplication, AdditionalInfoOperationType.Division, AdditionalInfoOperationType.Propagation
        };

        private static readonly AdditionalInfoOperationType[] TextOperations =
        {
            AdditionalInfoOperationType.Assignment, AdditionalInfoOperationType.BeforeConcatenation, AdditionalInfoOperationType.AfterConcatenation,
            AdditionalInfoOperationType.MultipleAssignment, AdditionalInfoOperationType.Propagation
        };

        /// <summary>
        /// The names of the operations the slot's additional information may hold: on a number slot (its term tag
        /// a number) the arithmetic ones, on any other the text ones; assignment and propagation on both.
        /// </summary>
        public List<string> GetOperationFromSLOT(Pattern_SLOT Slot)
        {
            return Operations(Slot).Select(operation => operation.ToString()).ToList();
        }

        /// <summary>
        /// The value type each of the slot's operations takes, by operation name: a number slot's take decimals, a
        /// multiple assignment takes a list of strings, the other text operations a string.
        /// </summary>
        public Dictionary<String, List<METAPROPERTIESIndexValueType>> GetTypeOfValuesFromSLOT(Pattern_SLOT Slot)
        {
            bool isNumber = IsNumber(Slot);
            Dictionary<String, List<METAPROPERTIESIndexValueType>> types = new Dictionary<String, List<METAPROPERTIESIndexValueType>>();
            foreach (AdditionalInfoOperationType operation in Operations(Slot))
            {
                METAPROPERTIESIndexValueType type = isNumber ? METAPROPERTIESIndexValueType.Decimal
                    : operation == AdditionalInfoOperationType.MultipleAssignment ? METAPROPERTIESIndexValueType.MultipleOrFixedString
                    : METAPROPERTIESIndexValueType.String;
                types.Add(operation.ToString(), new List<METAPROPERTIESIndexValueType> { type });
            }
            return types;
        }

        private static IEnumerable<AdditionalInfoOperationType> Operations(Pattern_SLOT Slot)
        {
            return Slot == null ? Enumerable.Empty<AdditionalInfoOperationType>() : IsNumber(Slot) ? NumberOperations : TextOperations;
        }

        private static bool IsNumber(Pattern_SLOT Slot)
        {
            return Slot != null && Slot.TermTagRestriction != null && Slot.TermTagRestriction.IsNumber;
        }
    }
}
