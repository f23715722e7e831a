/*
 * Provides a concrete BlockItem subclass that adds nothing, passing the parent, the block and an
 * optional block row straight to the base constructors.
 */
using Quarinor.Face;
using static Quarinor.Dal.IrqaBlock;
namespace Garravik.RmsConnectionManager
{
    public class SimpleBlockItem : BlockItem
    {
        internal SimpleBlockItem(ProjectConnectionItem parent, IBlock block) : base(parent, block)
        {
        }
    
        internal SimpleBlockItem(ProjectConnectionItem parent, IBlock block, IrqaBlockRow blockRow) : base(parent, block, blockRow)
        {
        }
    }
}
