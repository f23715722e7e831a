/*
 * Maps the IrqaDataBase table into a DataSet with one typed table of four columns and a row class
 * exposing them as properties. The constructor defines the schema and hands the base a factory
 * that builds IrqaDatabaseRow objects. Each row property reads and writes its column through the
 * typed table's column accessors.
 */
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table IrqaDataBase: requirements tools (databases) the quality database knows.
    /// </summary>
    public partial class IrqaDatabase : TypedDataSet<IrqaDatabase.IrqaDatabaseDataTable>
    {
        public IrqaDatabaseDataTable IrqaDatabaseTable => Table;

        public partial class IrqaDatabaseDataTable : TypedTable<IrqaDatabaseRow>
        {
            /// <summary>
            /// The table name is spelled "IrqaDataBase", with a capital B, unlike the class name.
            /// </summary>
            public IrqaDatabaseDataTable() : base("IrqaDataBase", builder => new IrqaDatabaseRow(builder))
            {
                // id, Name and Type refuse DBNull and have no default, so a row needs all three
                // before AddIrqaDatabaseRow.
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Type", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Server", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn NameColumn => Columns["Name"];

            public DataColumn TypeColumn => Columns["Type"];

            public DataColumn ServerColumn => Columns["Server"];

            public void AddIrqaDatabaseRow(IrqaDatabaseRow row)
            {
                // Rows.Add throws for a row missing a required value or already in a table.
                Rows.Add(row);
            }
        }

        public partial class IrqaDatabaseRow : DataRow
        {
            internal IrqaDatabaseRow(DataRowBuilder builder) : base(builder)
            {
            }

            private IrqaDatabaseDataTable TypedTable => (IrqaDatabaseDataTable)Table;

            public int id
            {
                get => (int)this[TypedTable.idColumn];
                set => this[TypedTable.idColumn] = value;
            }

            public string Name
            {
                get => (string)this[TypedTable.NameColumn];
                set => this[TypedTable.NameColumn] = value;
            }

            public int Type
            {
                get => (int)this[TypedTable.TypeColumn];
                set => this[TypedTable.TypeColumn] = value;
            }

            public string Server
            {
                // Server allows DBNull and the getter casts directly, so on a row without a server
                // this read throws; check IsNull(ServerColumn) first.
                get => (string)this[TypedTable.ServerColumn];
                set => this[TypedTable.ServerColumn] = value;
            }
        }
    }
}
