namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<SubDomain> subDomains;

        /// <summary>
        /// Whether the program runs as its Torvario variant (pattern summaries); the host sets it.
        /// </summary>
        public static bool IsTorvario { get; set; }

        /// <summary>
        /// Whether the program runs as its R+ variant (links between patterns); the host sets it.
        /// </summary>
        public static bool IsR_Plus { get; set; }

        /// <summary>
        /// The engine's subdomains by code; empty until some are added.
        /// </summary>
        public CakeIntegerDictionary<SubDomain> SubDomains
        {
            get { return subDomains ?? (subDomains = new CakeIntegerDictionary<SubDomain>()); }
        }

        public Pattern PatternFromCode(int InternalCode)
        {
            Pattern result;
            Patterns.TryGetValue(InternalCode, out result);
            return result;
        }

        public Pattern_Group Pattern_GroupFromCode(int InternalCode)
        {
            Pattern_Group result;
            Pattern_Groups.TryGetValue(InternalCode, out result);
            return result;
        }
    }
}
