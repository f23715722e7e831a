/*
 * Maps the IrqaRequisite table into a DataSet with one typed table of fourteen columns and a row
 * class with one property per column. The constructor defines the schema and passes the base a
 * factory for IrqaRequisiteRow. Each property then casts the stored value through the typed
 * table's column accessors. Only id and IrqaBlock refuse DBNull, so every other column may be
 * empty. Most of those come with an Is...Null check and a Nullable... getter that maps DBNull to
 * null.
 */
using System;
using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of the table IrqaRequisite: requirements of the blocks with their last saved quality.
    /// </summary>
    public partial class IrqaRequisite : TypedDataSet<IrqaRequisite.IrqaRequisiteDataTable>
    {
        public IrqaRequisiteDataTable IrqaRequisiteTable => Table;

        public partial class IrqaRequisiteDataTable : TypedTable<IrqaRequisiteRow>
        {
            /// <summary>
            /// Property and column names keep the table's lowercase spelling for internalCode,
            /// absoluteNumber, header, text and xml, so lookups by name must use it too.
            /// </summary>
            public IrqaRequisiteDataTable() : base("IrqaRequisite", builder => new IrqaRequisiteRow(builder))
            {
                // Only id and IrqaBlock must be set before AddIrqaRequisiteRow; every other column
                // starts as DBNull.
                Columns.Add(new DataColumn("id", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("IrqaBlock", typeof(int)) { AllowDBNull = false });
                Columns.Add(new DataColumn("internalCode", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("absoluteNumber", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("header", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("text", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("xml", typeof(string)) { AllowDBNull = true });
                // QualityDate, QualityId and QualityValue are each nullable independently, so a
                // row can hold a value without a date or an id; each has its own null check.
                Columns.Add(new DataColumn("QualityDate", typeof(DateTime)) { AllowDBNull = true });
                Columns.Add(new DataColumn("QualityId", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("QualityValue", typeof(double)) { AllowDBNull = true });
                Columns.Add(new DataColumn("ManualXml", typeof(string)) { AllowDBNull = true });
                Columns.Add(new DataColumn("PatternGroup", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("Pattern", typeof(int)) { AllowDBNull = true });
                Columns.Add(new DataColumn("UserName", typeof(string)) { AllowDBNull = true });
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn IrqaBlockColumn => Columns["IrqaBlock"];

            public DataColumn internalCodeColumn => Columns["internalCode"];

            public DataColumn absoluteNumberColumn => Columns["absoluteNumber"];

            public DataColumn headerColumn => Columns["header"];

            public DataColumn textColumn => Columns["text"];

            public DataColumn xmlColumn => Columns["xml"];

            public DataColumn QualityDateColumn => Columns["QualityDate"];

            public DataColumn QualityIdColumn => Columns["QualityId"];

            public DataColumn QualityValueColumn => Columns["QualityValue"];

            public DataColumn ManualXmlColumn => Columns["ManualXml"];

            public DataColumn PatternGroupColumn => Columns["PatternGroup"];

            public DataColumn PatternColumn => Columns["Pattern"];

            public DataColumn UserNameColumn => Columns["UserName"];

            public void AddIrqaRequisiteRow(IrqaRequisiteRow row)
            {
                // Rows.Add throws when id or IrqaBlock is still DBNull or when the row already
                // belongs to a table.
                Rows.Add(row);
            }
        }

        public partial class IrqaRequisiteRow : DataRow
        {
            internal IrqaRequisiteRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Casts the owning table back to its typed form; the factory in the table constructor
            /// builds the rows this cast expects.
            /// </summary>
            private IrqaRequisiteDataTable TypedTable => (IrqaRequisiteDataTable)Table;

            public int id
            {
                get => (int)this[TypedTable.idColumn];
                set => this[TypedTable.idColumn] = value;
            }

            public int IrqaBlock
            {
                get => (int)this[TypedTable.IrqaBlockColumn];
                set => this[TypedTable.IrqaBlockColumn] = value;
            }

            public string internalCode
            {
                // internalCode allows DBNull; call IsinternalCodeNull first, since this cast
                // throws on DBNull.
                get => (string)this[TypedTable.internalCodeColumn];
                set => this[TypedTable.internalCodeColumn] = value;
            }

            public bool IsinternalCodeNull()
            {
                return IsNull(TypedTable.internalCodeColumn);
            }

            public string absoluteNumber
            {
                // absoluteNumber is a string column that allows DBNull and has no null check; a
                // missing value makes this read throw.
                get => (string)this[TypedTable.absoluteNumberColumn];
                set => this[TypedTable.absoluteNumberColumn] = value;
            }

            public string header
            {
                get => (string)this[TypedTable.headerColumn];
                set => this[TypedTable.headerColumn] = value;
            }

            /// <summary>
            /// Example: header DBNull gives null, and header "Scope" gives "Scope".
            /// </summary>
            public string Nullableheader => IsheaderNull() ? null : (string)header;

            public bool IsheaderNull()
            {
                return IsNull(TypedTable.headerColumn);
            }

            public string text
            {
                get => (string)this[TypedTable.textColumn];
                set => this[TypedTable.textColumn] = value;
            }

            public string Nullabletext => IstextNull() ? null : (string)text;

            public bool IstextNull()
            {
                return IsNull(TypedTable.textColumn);
            }

            public string xml
            {
                // The raw xml column; Nullablexml or IsxmlNull guard the cast when the value is
                // missing.
                get => (string)this[TypedTable.xmlColumn];
                set => this[TypedTable.xmlColumn] = value;
            }

            public string Nullablexml => IsxmlNull() ? null : (string)xml;

            public bool IsxmlNull()
            {
                return IsNull(TypedTable.xmlColumn);
            }

            public DateTime QualityDate
            {
                // The DateTime cast throws on DBNull; use NullableQualityDate where the date may
                // be missing.
                get => (DateTime)this[TypedTable.QualityDateColumn];
                set => this[TypedTable.QualityDateColumn] = value;
            }

            public DateTime? NullableQualityDate => IsQualityDateNull() ? null : (DateTime?)QualityDate;

            public bool IsQualityDateNull()
            {
                return IsNull(TypedTable.QualityDateColumn);
            }

            public int QualityId
            {
                // Throws on DBNull like the other value-type getters; NullableQualityId or
                // IsQualityIdNull guard it.
                get => (int)this[TypedTable.QualityIdColumn];
                set => this[TypedTable.QualityIdColumn] = value;
            }

            public int? NullableQualityId => IsQualityIdNull() ? null : (int?)QualityId;

            public bool IsQualityIdNull()
            {
                return IsNull(TypedTable.QualityIdColumn);
            }

            public double QualityValue
            {
                get => (double)this[TypedTable.QualityValueColumn];
                set => this[TypedTable.QualityValueColumn] = value;
            }

            /// <summary>
            /// Example: a requirement with no stored quality has DBNull here and yields null, while
            /// one stored as 0.8 yields 0.8.
            /// </summary>
            public double? NullableQualityValue => IsQualityValueNull() ? null : (double?)QualityValue;

            public bool IsQualityValueNull()
            {
                return IsNull(TypedTable.QualityValueColumn);
            }

            public string ManualXml
            {
                get => (string)this[TypedTable.ManualXmlColumn];
                set => this[TypedTable.ManualXmlColumn] = value;
            }

            /// <summary>
            /// Maps DBNull to null for the ManualXml column, separate from the xml column.
            /// </summary>
            public string NullableManualXml => IsManualXmlNull() ? null : (string)ManualXml;

            public bool IsManualXmlNull()
            {
                return IsNull(TypedTable.ManualXmlColumn);
            }

            /// <summary>
            /// PatternGroup and Pattern allow DBNull but have no null checks, so these int casts
            /// throw on a row without them; test IsNull on the column first.
            /// </summary>
            public int PatternGroup
            {
                get => (int)this[TypedTable.PatternGroupColumn];
                set => this[TypedTable.PatternGroupColumn] = value;
            }

            public int Pattern
            {
                get => (int)this[TypedTable.PatternColumn];
                set => this[TypedTable.PatternColumn] = value;
            }

            public string UserName
            {
                // UserName allows DBNull; the string cast throws when it is missing.
                get => (string)this[TypedTable.UserNameColumn];
                set => this[TypedTable.UserNameColumn] = value;
            }
        }
    }
}
