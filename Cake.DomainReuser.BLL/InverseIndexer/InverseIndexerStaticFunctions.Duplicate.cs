using Cake.Engine;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    public static partial class InverseIndexerStaticFunctions
    {
        /// <summary>
        /// The engine a copy of a transformation of that engine is made in: the same engine.
        /// </summary>
        public static CAKEEngine GetDuplicateFormEngine(CAKEEngine Engine)
        {
            return Engine;
        }
    }
}
