using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The metaproperties set up on patterns: here the search of a pattern's slots by name.
    /// </summary>
    public partial class MetapropertiesRepository
    {
        /// <summary>
        /// The slots whose restriction, as the pickers write it, holds the name (any case); the slots the
        /// metaproperty already holds are left out.
        /// </summary>
        public MetapropertiesDataSet2.Pattern_SLOT_AndPositionDataTable GetSlotsByName(List<SlotRestrictionSetup> slots, SlotRestrictionSetup_MetapropertyInfo metaproperty, string name)
        {
            MetapropertiesDataSet2.Pattern_SLOT_AndPositionDataTable table = new MetapropertiesDataSet2.Pattern_SLOT_AndPositionDataTable();
            HashSet<SlotRestrictionSetup> held = new HashSet<SlotRestrictionSetup>(
                metaproperty?.VALUE_As_Pattern_SLOT_List?.Select(chosen => chosen.SlotRestrictionSetup) ?? Enumerable.Empty<SlotRestrictionSetup>());
            foreach (SlotRestrictionSetup slot in slots ?? new List<SlotRestrictionSetup>())
            {
                string text = slot.GenericContainerAsText();
                if (!held.Contains(slot) && text != null && text.IndexOf(name ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    table.AddPattern_SLOT_AndPositionRow(slot, slot.OriginalPatternSlot?.Position ?? 0);
                }
            }
            return table;
        }
    }
}
