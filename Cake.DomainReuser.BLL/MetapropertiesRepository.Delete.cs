using System.Collections.Generic;

namespace Cake.DomainReuser.BLL
{
    public partial class MetapropertiesRepository
    {
        /// <summary>
        /// Takes the value out of the metaproperty's values (the list the grid holds for it).
        /// </summary>
        public bool DeleteMetaproperty(SlotRestrictionSetup_MetapropertyInfo metaproperty, ref List<SlotRestrictionSetup_MetapropertyInfo> metaproperties)
        {
            return metaproperties != null && metaproperties.Remove(metaproperty);
        }
    }
}
