using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// A rule as the rule list shows it: its name and description are edited here and written to the
    /// rule only when the list saves its changes.
    /// </summary>
    public class RBSRuleRow
    {
        public RBSRuleRow(RBS_Rule Rule)
        {
            this.Rule = Rule;
            Name = Rule.Name;
            Description = Rule.Description;
        }

        public RBS_Rule Rule { get; private set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public RBSRuleType Type
        {
            get { return Rule.Type; }
        }

        public bool IsModified
        {
            get { return Name != Rule.Name || Description != Rule.Description; }
        }

        /// <summary>
        /// Writes the edits to the rule and marks it modified; false (nothing written) when the name is
        /// left empty or nothing changed.
        /// </summary>
        public bool Save()
        {
            if (!IsModified || string.IsNullOrWhiteSpace(Name))
            {
                return false;
            }
            Rule.Name = Name.Trim();
            Rule.Description = Description;
            Name = Rule.Name;
            if (Rule.State != CAKEElementState.NEW)
            {
                Rule.State = CAKEElementState.Modified;
            }
            return true;
        }
    }
}
