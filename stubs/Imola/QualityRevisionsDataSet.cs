// Stand-in (stubs/Imola): the typed data set the IMOLA service returns the processed quality revisions in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Cake.DomainReuser.BLL.ImolaServiceReference
{
    public class QualityRevisionsDataSet : DataSet
    {
        public class QualityRevisionsDataTable : DataTable, IEnumerable<QualityRevisionsRow>
        {
            public QualityRevisionsDataTable()
                : base("QualityRevisions")
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("Comments", typeof(string));
                Columns.Add("Terms", typeof(byte[]));
            }

            public QualityRevisionsRow NewQualityRevisionsRow()
            {
                return (QualityRevisionsRow)NewRow();
            }

            public void AddQualityRevisionsRow(QualityRevisionsRow row)
            {
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(QualityRevisionsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new QualityRevisionsRow(builder);
            }

            public IEnumerator<QualityRevisionsRow> GetEnumerator()
            {
                foreach (DataRow row in Rows)
                {
                    yield return (QualityRevisionsRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        public class QualityRevisionsRow : DataRow
        {
            internal QualityRevisionsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int Id
            {
                get { return (int)this["Id"]; }
                set { this["Id"] = value; }
            }

            public string Comments
            {
                get { return (string)this["Comments"]; }
                set { this["Comments"] = value; }
            }

            public byte[] Terms
            {
                get { return (byte[])this["Terms"]; }
                set { this["Terms"] = value; }
            }

            public bool IsCommentsNull()
            {
                return IsNull("Comments");
            }

            public bool IsTermsNull()
            {
                return IsNull("Terms");
            }
        }
    }
}
