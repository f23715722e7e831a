using System.Collections.ObjectModel;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class SemanticRepository
    {
        /// <summary>
        /// The engine's semantic items that are symmetrical or not, as asked; deleted ones only when shown.
        /// </summary>
        public ReadOnlyCollection<SemanticItem> GetSemanticsBySymmetry(bool isSymmetrical, bool showDeletions)
        {
            return new ReadOnlyCollection<SemanticItem>(engine.Semantics.Values
                .Where(semantic => semantic.IsSymmetrical == isSymmetrical && (showDeletions || semantic.State != CAKEElementState.Deleted))
                .ToList());
        }
    }
}
