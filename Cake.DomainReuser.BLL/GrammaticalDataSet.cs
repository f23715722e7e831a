/*
 * Two typed tables share a base that adds a Grammatical column holding the semantic item and a
 * Name column. Both tables build on Quarinor.Dal's TypedTable, and each passes a lambda that
 * creates its own row type. Rows are filled through the Grammatical setter, which writes both
 * cells together so the name always matches the item. The Add methods take an existing row, and
 * ADO.NET rejects a row that was created by another table.
 */
using System;
using System.Data;
using Cake.Engine;
using Quarinor.Dal;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The semantic pickers' lists: one row per semantic item, the item in the Grammatical column and its
    /// name in the Name column (the thesaurus list and the combo-box list).
    /// </summary>
    public class GrammaticalDataSet : DataSet
    {
        public abstract class GrammaticalDataTable<TRow> : TypedTable<TRow> where TRow : GrammaticalRow
        {
            /// <summary>
            /// newRow is the factory TypedTable uses to build rows, which ties each concrete table
            /// to its own row class.
            /// </summary>
            protected GrammaticalDataTable(string name, Func<DataRowBuilder, TRow> newRow)
                : base(name, newRow)
            {
                GrammaticalColumn = Columns.Add("Grammatical", typeof(SemanticItem));
                NameColumn = Columns.Add("Name", typeof(string));
            }

            public DataColumn GrammaticalColumn { get; private set; }

            public DataColumn NameColumn { get; private set; }
        }

        public class GrammaticalForThesaurusDataTable : GrammaticalDataTable<GrammaticalForThesaurusRow>
        {
            public GrammaticalForThesaurusDataTable()
                : base("GrammaticalForThesaurus", builder => new GrammaticalForThesaurusRow(builder))
            {
            }

            /// <summary>
            /// The row must come from this table and must not be added yet; otherwise Rows.Add
            /// throws.
            /// </summary>
            public void AddGrammaticalForThesaurusRow(GrammaticalForThesaurusRow row)
            {
                Rows.Add(row);
            }
        }

        public class GrammaticalForComboBoxDataTable : GrammaticalDataTable<GrammaticalForComboBoxRow>
        {
            public GrammaticalForComboBoxDataTable()
                : base("GrammaticalForComboBox", builder => new GrammaticalForComboBoxRow(builder))
            {
            }

            public void AddGrammaticalForComboBoxRow(GrammaticalForComboBoxRow row)
            {
                Rows.Add(row);
            }
        }

        public abstract class GrammaticalRow : DataRow
        {
            protected GrammaticalRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The row's semantic item; setting it sets the row's name too.
            /// </summary>
            public SemanticItem Grammatical
            {
                // Unlike the typed getters elsewhere, this returns null for a DBNull cell instead
                // of throwing.
                get { return IsNull("Grammatical") ? null : (SemanticItem)this["Grammatical"]; }
                set
                {
                    // The cast to object lets ?? choose between the item and DBNull.
                    this["Grammatical"] = (object)value ?? DBNull.Value;
                    // Example: setting an item named "noun" stores that item and "noun"; setting
                    // null stores DBNull in both cells. A Name written straight through the
                    // indexer is not kept in step.
                    this["Name"] = value != null ? (object)value.Name : DBNull.Value;
                }
            }
        }

        public class GrammaticalForThesaurusRow : GrammaticalRow
        {
            /// <summary>
            /// The constructor is internal, so rows are created only inside this assembly, through
            /// the table's factory lambda.
            /// </summary>
            internal GrammaticalForThesaurusRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }

        public class GrammaticalForComboBoxRow : GrammaticalRow
        {
            internal GrammaticalForComboBoxRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
