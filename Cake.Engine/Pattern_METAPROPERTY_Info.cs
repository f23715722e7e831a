using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// An attribute value that a pattern produces: the attribute (a fixed string or the text of a
    /// slot) and the value (a fixed string, a slot, or a list of slots whose texts are joined).
    /// </summary>
    public partial class Pattern_METAPROPERTY_Info
    {
        public Pattern_METAPROPERTY_Info()
        {
            ValueType = METAPROPERTIESIndexValueType.String;
        }

        public string ATTRIBUTE_As_String { get; set; }

        public Pattern_SLOT ATTRIBUTE_As_Pattern_SLOT { get; set; }

        public int ATTRIBUTE_SLOT_Position { get; set; }

        public bool ATTRIBUTE_SLOT_belongs_To_Repetitive_Pattern { get; set; }

        public string VALUE_As_String { get; set; }

        public Pattern_SLOT VALUE_As_Pattern_SLOT { get; set; }

        public List<Pattern_SLOT_AndPosition> VALUE_As_Pattern_SLOT_List { get; set; }

        public int VALUE_SLOT_Position { get; set; }

        public bool VALUE_SLOT_belongs_To_Repetitive_Pattern { get; set; }

        public METAPROPERTIESIndexValueType ValueType { get; set; }

        public int? AdditionalInfo { get; set; }

        public CAKEOperation OperationType { get; set; }

        /// <summary>
        /// Entries that share a ComplexMetaId produce metas of one complex value; null when the
        /// entry stands alone.
        /// </summary>
        public int? ComplexMetaId { get; set; }
    }
}
