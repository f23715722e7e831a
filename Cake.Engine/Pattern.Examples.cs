using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class Pattern
    {
        /// <summary>
        /// The texts that follow the pattern, as its authors gave them.
        /// </summary>
        public List<Pattern_Example> Pattern_Examples { get; } = new List<Pattern_Example>();

        /// <summary>
        /// The pattern's own example text, shown with it.
        /// </summary>
        public string Example { get; set; }

        public string Comments { get; set; }
    }
}
