/*
 * AddSubstituteExceptionsRow fills each row from one exception object, and the row-type overrides
 * make every row a SubstituteExceptionsRow whose properties read the cells back. The Exception
 * column has no property of its own and is reached only by name.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The substitute editor's exceptions list: one row per exception, with its code, the exception itself
    /// (SubstituteExceptions, also as Exception), and its term's name and tag's name.
    /// </summary>
    public class SubstituteExceptionsDataSet : DataSet
    {
        public class SubstituteExceptionsDataTable : DataTable, IEnumerable
        {
            public SubstituteExceptionsDataTable()
                : base("SubstituteExceptions")
            {
                IdColumn = Columns.Add("Id", typeof(int));
                SubstituteExceptionsColumn = Columns.Add("SubstituteExceptions", typeof(S_Exception));
                ExceptionColumn = Columns.Add("Exception", typeof(S_Exception));
                TermNameColumn = Columns.Add("TermName", typeof(string));
                TermTagNameColumn = Columns.Add("TermTagName", typeof(string));
            }

            public DataColumn IdColumn { get; private set; }

            public DataColumn SubstituteExceptionsColumn { get; private set; }

            public DataColumn ExceptionColumn { get; private set; }

            public DataColumn TermNameColumn { get; private set; }

            public DataColumn TermTagNameColumn { get; private set; }

            public SubstituteExceptionsRow AddSubstituteExceptionsRow(S_Exception exception)
            {
                SubstituteExceptionsRow row = (SubstituteExceptionsRow)NewRow();
                // exception must not be null, because its Term and InternalCode are read directly.
                Term term = exception.Term;
                // Values follow the column order. Id gets InternalCode, and both exception columns
                // get the same object. TermName gets the term's name, and TermTagName gets the
                // description of the term's word type (Kind). A missing term or word type stores
                // DBNull.
                row.ItemArray = new object[]
                {
                    exception.InternalCode, exception, exception,
                    term != null ? (object)term.Name : DBNull.Value,
                    term != null && term.Kind != null ? (object)term.Kind.Description : DBNull.Value
                };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(SubstituteExceptionsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SubstituteExceptionsRow(builder);
            }
        }

        public class SubstituteExceptionsRow : DataRow
        {
            internal SubstituteExceptionsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                // AddSubstituteExceptionsRow always sets Id, so the int cast works for rows added
                // that way.
                get { return (int)this["Id"]; }
            }

            public S_Exception SubstituteExceptions
            {
                // A DBNull cell reads as null.
                get { return IsNull("SubstituteExceptions") ? null : (S_Exception)this["SubstituteExceptions"]; }
            }

            public string TermName
            {
                // The cast throws for a row whose exception had no term, so check IsTermNameNull
                // first.
                get { return (string)this["TermName"]; }
            }

            public string TermTagName
            {
                // This is DBNull when the term or its word type was missing, so check
                // IsTermTagNameNull first.
                get { return (string)this["TermTagName"]; }
            }

            public bool IsTermNameNull()
            {
                return IsNull("TermName");
            }

            public bool IsTermTagNameNull()
            {
                return IsNull("TermTagName");
            }
        }
    }
}
