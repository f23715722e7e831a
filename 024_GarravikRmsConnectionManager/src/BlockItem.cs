/*
 * Wraps one block of a connected project as a checkable tree node, pairing the live block object
 * with its database row and its saved module row. The first constructor takes identity from the
 * live block. The second also attaches a database row, and uses that row's code and name when no
 * live block exists. UpdateState refreshes the database row through the owning connection's
 * parent's database manager, so it depends on that parent chain being in place.
 */
using Microsoft.VisualBasic.CompilerServices;
using Quarinor.Dal;

namespace Garravik.RmsConnectionManager
{
    public class BlockItem : ProjectStructureComposite
    {
        private IrqaBlock.IrqaBlockRow _BlockRow;
        private QualityProjectDataSet.QualityProjectModuleRow _ModuleRow;
        protected Quarinor.Face.IBlock myBlock;
        protected ProjectConnectionItem myParent;

        /// <summary>
        /// Id and Name stay null when block is null, so the three-argument constructor or a
        /// subclass has to fill them.
        /// </summary>
        internal BlockItem(ProjectConnectionItem parent, Quarinor.Face.IBlock block)
        {
            myParent = parent;
            myBlock = block;
            if (myBlock != null)
            {
                Id = Block.Code;
                Name = Block.Name;
            }
        }

        internal BlockItem(ProjectConnectionItem parent, Quarinor.Face.IBlock block, IrqaBlock.IrqaBlockRow blockRow) : this(parent, block)
        {
            BlockRow = blockRow;
            // The live block takes priority: the row's code and name are used only when no block
            // was given.
            if (block == null && blockRow != null)
            {
                Id = blockRow.internalCode;
                Name = blockRow.Name;
            }
        }

        public IrqaBlock.IrqaBlockRow BlockRow
        {
            get
            {
                return _BlockRow;
            }
            set
            {
                _BlockRow = value;
            }
        }

        public int? BlockRowId
        {
            get
            {
                return (int?)BlockRow?.id;
            }
        }

        public QualityProjectDataSet.QualityProjectModuleRow ModuleRow
        {
            get
            {
                return _ModuleRow;
            }
            set
            {
                _ModuleRow = value;
            }
        }

        public Quarinor.Face.IBlock Block
        {
            get
            {
                return myBlock;
            }
        }

        public ProjectConnectionItem Parent
        {
            get
            {
                return myParent;
            }
        }

        /// <summary>
        /// Both branches query by Block, so any existing BlockRow is replaced on every call. A null
        /// anywhere in the Parent.Parent.DbManager chain sets BlockRow to null.
        /// </summary>
        internal override void UpdateState()
        {
            if (BlockRow == null && Block != null)
            {
                BlockRow = Parent?.Parent?.DbManager?.BlockRepository.GetBlockRowByIBlock(Block);
            }
            else
            {
                BlockRow = Parent?.Parent?.DbManager?.BlockRepository.GetBlockRowByIBlock(Block);
            }

            if (BlockRow != null && ModuleRow != null)
            {
                ModuleRow.IsBlockIdNull();
            }
        }
    }
}
