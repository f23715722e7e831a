/*
 * Holds terms for listing in a one-table DataSet. Each row carries a Term, its SemanticItem, its
 * Term_Tag and the term's name as a separate string column. AddVocabularyRow fills all four at
 * once, and the typed row reads them back, turning a stored DBNull into null.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The terms the term grids and pickers list: one row per term, with its semantic and term tag.
    /// </summary>
    public partial class VocabularyDataSet : DataSet
    {
        public class VocabularyDataTable : DataTable, IEnumerable
        {
            public VocabularyDataTable()
                : base("Vocabulary")
            {
                // Column order matters: AddVocabularyRow sets ItemArray by position, in this same
                // order.
                TermsColumn = Columns.Add("Terms", typeof(Term));
                SemanticColumn = Columns.Add("Semantic", typeof(SemanticItem));
                TermTagColumn = Columns.Add("TermTag", typeof(Term_Tag));
                TermNameColumn = Columns.Add("TermName", typeof(string));
            }

            /// <summary>
            /// The term's name, the column the term lists sort by.
            /// </summary>
            public DataColumn TermNameColumn { get; private set; }

            public DataColumn TermsColumn { get; private set; }

            public DataColumn SemanticColumn { get; private set; }

            public DataColumn TermTagColumn { get; private set; }

            public VocabularyRow AddVocabularyRow(Term term, SemanticItem semantic, Term_Tag termTag)
            {
                VocabularyRow row = (VocabularyRow)NewRow();
                // Each null becomes DBNull. TermName copies term.Name at insert time, so a later
                // rename of the term leaves this column unchanged. A null term or a null name
                // leaves the column DBNull.
                row.ItemArray = new object[] { (object)term ?? DBNull.Value, (object)semantic ?? DBNull.Value, (object)termTag ?? DBNull.Value, (object)term?.Name ?? DBNull.Value };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Yields the VocabularyRow objects in table order.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(VocabularyRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new VocabularyRow(builder);
            }
        }

        public class VocabularyRow : DataRow
        {
            private readonly VocabularyDataTable table;

            internal VocabularyRow(DataRowBuilder builder)
                : base(builder)
            {
                table = (VocabularyDataTable)Table;
            }

            public Term Terms
            {
                // DBNull is checked first because a cast from DBNull to Term would throw.
                get { return IsNull(table.TermsColumn) ? null : (Term)this[table.TermsColumn]; }
            }

            public SemanticItem Semantic
            {
                get { return IsNull(table.SemanticColumn) ? null : (SemanticItem)this[table.SemanticColumn]; }
            }

            public Term_Tag TermTag
            {
                get { return IsNull(table.TermTagColumn) ? null : (Term_Tag)this[table.TermTagColumn]; }
            }

            public string TermName
            {
                // Unlike the other getters, this casts directly, so a DBNull name throws
                // InvalidCastException; callers check IsTermNameNull first.
                get { return (string)this[table.TermNameColumn]; }
            }

            public bool IsTermNameNull()
            {
                return IsNull(table.TermNameColumn);
            }
        }
    }
}
