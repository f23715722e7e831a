using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18.Import
{
    /// <summary>
    /// The terms read from an Excel book to be imported (the pivot term and the national term with their
    /// descriptions) and what the import did with each: its import state and comments (1 error, 2 new national term,
    /// 3 changed national term) and its translation state and comments (1 none made, 4 new mapping).
    /// </summary>
    public class ZaldatixImportDataSet : DataSet
    {
        public ZaldatixImportDataSet()
        {
            Tables.Add(new TermsToImportDataTable());
        }

        public class TermsToImportDataTable : DataTable, IEnumerable<TermsToImportRow>
        {
            public TermsToImportDataTable()
                : base("TermsToImport")
            {
                Columns.Add("PivotIdentifier", typeof(string));
                Columns.Add("PivotTerm", typeof(string));
                Columns.Add("PivotDescription", typeof(string));
                Columns.Add("NationalName", typeof(string));
                Columns.Add("NationalDescription", typeof(string));
                Columns.Add("NationalDescriptionInEnglish", typeof(string));
                Columns.Add("ImportState", typeof(int));
                Columns.Add("ImportComments", typeof(string));
                Columns.Add("TranslationState", typeof(int));
                Columns.Add("TranslationComments", typeof(string));
            }

            public TermsToImportRow NewTermsToImportRow()
            {
                return (TermsToImportRow)NewRow();
            }

            public void AddTermsToImportRow(TermsToImportRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator<TermsToImportRow> GetEnumerator()
            {
                return Rows.Cast<TermsToImportRow>().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(TermsToImportRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TermsToImportRow(builder);
            }
        }

        public class TermsToImportRow : DataRow
        {
            internal TermsToImportRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string PivotIdentifier { get { return Text("PivotIdentifier"); } set { this["PivotIdentifier"] = value; } }

            public string PivotTerm { get { return Text("PivotTerm"); } set { this["PivotTerm"] = value; } }

            public string PivotDescription { get { return Text("PivotDescription"); } set { this["PivotDescription"] = value; } }

            public string NationalName { get { return Text("NationalName"); } set { this["NationalName"] = value; } }

            public string NationalDescription { get { return Text("NationalDescription"); } set { this["NationalDescription"] = value; } }

            public string NationalDescriptionInEnglish { get { return Text("NationalDescriptionInEnglish"); } set { this["NationalDescriptionInEnglish"] = value; } }

            public int ImportState { get { return IsNull("ImportState") ? 0 : (int)this["ImportState"]; } set { this["ImportState"] = value; } }

            public string ImportComments { get { return Text("ImportComments"); } set { this["ImportComments"] = value; } }

            public int TranslationState { get { return IsNull("TranslationState") ? 0 : (int)this["TranslationState"]; } set { this["TranslationState"] = value; } }

            public string TranslationComments { get { return Text("TranslationComments"); } set { this["TranslationComments"] = value; } }

            /// <summary>
            /// The national term's name; empty when the book gives none.
            /// </summary>
            public string NullableNationalTerm { get { return Text("NationalName") ?? string.Empty; } }

            public string NullableNationalDescription { get { return Text("NationalDescription") ?? string.Empty; } }

            public string NullableNationalDescriptionInEnglish { get { return Text("NationalDescriptionInEnglish") ?? string.Empty; } }

            private string Text(string column)
            {
                return IsNull(column) ? null : (string)this[column];
            }
        }
    }
}
