using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class ClarifierRule
    {
        private List<ClarifierRule_BIT> bits;

        public string Description { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// The rule's weight: rules are tried by weight, so no two rules of an engine share one.
        /// </summary>
        public long Rule_Weight { get; set; }

        /// <summary>
        /// The rule's elements (what it checks around the word it tags).
        /// </summary>
        public List<ClarifierRule_BIT> Bits
        {
            get { return bits ?? (bits = new List<ClarifierRule_BIT>()); }
        }
    }
}
