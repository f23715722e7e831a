using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SlotAdvancedSetup
    {
        /// <summary>
        /// The substitutes the slot's text generation applies.
        /// </summary>
        public List<Substitute> Substitutes { get; set; }

        /// <summary>
        /// The term-substitute exceptions of the slot's text generation.
        /// </summary>
        public List<TermSubstituteExceptionPatternSlot> PatternSLOTTermSubstitute { get; set; }
    }
}
