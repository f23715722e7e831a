/*
 * Maps the IrqaProject table into a DataSet with one typed table of six columns and a matching row
 * class. The constructor defines the schema and gives the base a factory for IrqaProjectRow. Its
 * properties read and write their columns through the typed table's accessors. Only Location and
 * Path accept DBNull, and only Path has an IsPathNull check and a NullablePath getter.
 */
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table IrqaProject: projects of the requirements tools, each in one IrqaDataBase.
    /// </summary>
    public partial class IrqaProject : TypedDataSet<IrqaProject.IrqaProjectDataTable>
    {
        public IrqaProjectDataTable IrqaProjectTable => Table;

        public partial class IrqaProjectDataTable : TypedTable<IrqaProjectRow>
        {
            public IrqaProjectDataTable() : base("IrqaProject", builder => new IrqaProjectRow(builder))
            {
                // Four columns refuse DBNull and have no default: id, IrqaDataBase, Name and Code
                // must all be set before AddIrqaProjectRow.
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("IrqaDataBase", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Code", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Location", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("Path", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn IrqaDataBaseColumn => Columns["IrqaDataBase"];

            public DataColumn NameColumn => Columns["Name"];

            public DataColumn CodeColumn => Columns["Code"];

            public DataColumn LocationColumn => Columns["Location"];

            public DataColumn PathColumn => Columns["Path"];

            public void AddIrqaProjectRow(IrqaProjectRow row)
            {
                // Rows.Add throws for a row missing any of the four required values or one already
                // in a table.
                Rows.Add(row);
            }
        }

        public partial class IrqaProjectRow : DataRow
        {
            internal IrqaProjectRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Casts the owning table to its typed form for the column accessors used by every
            /// property.
            /// </summary>
            private IrqaProjectDataTable TypedTable => (IrqaProjectDataTable)Table;

            public int id
            {
                get => (int)this[TypedTable.idColumn];
                set => this[TypedTable.idColumn] = value;
            }

            public int IrqaDataBase
            {
                get => (int)this[TypedTable.IrqaDataBaseColumn];
                set => this[TypedTable.IrqaDataBaseColumn] = value;
            }

            public string Name
            {
                get => (string)this[TypedTable.NameColumn];
                set => this[TypedTable.NameColumn] = value;
            }

            public string Code
            {
                get => (string)this[TypedTable.CodeColumn];
                set => this[TypedTable.CodeColumn] = value;
            }

            /// <summary>
            /// Location allows DBNull but has no null check, so a missing location makes this
            /// string cast throw; use IsNull(LocationColumn) first.
            /// </summary>
            public string Location
            {
                get => (string)this[TypedTable.LocationColumn];
                set => this[TypedTable.LocationColumn] = value;
            }

            public string Path
            {
                get => (string)this[TypedTable.PathColumn];
                set => this[TypedTable.PathColumn] = value;
            }

            /// <summary>
            /// Turns a DBNull Path into null: a project saved without a path reads as null instead
            /// of throwing.
            /// </summary>
            public string NullablePath => IsPathNull() ? null : (string)Path;

            public bool IsPathNull()
            {
                return IsNull(TypedTable.PathColumn);
            }
        }
    }
}
