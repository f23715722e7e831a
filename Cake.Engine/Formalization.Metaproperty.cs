using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Formalization
    {
        /// <summary>
        /// For a rule's metaproperty (FormalizationType.PatternsMetapropertiesContainer): the rule it belongs to, its
        /// attribute (a text, or a slot of the rule), the kind of its value and the value (a text, a slot, or the slots
        /// of linked patterns), as 017's pattern metaproperties screen lists, filters and edits them.
        /// </summary>
        public Pattern Pattern { get; set; }

        public string Attribute_As_String { get; set; }

        public Pattern_SLOT Attribute_As_SLOT { get; set; }

        public METAPROPERTIESIndexValueType Meta_Value_Type { get; set; }

        public string Value_As_String { get; set; }

        public Pattern_SLOT VALUE_As_SLOT { get; set; }

        public List<Pattern_SLOT> VALUE_As_Pattern_SLOT_List { get; set; }
    }
}
