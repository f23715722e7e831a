using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private const string AdjectiveTypeName = "Adjective";
        private const string AdverbTypeName = "Adverb";

        /// <summary>
        /// The root tag of the adjectives: the engine's root tag of that name, added the first time it is asked for.
        /// </summary>
        public Term_Tag AdjectiveType
        {
            get { return RootTerm_Tag(AdjectiveTypeName); }
        }

        /// <summary>
        /// The root tag of the adverbs: the engine's root tag of that name, added the first time it is asked for.
        /// </summary>
        public Term_Tag AdverbType
        {
            get { return RootTerm_Tag(AdverbTypeName); }
        }

        /// <summary>
        /// Why the engine's last operation on its elements was refused; empty when none was.
        /// </summary>
        public string _ErrorText { get; set; }

        private Term_Tag RootTerm_Tag(string Description)
        {
            return Term_Tags.Values.FirstOrDefault(tag => tag.Parent == null && tag.Description == Description)
                ?? AddTerm_Tag(Description, null, 0);
        }
    }
}
