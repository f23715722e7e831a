using Quarinor.Dal;
using static Quarinor.Dal.IrqaBlock;
using Quarinor.Face;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// Block item built only from a block row, with no underlying block object, and its state is
    /// never updated.
    /// </summary>
    public class AggregatedBlockItem : BlockItem
    {
        /// <summary>
        /// block item. Make private access to constructor
        /// </summary>
        /// <param name="parent">the parent of the block item</param>
        /// <param name="blockRow">the block row for generating the block item</param>
        internal AggregatedBlockItem(ProjectConnectionItem parent, IrqaBlockRow blockRow) : base(parent, null, blockRow)
        {
                              myParent = parent;
                              // No block object is associated, matching the null passed to the
                              // base constructor.
                              myBlock = null;
                              BlockRow = blockRow;

                              // Set names
                              Id = blockRow.id.ToString();
                              // Id and Name come straight from the row; a null blockRow throws
                              // here, or earlier in the base call.
                              Name = blockRow.Name;
        }

        /// <summary>
        /// makes private access to Update state
        /// </summary>
        internal override void UpdateState()
        {
          // Do nothing
        }

    }
}
