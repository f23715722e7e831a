namespace Cake.Engine
{
    public partial class Rule
    {
        /// <summary>
        /// The word type the rule applies to (any type when null).
        /// </summary>
        public Term_Tag Term_Tag { get; set; }

        /// <summary>
        /// Only enabled rules are applied.
        /// </summary>
        public bool Enabled { get; set; } = true;
    }
}
