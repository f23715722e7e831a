using Cake.Engine;
using Quarinor.Dal;
using Quarinor.Face;

namespace Quarinor.PL
{
    /// <summary>
    /// A block of a requirements tool together with its row in the quality database (null when
    /// the database does not know it yet).
    /// </summary>
    public class BlockForPL
    {
        public BlockForPL(IrqaBlock.IrqaBlockRow blockRow, IBlock block)
        {
            BlockRow = blockRow;
            IBlock = block;
            BlockItem = new BlockItem(blockRow?.id);
        }

        public IrqaBlock.IrqaBlockRow BlockRow { get; }

        public IBlock IBlock { get; }

        public BlockItem BlockItem { get; }

        /// <summary>
        /// The requirements tool the block comes from.
        /// </summary>
        public RequirementManagementSystem Rms { get; set; } = RequirementManagementSystem.None;

        public string Name
        {
            get { return IBlock != null ? IBlock.Name : BlockRow?.Name; }
        }
    }
}
