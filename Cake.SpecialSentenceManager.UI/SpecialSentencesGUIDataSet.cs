/*
 * A typed DataSet holding one SpecialSentenceType table with Id and Name columns. The constructor
 * creates the table and registers it. The table's row overrides make NewRow return
 * SpecialSentenceTypeRow, so the typed Id and Name accessors can be used on its rows.
 */
using System;
using System.Data;

namespace Cake.SpecialSentenceManager.UI
{
    /// <summary>
    /// The special-sentence types the GUI lists: one table, a row per type.
    /// </summary>
    public partial class SpecialSentencesGUIDataSet : DataSet
    {
        /// <summary>
        /// Created once in the constructor; the SpecialSentenceType property always returns this
        /// same instance.
        /// </summary>
        private SpecialSentenceTypeDataTable tableSpecialSentenceType;

        public SpecialSentencesGUIDataSet()
        {
            DataSetName = "SpecialSentencesGUIDataSet";
            tableSpecialSentenceType = new SpecialSentenceTypeDataTable();
            Tables.Add(tableSpecialSentenceType);
        }

        public SpecialSentenceTypeDataTable SpecialSentenceType
        {
            get { return tableSpecialSentenceType; }
        }

        public partial class SpecialSentenceTypeDataTable : DataTable
        {
            public SpecialSentenceTypeDataTable()
            {
                TableName = "SpecialSentenceType";
                // No primary key or constraints are set, so duplicate Ids are accepted.
                Columns.Add("Id", typeof(int));
                Columns.Add("Name", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(SpecialSentenceTypeRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SpecialSentenceTypeRow(builder);
            }
        }

        public partial class SpecialSentenceTypeRow : DataRow
        {
            /// <summary>
            /// Internal, so outside this assembly rows come only from the table's NewRow.
            /// </summary>
            internal SpecialSentenceTypeRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                // Both casts throw on DBNull; use IsNameNull before reading Name.
                get { return (int)this["Id"]; }
                set { this["Id"] = value; }
            }

            public string Name
            {
                get { return (string)this["Name"]; }
                set { this["Name"] = value; }
            }
        }
    }
}
