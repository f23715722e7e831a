using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// A named group of patterns, each with the weight it has in the group.
    /// </summary>
    public partial class Pattern_Group : CAKEElement
    {
        private readonly SortedList<Pattern, int> patterns = new SortedList<Pattern, int>();

        public Pattern_Group(CAKEEngine Engine, int InternalCode, string Name)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
        }

        public string Name { get; set; }

        public void AddPattern(Pattern Pattern, int Weight)
        {
            patterns[Pattern] = Weight;
        }

        public SortedList<Pattern, int> Patterns()
        {
            return new SortedList<Pattern, int>(patterns);
        }
    }
}
