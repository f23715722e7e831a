using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table IrqaDataBase: requirements tools (databases) the quality database knows.
    /// </summary>
    public partial class IrqaDataBase : DataSet
    {
        public IrqaDataBase()
        {
            DataSetName = "IrqaDataBase";
            Tables.Add(new IrqaDataBaseDataTable());
        }

        public IrqaDataBaseDataTable IrqaDataBaseTable => (IrqaDataBaseDataTable)Tables["IrqaDataBase"];

        public partial class IrqaDataBaseDataTable : DataTable, IEnumerable<IrqaDataBaseRow>
        {
            public IrqaDataBaseDataTable()
            {
                TableName = "IrqaDataBase";
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Type", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("Server", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn NameColumn => Columns["Name"];

            public DataColumn TypeColumn => Columns["Type"];

            public DataColumn ServerColumn => Columns["Server"];

            public int Count => Rows.Count;

            public IrqaDataBaseRow this[int index] => (IrqaDataBaseRow)Rows[index];

            public new IrqaDataBaseRow NewRow()
            {
                return (IrqaDataBaseRow)base.NewRow();
            }

            public void AddIrqaDataBaseRow(IrqaDataBaseRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(IrqaDataBaseRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new IrqaDataBaseRow(builder);
            }

            public IEnumerator<IrqaDataBaseRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (IrqaDataBaseRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new IrqaDataBaseDataTable();
            }
        }

        public partial class IrqaDataBaseRow : DataRow
        {
            internal IrqaDataBaseRow(DataRowBuilder builder) : base(builder)
            {
            }

            private IrqaDataBaseDataTable TypedTable => (IrqaDataBaseDataTable)Table;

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
                get => (string)this[TypedTable.ServerColumn];
                set => this[TypedTable.ServerColumn] = value;
            }

            public string NullableServer => IsServerNull() ? null : (string)Server;

            public bool IsServerNull()
            {
                return IsNull(TypedTable.ServerColumn);
            }

            public void SetServerNull()
            {
                this[TypedTable.ServerColumn] = DBNull.Value;
            }
        }
    }
}
