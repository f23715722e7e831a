namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The live term with that name and word type (in the language, any when null); null when there is none.
        /// </summary>
        public Term TermFromNameAndTermTag_OnlyName(string Name, Term_Tag Tag, Language Language)
        {
            return Term(Name, Tag, false, Language);
        }
    }
}
