using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The indexing configuration's view of the metaproperties that its post-processing reads.
    /// </summary>
    public class IndexationConfigurator
    {
        /// <summary>
        /// Of those metaproperties (post-processed, used by no other pattern), the last one of each attribute
        /// (any case): the one the configuration would lose.
        /// </summary>
        public List<SlotRestrictionSetup_MetapropertyInfo> GetLastSimilarMetaProperty(List<SlotRestrictionSetup_MetapropertyInfo> metaproperties)
        {
            if (metaproperties == null)
            {
                return new List<SlotRestrictionSetup_MetapropertyInfo>();
            }
            return metaproperties.Where(meta => meta != null && meta.BelongsToAnIndexerConfigurationPostProcessProperty && !meta.UsedInAnotherPattern)
                .GroupBy(meta => meta.ATTRIBUTE_As_String ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                .Select(group => group.Last())
                .ToList();
        }
    }
}
