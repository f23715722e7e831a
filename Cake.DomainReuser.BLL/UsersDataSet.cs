/*
 * Holds users in a DataSet whose single table, "Users", has one column carrying each User object.
 * The table's row-type overrides make NewRow hand out UsersRow objects, which read and write that
 * column through the column object the table keeps.
 */
using System;
using System.Collections;
using System.Data;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The users the users view lists: one row per saved user of the engine.
    /// </summary>
    public class UsersDataSet : DataSet
    {
        public class UsersDataTable : DataTable, IEnumerable
        {
            public UsersDataTable()
                : base("Users")
            {
                UsersColumn = Columns.Add("Users", typeof(User));
            }

            public DataColumn UsersColumn { get; private set; }

            public UsersRow AddUsersRow(User user)
            {
                // The cast holds because NewRowFromBuilder builds a UsersRow. The row is filled
                // before Rows.Add, so it enters the table already holding its user.
                UsersRow row = (UsersRow)NewRow();
                row.Users = user;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Yields the rows themselves, each one a UsersRow.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(UsersRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UsersRow(builder);
            }
        }

        public class UsersRow : DataRow
        {
            private readonly UsersDataTable table;

            internal UsersRow(DataRowBuilder builder)
                : base(builder)
            {
                table = (UsersDataTable)Table;
            }

            public User Users
            {
                get { return (User)this[table.UsersColumn]; }
                set { this[table.UsersColumn] = value; }
            }
        }
    }
}
