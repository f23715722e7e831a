namespace Quarinor.Dal
{
    public partial class IrqaProject
    {
        public partial class IrqaProjectRow
        {
            /// <summary>
            /// The project's code in its requirements tool (the Code column).
            /// </summary>
            public string internalCode => IsinternalCodeNull() ? null : Code;

            public bool IsinternalCodeNull()
            {
                return IsNull(TypedTable.CodeColumn);
            }

            public bool IsNameNull()
            {
                return IsNull(TypedTable.NameColumn);
            }
        }
    }
}
