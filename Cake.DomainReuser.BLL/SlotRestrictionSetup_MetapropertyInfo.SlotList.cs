using System.Collections.Generic;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A metaproperty being set up on a pattern: here the kind of its value and, for a value that is a list of
    /// slots, those slots with their positions.
    /// </summary>
    public partial class SlotRestrictionSetup_MetapropertyInfo
    {
        public MetadataType ComplexType { get; set; }

        public List<SlotRestrictionSetup_AndPosition> VALUE_As_Pattern_SLOT_List { get; set; }
    }
}
