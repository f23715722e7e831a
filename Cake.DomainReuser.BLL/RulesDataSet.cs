/*
 * Lists stemming rules in a typed DataTable. AddRULESRow stores each rule with its name as the
 * description, and the row-type overrides make every row a RULESRow that reads the rule and
 * description back. Count and the enumerator let callers loop over the table directly.
 */
using System;
using System.Collections;
using System.Data;
using Rule = Cake.Engine.Rule;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The stemming rule pickers' list: one row per rule, the rule itself in the Rules column.
    /// </summary>
    public class RulesDataSet : DataSet
    {
        public class RULESDataTable : DataTable, IEnumerable
        {
            public RULESDataTable()
                : base("RULES")
            {
                RulesColumn = Columns.Add("Rules", typeof(Rule));
                DESCRIPTIONColumn = Columns.Add("DESCRIPTION", typeof(string));
            }

            public DataColumn RulesColumn { get; private set; }

            /// <summary>
            /// The rule's description (its name), the column the grids sort by.
            /// </summary>
            public DataColumn DESCRIPTIONColumn { get; private set; }

            public int Count
            {
                // Returns the number of entries in Rows, since DataTable itself exposes no such
                // count.
                get { return Rows.Count; }
            }

            public RULESRow AddRULESRow(Rule rule)
            {
                RULESRow row = (RULESRow)NewRow();
                // The rule's Name goes into DESCRIPTION, and a null rule or a null name stores
                // DBNull there.
                row.ItemArray = new object[] { rule, (object)rule?.Name ?? DBNull.Value };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(RULESRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RULESRow(builder);
            }
        }

        public class RULESRow : DataRow
        {
            internal RULESRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public Rule Rules
            {
                // DBNull reads as null instead of failing the cast.
                get { return IsNull("Rules") ? null : (Rule)this["Rules"]; }
            }

            public string DESCRIPTION
            {
                // The cast throws when the description is DBNull, so check IsDESCRIPTIONNull
                // first.
                get { return (string)this["DESCRIPTION"]; }
            }

            public bool IsDESCRIPTIONNull()
            {
                return IsNull("DESCRIPTION");
            }
        }
    }
}
