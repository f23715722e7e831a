using System;

namespace Quarinor.Dal
{
    public partial class IrqaBlock
    {
        public partial class IrqaBlockRow
        {
            public string NullableBlockName => IsNull(TypedTable.NameColumn) ? null : (string)this[TypedTable.NameColumn];

            public bool IsinternalCodeNull()
            {
                return IsNull(TypedTable.CodeColumn);
            }

            /// <summary>
            /// When the block's metric set was assigned; the quality schema keeps no such date, so
            /// it is known only where the row carries the column.
            /// </summary>
            public DateTime? NullableAssignmentDate
            {
                get
                {
                    return Table.Columns.Contains("AssignmentDate") && !IsNull("AssignmentDate") ? (DateTime?)this["AssignmentDate"] : null;
                }
            }
        }
    }
}
