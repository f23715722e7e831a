using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class MetapropertiesRepository
    {
        /// <summary>
        /// The attribute (isAttribute) or value text that all the selected rule metaproperties share, to prefill the
        /// editor of a multiple selection; null when they differ or nothing is selected.
        /// </summary>
        public string MetapropertiesNamesSelectedAllEquals(List<Formalization> metaproperties, bool isAttribute)
        {
            List<string> texts = (metaproperties ?? new List<Formalization>())
                .Where(metaproperty => metaproperty != null)
                .Select(metaproperty => isAttribute ? metaproperty.Attribute_As_String : metaproperty.Value_As_String)
                .Distinct()
                .ToList();
            return texts.Count == 1 ? texts[0] : null;
        }
    }
}
