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
            }

            public DataColumn RulesColumn { get; private set; }

            public RULESRow AddRULESRow(Rule rule)
            {
                RULESRow row = (RULESRow)NewRow();
                row.ItemArray = new object[] { rule };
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
                get { return IsNull("Rules") ? null : (Rule)this["Rules"]; }
            }
        }
    }
}
