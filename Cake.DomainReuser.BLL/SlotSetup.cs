using System.Collections.Generic;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A slot as the new-pattern wizard sets it up: the restrictions it puts on its text.
    /// </summary>
    public partial class SlotSetup
    {
        public List<SlotRestrictionSetup> SlotRestrictions { get; set; } = new List<SlotRestrictionSetup>();
    }
}
