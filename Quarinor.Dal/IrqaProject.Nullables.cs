namespace Quarinor.Dal
{
    public partial class IrqaProject
    {
        public partial class IrqaProjectRow
        {
            public string NullableName => IsNull(TypedTable.NameColumn) ? null : Name;

            /// <summary>
            /// The project's code in its requirements tool (the Code column).
            /// </summary>
            public string NullableInternalCode => IsNull(TypedTable.CodeColumn) ? null : Code;

            /// <summary>
            /// The login the project is opened with; the quality schema keeps none, so it is known only where
            /// the row carries the column.
            /// </summary>
            public string NullableLogin => Table.Columns.Contains("Login") && !IsNull("Login") ? (string)this["Login"] : null;
        }
    }
}
